using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for AdvancedContrastView.xaml
  /// </summary>
  public partial class AdvancedContrastView : UserControl
  {
    public AdvancedContrastView()
    {
      this.InitializeComponent();
    }
  }
}
