using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for HighKeyView
  /// </summary>
  public partial class HighKeyView : UserControl
  {
    public HighKeyView()
    {
      this.InitializeComponent();
    }
  }
}
