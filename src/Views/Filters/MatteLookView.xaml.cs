using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for MatteLookView
  /// </summary>
  public partial class MatteLookView : UserControl
  {
    public MatteLookView()
    {
      this.InitializeComponent();
    }
  }
}
