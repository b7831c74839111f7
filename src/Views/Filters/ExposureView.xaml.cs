using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for ExposureView
  /// </summary>
  public partial class ExposureView : UserControl
  {
    public ExposureView()
    {
      this.InitializeComponent();
    }
  }
}
