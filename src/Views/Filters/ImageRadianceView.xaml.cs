using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for ImageRadianceView
  /// </summary>
  public partial class ImageRadianceView : UserControl
  {
    public ImageRadianceView()
    {
      this.InitializeComponent();
    }
  }
}
