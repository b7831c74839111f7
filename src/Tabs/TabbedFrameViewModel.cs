/*
 * Adds WPF Frame navigation to the tabbed view model. The view hands over its Frame through
 * LoadedCommand, frame navigations set CurrentTab, and back requests go through the frame's
 * journal. OnNavigateTo subscribes to the tab navigator and selects the first tab, and
 * OnNavigateFrom removes those subscriptions and the frame handler. A tab switch can mark the back
 * history for clearing, and the clearing happens on the next frame navigation.
 */
using System.Windows.Controls;
using System.Windows.Navigation;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.Enums;
using Common.Infrastructure.ImageProcessing;
using Common.Infrastructure.Interfaces.Loggers;
using Common.Infrastructure.Logics.Loggers;
using Luminar.Core.Storages;
using Luminar.Filters.Tabs.Content.Interfaces;
using Prism.Commands;

namespace Luminar.Filters.Tabs
{
    public abstract class TabbedFrameViewModel<TContent> : TabbedViewModel<TContent> where TContent : class, ITabContent
    {
        private readonly ITabNavigator<TContent> _tabNavigator;
        private DelegateCommand<Frame> _loadedCommand;
        private DelegateCommand _backCommand;
        private bool _clearBackEntriesNeeded;
        private readonly INavigationLogger _navigationLogger;

        protected TabbedFrameViewModel(IDispatcher uiDispatcher, LuminarStorage luminarStorage, ITabNavigator<TContent> tabNavigator, IImageComposerStorage composerStorage) : base(uiDispatcher, luminarStorage, composerStorage)
        {
            _tabNavigator = tabNavigator;
            _navigationLogger = LoggersFactory.CreateNavigationLogger();
        }       

        /// <summary>
        /// Both commands are created on first access and reused afterwards.
        /// </summary>
        public DelegateCommand<Frame> LoadedCommand => _loadedCommand ?? (_loadedCommand = new DelegateCommand<Frame>(OnLoaded)); 
        public DelegateCommand BackCommand => _backCommand ?? (_backCommand = new DelegateCommand(BackCommandExecute));
             
        protected abstract NavigationToViewRightPanelEnum PanelMode { get;}
        /// <summary>
        /// Stays false until OnLoaded has supplied the frame.
        /// </summary>
        public virtual bool IsBackButtonVisible => MainFrame?.CanGoBack ?? false;
        public abstract string BackTitle { get; }
        protected Frame MainFrame { get; private set; }
        protected abstract bool NeedClearBackEntries(TContent oldTab, TContent newTab);
        public virtual void OnNavigateTo()
        {
            if (_tabNavigator != null) 
            {
                _tabNavigator.Navigated += OnNavigated;
                _tabNavigator.BackNavigated += BackCommandExecute;
            }

            CurrentTab?.OnNavigateTo();
            SetFirstTab();
        }
        public virtual void OnNavigateFrom()
        {
            CurrentTab?.OnNavigateFrom();
            if (_tabNavigator != null)
            {
                _tabNavigator.BackNavigated -= BackCommandExecute;
                _tabNavigator.Navigated -= OnNavigated;
            }
            if (MainFrame != null)
            {
                MainFrame.Navigated -= NavigationServiceOnNavigated;
            }
        }
        /// <summary>
        /// Does nothing when the journal is empty. It relies on OnLoaded having set MainFrame.
        /// </summary>
        private void BackCommandExecute()
        {
            if (MainFrame.CanGoBack)
            {
                MainFrame.GoBack();
            }
        }
        protected override void ChangeTab(TContent oldTab, TContent newTab)
        {
            base.ChangeTab(oldTab, newTab);
            // The decision is only stored here because the frame has not yet shown the new
            // content. CheckBackEntries applies it on the next Navigated event and then resets it.
            _clearBackEntriesNeeded = NeedClearBackEntries(oldTab, newTab);
            RaisePropertyChanged(nameof(BackTitle));
        }
        private void OnLoaded(Frame mainFrame)
        {
            MainFrame = mainFrame;
            RaisePropertyChanged(nameof(IsBackButtonVisible));
            // This handler is added only here and removed in OnNavigateFrom.
            MainFrame.Navigated += NavigationServiceOnNavigated;
            _navigationLogger.End(PanelMode);
        }
        private void OnNavigated(TContent content)
        {
            // Skips the assignment when the navigator reports the tab that is already current.
            if (CurrentTab != content)
            {
                CurrentTab = content;
            }
        }
        private void NavigationServiceOnNavigated(object sender, NavigationEventArgs e)
        {
            // Content that is not a TContent leaves the tab and the history untouched, but
            // OnFrameContentChanged still runs.
            TContent content = e.Content as TContent;
            if (content != null)
            {
                // The history is cleared using the flag from the previous tab change before
                // CurrentTab is set. Setting CurrentTab may call ChangeTab, which computes a fresh
                // flag for the following navigation.
                CheckBackEntries();
                CurrentTab = content;
            }
            OnFrameContentChanged();
        }
        private void CheckBackEntries()
        {
            if (_clearBackEntriesNeeded)
            {
                ClearBackEntries();
                _clearBackEntriesNeeded = false;
            }
            // Raised on each TContent navigation, because both clearing and the navigation itself
            // change CanGoBack.
            RaisePropertyChanged(nameof(IsBackButtonVisible));
        }
        protected virtual void ClearBackEntries()
        {
            EmptyBackEntries();
        }
        protected virtual void OnFrameContentChanged()
        {
            
        }
        private void EmptyBackEntries()
        {
            if (MainFrame.CanGoBack)
            {
                // RemoveBackEntry returns null once the journal is empty, so the loop removes
                // every back entry.
                while (MainFrame.RemoveBackEntry() != null) {}
            }
        }
    }
}
