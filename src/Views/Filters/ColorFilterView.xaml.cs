using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for ColorFilterView
  /// </summary>
  public partial class ColorFilterView : UserControl
  {
    public ColorFilterView()
    {
      this.InitializeComponent();
    }
  }
}
