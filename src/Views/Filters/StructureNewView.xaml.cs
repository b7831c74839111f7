using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for StructureNewView
  /// </summary>
  public partial class StructureNewView : UserControl
  {
    public StructureNewView()
    {
      this.InitializeComponent();
    }
  }
}
