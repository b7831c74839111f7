using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for ToneView
  /// </summary>
  public partial class ToneView : UserControl
  {
    public ToneView()
    {
      this.InitializeComponent();
    }
  }
}
