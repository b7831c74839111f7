using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for BlacksWhitesView
  /// </summary>
  public partial class BlacksWhitesView : UserControl
  {
    public BlacksWhitesView()
    {
      this.InitializeComponent();
    }
  }
}
