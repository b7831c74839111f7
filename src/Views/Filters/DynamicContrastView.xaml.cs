using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for DynamicContrastView
  /// </summary>
  public partial class DynamicContrastView : UserControl
  {
    public DynamicContrastView()
    {
      this.InitializeComponent();
    }
  }
}
