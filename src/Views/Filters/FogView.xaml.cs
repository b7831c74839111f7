using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for FogView
  /// </summary>
  public partial class FogView : UserControl
  {
    public FogView()
    {
      this.InitializeComponent();
    }
  }
}
