using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
  /// <summary>
  /// Interaction logic for ChannelMixerView
  /// </summary>
  public partial class ChannelMixerView : UserControl
  {
    public ChannelMixerView()
    {
      this.InitializeComponent();
    }
  }
}
