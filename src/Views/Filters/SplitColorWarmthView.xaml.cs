using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for SplitColorWarmthView
  /// </summary>
  public partial class SplitColorWarmthView : UserControl
  {
    public SplitColorWarmthView()
    {
      this.InitializeComponent();
    }
  }
}
