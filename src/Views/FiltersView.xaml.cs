using System.Windows.Controls;

namespace Luminar.Filters.Views
{
  public partial class FiltersView : UserControl
  {
    public FiltersView()
    {
      this.InitializeComponent();
    }
  }
}
