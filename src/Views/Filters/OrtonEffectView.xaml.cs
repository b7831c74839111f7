using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for OrtonEffectView
  /// </summary>
  public partial class OrtonEffectView : UserControl
  {
    public OrtonEffectView()
    {
      this.InitializeComponent();
    }
  }
}
