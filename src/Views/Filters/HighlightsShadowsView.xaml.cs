using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for HighlightsShadowsView
  /// </summary>
  public partial class HighlightsShadowsView : UserControl
  {
    public HighlightsShadowsView()
    {
      this.InitializeComponent();
    }
  }
}
