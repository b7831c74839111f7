using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for SoftFocusView
  /// </summary>
  public partial class SoftFocusView : UserControl
  {
    public SoftFocusView()
    {
      this.InitializeComponent();
    }
  }
}
