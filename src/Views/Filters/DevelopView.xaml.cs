using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for DevelopView
  /// </summary>
  public partial class DevelopView : UserControl
  {
    public DevelopView()
    {
      this.InitializeComponent();
    }
  }
}
