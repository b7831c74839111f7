using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for BiColorToningView
  /// </summary>
  public partial class BiColorToningView : UserControl
  {
    public BiColorToningView()
    {
      this.InitializeComponent();
    }
  }
}
