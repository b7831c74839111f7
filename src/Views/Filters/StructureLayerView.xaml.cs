using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for StructureLayerView
  /// </summary>
  public partial class StructureLayerView : UserControl
  {
    public StructureLayerView()
    {
      this.InitializeComponent();
    }
  }
}
