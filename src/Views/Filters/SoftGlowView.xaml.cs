using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for SoftGlowView
  /// </summary>
  public partial class SoftGlowView : UserControl
  {
    public SoftGlowView()
    {
      this.InitializeComponent();
    }
  }
}
