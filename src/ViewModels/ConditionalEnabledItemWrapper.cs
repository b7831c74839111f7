/*
 * Wraps one filter item together with an enabled flag, which starts true and can only be changed
 * through UpdateEnabled.
 */
using Luminar.Filters.Interfaces;
using Luminar.Filters.ViewModels.Base;
using Prism.Mvvm;

namespace Luminar.Filters.ViewModels
{
    /// <summary>
    /// Item wrapper to raise IsEnable on tune
    /// </summary>
    public class ConditionalEnabledItemWrapper : BaseFilterItem
    {
        public IFilterItem Item { get; }

        public bool IsEnabled
        {
            get => _isEnabled;
            // Change notification is raised on every set, even when the value does not change.
            private set
            {
                _isEnabled = value;
                RaisePropertyChanged(nameof(IsEnabled));
            }
        }

        private bool _isEnabled = true;

        public ConditionalEnabledItemWrapper(IFilterItem item)
        {
            Item = item;
        }

        /// <summary>
        /// Updates IsEnabled
        /// </summary>
        public void UpdateEnabled(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }
    }
}
