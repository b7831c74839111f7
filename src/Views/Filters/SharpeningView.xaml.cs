using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for SharpeningView
  /// </summary>
  public partial class SharpeningView : UserControl
  {
    public SharpeningView()
    {
      this.InitializeComponent();
    }
  }
}
