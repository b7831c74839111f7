using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for LUTMappingEffectView
  /// </summary>
  public partial class LUTMappingEffectView : UserControl
  {
    public LUTMappingEffectView()
    {
      this.InitializeComponent();
    }
  }
}
