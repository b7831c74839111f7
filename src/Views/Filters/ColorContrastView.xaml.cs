using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for ColorContrastView
  /// </summary>
  public partial class ColorContrastView : UserControl
  {
    public ColorContrastView()
    {
      this.InitializeComponent();
    }
  }
}
