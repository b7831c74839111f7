using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for SaturationVibranceView
  /// </summary>
  public partial class SaturationVibranceView : UserControl
  {
    public SaturationVibranceView()
    {
      this.InitializeComponent();
    }
  }
}
