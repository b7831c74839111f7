using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for DenoiseView
  /// </summary>
  public partial class DenoiseView : UserControl
  {
    public DenoiseView()
    {
      this.InitializeComponent();
    }
  }
}
