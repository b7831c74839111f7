/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  public partial class ColorTemperatureView : UserControl
  {
    public ColorTemperatureView()
    {
      this.InitializeComponent();
    }
  }
}
