using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for ColorBalanceView
  /// </summary>
  public partial class ColorBalanceView : UserControl
  {
    public ColorBalanceView()
    {
      this.InitializeComponent();
    }
  }
}
