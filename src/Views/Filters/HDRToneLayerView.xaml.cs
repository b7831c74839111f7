using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for HDRToneLayerView
  /// </summary>
  public partial class HDRToneLayerView : UserControl
  {
    public HDRToneLayerView()
    {
      this.InitializeComponent();
    }
  }
}
