using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for DehazeView
  /// </summary>
  public partial class DehazeView : UserControl
  {
    public DehazeView()
    {
      this.InitializeComponent();
    }
  }
}
