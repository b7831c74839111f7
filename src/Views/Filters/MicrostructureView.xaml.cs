using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for MicrostructureView
  /// </summary>
  public partial class MicrostructureView : UserControl
  {
    public MicrostructureView()
    {
      this.InitializeComponent();
    }
  }
}
