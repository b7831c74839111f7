using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for RemoveColorCastView
  /// </summary>
  public partial class RemoveColorCastView : UserControl
  {
    public RemoveColorCastView()
    {
      this.InitializeComponent();
    }
  }
}
