using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for SkinEnhancerView
  /// </summary>
  public partial class SkinEnhancerView : UserControl
  {
    public SkinEnhancerView()
    {
      this.InitializeComponent();
    }
  }
}
