using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for ClarityView
  /// </summary>
  public partial class ClarityView : UserControl
  {
    public ClarityView()
    {
      this.InitializeComponent();
    }
  }
}
