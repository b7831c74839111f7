/*
 * Base tabbed view model that owns the current tab. On each change it syncs the buttons' IsChecked
 * state with that tab and calls the navigate-from and navigate-to hooks. TabButtons re-reads
 * GetTabButtons on every access. UpdateTabs passes a layer to checked buttons at once and queues
 * the unchecked ones on the UI dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.ImageProcessing;
using Common.Infrastructure.ImageProcessing.Composer;
using Common.Infrastructure.ImageProcessing.Layers;
using Common.MVVM;
using Luminar.Core.Storages;
using Luminar.Filters.Tabs.Buttons;
using Luminar.Filters.Tabs.Content.Interfaces;
using Prism.Commands;

namespace Luminar.Filters.Tabs
{
    public abstract class TabbedViewModel<TContent> : ObservableItem where TContent: class, ITabContent
    {
        private readonly IDispatcher _uiDispatcher;
        private readonly LuminarStorage _luminarStorage;
        private TContent _currentTab;
        private ICommand _changeTabCommand;
        protected readonly IImageComposerStorage _composerStorage;
        
        protected TabbedViewModel(IDispatcher uiDispatcher, LuminarStorage luminarStorage, IImageComposerStorage composerStorage)
        {
            _uiDispatcher = uiDispatcher;
            _luminarStorage = luminarStorage;
            _composerStorage = composerStorage;
        }

        protected abstract List<ITabButton<TContent>> GetTabButtons();
        /// <summary>
        /// Evaluated on every access and never cached here.
        /// </summary>
        public List<ITabButton<TContent>> TabButtons => GetTabButtons();
        
        public ICommand ChangeTabCommand => _changeTabCommand ?? (_changeTabCommand = new DelegateCommand<ITabButton<TContent>>(ChangeTabCommandExecute));

        public TContent CurrentTab 
        {
            get => _currentTab;
            protected set
            {
                // ChangeTab runs before the field is replaced, so an override still sees the old
                // tab in CurrentTab. Null is accepted as a value.
                if (_currentTab != value)
                {
                    ChangeTab(_currentTab, value);
                    _currentTab = value;
                    RaisePropertyChanged(nameof(CurrentTab));
                }
            }
        }    
        protected virtual void ChangeTab(TContent oldTab, TContent newTab)
        {
            foreach (ITabButton<TContent> tabButton in TabButtons)
            {
                // Buttons are matched by TypeName. When newTab is null, Equals(null) is false, so
                // every button is unchecked. Buttons that share a name are checked together.
                tabButton.IsChecked = tabButton.GetTab().TypeName.Equals(newTab?.TypeName);
            }

            // The old tab is left before the new one is entered.
            oldTab?.OnNavigateFrom();
            newTab?.OnNavigateTo();
        }

        /// <summary>
        /// Subclasses must call this and its counterpart themselves, because the constructor does
        /// not subscribe.
        /// </summary>
        protected void SubscribeEvents()
            => _composerStorage.ComposerChanged += OnDocumentChanged;

        protected void UnSubscribeEvents()
            => _composerStorage.ComposerChanged -= OnDocumentChanged;

        protected void CheckButton(ITabButton<TContent> button)
        {
            button.IsChecked = true;
            CurrentTab = button.GetTab();
        }

        protected virtual void OnDocumentChanged(IImageComposer composer)
        {
        }

        protected virtual void ChangeTabCommandExecute(ITabButton<TContent> button)
        {
            button.Click();
            CurrentTab = button.GetTab();
        }        
        
        protected virtual void SetFirstTab()
        {
           // First() throws InvalidOperationException when there are no tab buttons.
           CheckButton(TabButtons.First());
        }
        protected void UpdateTabs(LayerInfo layerInfo)
        {
            List<ITabButton<TContent>> checkedButtons = TabButtons.Where(tab => tab.IsChecked).ToList();
            // Except also removes duplicate entries from the unchecked list.
            List<ITabButton<TContent>> uncheckedButtons = TabButtons.Except(checkedButtons).ToList();
            // Checked buttons are updated synchronously: layer first, then highlight.
            foreach (ITabButton<TContent> button in checkedButtons)
            {
                button.SetCurrentLayer(layerInfo);
                button.SetHighlight();
            }

            foreach (var button in uncheckedButtons)
            {
                // Unchecked buttons are updated later at Normal priority, highlight first. The
                // current document's cancellation token can cancel the queued work, and
                // CancellationToken.None is used when no document is open. With no dispatcher,
                // unchecked buttons are not updated at all.
                var cancelToken = _luminarStorage.CurrentImageDocument?.CancellationToken ?? System.Threading.CancellationToken.None;
                _uiDispatcher?.InvokeAsync(() =>
                    {
                        button.SetHighlight();
                        button.SetCurrentLayer(layerInfo);
                    }
                    , DispatcherPriority.Normal, cancelToken);
            }
        }
    }
}
