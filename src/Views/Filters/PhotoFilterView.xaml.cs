using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for PhotoFilterView
  /// </summary>
  public partial class PhotoFilterView : UserControl
  {
    public PhotoFilterView()
    {
      this.InitializeComponent();
    }
  }
}
