/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  public partial class AdjustableGradientView : UserControl
  {
    public AdjustableGradientView()
    {
      this.InitializeComponent();
    }
  }
}
