using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for QuickDenoiseView
  /// </summary>
  public partial class QuickDenoiseView : UserControl
  {
    public QuickDenoiseView()
    {
      this.InitializeComponent();
    }
  }
}
