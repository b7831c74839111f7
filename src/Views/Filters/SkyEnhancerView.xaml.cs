using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for SkyEnhancerView
  /// </summary>
  public partial class SkyEnhancerView : UserControl
  {
    public SkyEnhancerView()
    {
      this.InitializeComponent();
    }
  }
}
