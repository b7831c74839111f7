using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for HDRBasicView
  /// </summary>
  public partial class HDRBasicView : UserControl
  {
    public HDRBasicView()
    {
      this.InitializeComponent();
    }
  }
}
