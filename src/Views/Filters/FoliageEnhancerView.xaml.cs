using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for FoliageEnhancerView
  /// </summary>
  public partial class FoliageEnhancerView : UserControl
  {
    public FoliageEnhancerView()
    {
      this.InitializeComponent();
    }
  }
}
