using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for DodgeBurnView
  /// </summary>
  public partial class DodgeBurnView : UserControl
  {
    public DodgeBurnView()
    {
      this.InitializeComponent();
    }
  }
}
