using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for LensVignetteView
  /// </summary>
  public partial class LensVignetteView : UserControl
  {
    public LensVignetteView()
    {
      this.InitializeComponent();
    }
  }
}
