/*
 * Code-behind that only loads its markup, which declares an empty user control with no child
 * elements.
 */
using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
    /// <summary>
    /// Interaction logic for FilterBlendModeView.xaml
    /// </summary>
    public partial class FilterBlendModeView : UserControl
    {
        public FilterBlendModeView()
        {
            InitializeComponent();
        }
    }
}
