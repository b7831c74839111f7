using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for DetailsEnhancerView
  /// </summary>
  public partial class DetailsEnhancerView : UserControl
  {
    public DetailsEnhancerView()
    {
      this.InitializeComponent();
    }
  }
}
