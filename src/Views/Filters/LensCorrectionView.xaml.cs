using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for LensCorrectionView
  /// </summary>
  public partial class LensCorrectionView : UserControl
  {
    public LensCorrectionView()
    {
      this.InitializeComponent();
    }
  }
}
