using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for DramaticView
  /// </summary>
  public partial class DramaticView : UserControl
  {
    public DramaticView()
    {
      this.InitializeComponent();
    }
  }
}
