using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for TextureOverlayView
  /// </summary>
  public partial class TextureOverlayView : UserControl
  {
    public TextureOverlayView()
    {
      this.InitializeComponent();
    }
  }
}
