/*
 * Code-behind that only loads the markup, which holds one effect combo box named combobox.
 */
using System.Windows.Controls;

namespace Luminar.Filters.Views.Filters
{
    /// <summary>
    /// Interaction logic for DCPView.xaml
    /// </summary>
    public partial class DCPView : UserControl
    {
        public DCPView()
        {
            InitializeComponent();
        }
    }
}
