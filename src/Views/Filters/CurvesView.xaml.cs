using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for CurvesView
  /// </summary>
  public partial class CurvesView : UserControl
  {
    public CurvesView()
    {
      this.InitializeComponent();
    }
  }
}
