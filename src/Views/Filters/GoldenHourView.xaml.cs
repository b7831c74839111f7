using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for GoldenHourView
  /// </summary>
  public partial class GoldenHourView : UserControl
  {
    public GoldenHourView()
    {
      this.InitializeComponent();
    }
  }
}
