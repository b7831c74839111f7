using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for TopBottomLightingView
  /// </summary>
  public partial class TopBottomLightingView : UserControl
  {
    public TopBottomLightingView()
    {
      this.InitializeComponent();
    }
  }
}
