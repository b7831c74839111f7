using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for SplitToningView
  /// </summary>
  public partial class SplitToningView : UserControl
  {
    public SplitToningView()
    {
      this.InitializeComponent();
    }
  }
}
