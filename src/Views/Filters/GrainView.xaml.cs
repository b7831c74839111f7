using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for GrainView
  /// </summary>
  public partial class GrainView : UserControl
  {
    public GrainView()
    {
      this.InitializeComponent();
    }
  }
}
