using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for SunLightRaysView
  /// </summary>
  public partial class SunLightRaysView : UserControl
  {
    public SunLightRaysView()
    {
      this.InitializeComponent();
    }
  }
}
