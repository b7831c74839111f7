using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for VignetteView
  /// </summary>
  public partial class VignetteView : UserControl
  {
    public VignetteView()
    {
      this.InitializeComponent();
    }
  }
}
