/*
 * Turns navigation events from the shared event aggregator into a yes/no signal for listeners. On
 * every navigation it reports whether the target is one of three listed views. The event is raised
 * each time, even when the answer has not changed since the last navigation.
 */
using System;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.Navigation;
using Common.Infrastructure.Logics;
using Prism.Events;

namespace Luminar.Filters.Models
{
    internal class LayoutSelectionModel
    {
        private readonly IEventAggregator _eventAggregator;

        public event Action<bool> LayoutSelectionActiveChanged;

        /// <summary>
        /// Public constructor
        /// </summary>
        public LayoutSelectionModel()
        {
            _eventAggregator = EventContainer.EventInstance.EventAggregator;
            Init();
        }
        
        private void Init()
        {
            // Handlers run on the UI thread. Passing false as the last argument makes the
            // aggregator hold the handler only weakly. This model must therefore stay referenced
            // elsewhere, or it can stop receiving navigation events.
            _eventAggregator
                .GetEvent<NavigationToModuleEvent>()
                .Subscribe(OnNavigationToModuleChanged, ThreadOption.UIThread, false);
        }
        
        private void OnNavigationToModuleChanged(NavigationToViewEnum mode)
        {
            bool isLayoutSelectionActive = false;
            if (mode == NavigationToViewEnum.PhotosProView ||
                mode == NavigationToViewEnum.PhotosProEdit ||
                            mode == NavigationToViewEnum.FastPreviewProView)
                isLayoutSelectionActive = true;
            RaiseLayoutSelectionActiveChanged(isLayoutSelectionActive);
        }
        
        private void RaiseLayoutSelectionActiveChanged(bool isLayoutSelectionActive)
        {
            LayoutSelectionActiveChanged?.Invoke(isLayoutSelectionActive);
        }
    }
}
