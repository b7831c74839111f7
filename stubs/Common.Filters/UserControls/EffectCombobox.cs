/*
 * Stand-in for the host's effect combo box control (Common.Filters.UserControls): a plain WPF ComboBox.
 */
using System.Windows.Controls;

namespace Common.Filters.UserControls
{
    public class EffectCombobox : ComboBox
    {
    }
}
