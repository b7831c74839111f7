/*
 * Base for a tab button that wraps one content view model. Its name defaults to the content's type
 * name, and a change to its checked state is announced and then passed to the subclass through
 * SetTabIsChecked.
 */
using Common.Infrastructure.ImageProcessing.Layers;
using Common.MVVM;
using Luminar.Filters.Tabs.Content.Interfaces;

namespace Luminar.Filters.Tabs.Buttons
{
    public abstract class TabButtonViewModel<TContent> : ObservableItem, ITabButton<TContent> where TContent : ITabContent
    {
        private bool _isChecked;

        protected TabButtonViewModel(TContent tabViewModel)
        {
            TabViewModel = tabViewModel;
        }

        protected TContent TabViewModel { get; }

        public virtual string TabButtonName => TabViewModel.TypeName;

        public TContent GetTab() => TabViewModel;

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                // Only a real change raises PropertyChanged and calls SetTabIsChecked. Assigning
                // the current value again, as ChangeTab does for every button, triggers nothing.
                if (value != _isChecked)
                {
                    _isChecked = value;
                    RaisePropertyChanged(nameof(IsChecked));
                    SetTabIsChecked(value);
                }
            }
        }
        protected abstract void SetTabIsChecked(bool value);

        public virtual void Click()
        {
            
        }

        public virtual void SetHighlight()
        {
            
        }

        public virtual void SetCurrentLayer(LayerInfo layerInfo)
        {
            // Forwards the layer to the wrapped content.
            TabViewModel.SetCurrentLayer(layerInfo);
        }
    }
}
