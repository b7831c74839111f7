using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for PolarizingFilterView
  /// </summary>
  public partial class PolarizingFilterView : UserControl
  {
    public PolarizingFilterView()
    {
      this.InitializeComponent();
    }
  }
}
