using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for CrossProcessingView
  /// </summary>
  public partial class CrossProcessingView : UserControl
  {
    public CrossProcessingView()
    {
      this.InitializeComponent();
    }
  }
}
