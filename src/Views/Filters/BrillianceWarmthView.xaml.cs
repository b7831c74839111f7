using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for BrillianceWarmthView
  /// </summary>
  public partial class BrillianceWarmthView : UserControl
  {
    public BrillianceWarmthView()
    {
      this.InitializeComponent();
    }
  }
}
