using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for StructureView
  /// </summary>
  public partial class StructureView : UserControl
  {
    public StructureView()
    {
      this.InitializeComponent();
    }
  }
}
