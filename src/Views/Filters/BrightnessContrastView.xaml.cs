using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for BrightnessContrastView
  /// </summary>
  public partial class BrightnessContrastView : UserControl
  {
    public BrightnessContrastView()
    {
      this.InitializeComponent();
    }
  }
}
