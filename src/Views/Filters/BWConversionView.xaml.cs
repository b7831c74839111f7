using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for BWConversionView
  /// </summary>
  public partial class BWConversionView : UserControl
  {
    public BWConversionView()
    {
      this.InitializeComponent();
    }
  }
}
