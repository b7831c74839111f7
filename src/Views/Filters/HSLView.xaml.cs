using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for HSLView
  /// </summary>
  public partial class HSLView : UserControl
  {
    public HSLView()
    {
      this.InitializeComponent();
    }
  }
}
