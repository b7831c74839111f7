using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for HueShiftView
  /// </summary>
  public partial class HueShiftView : UserControl
  {
    public HueShiftView()
    {
      this.InitializeComponent();
    }
  }
}
