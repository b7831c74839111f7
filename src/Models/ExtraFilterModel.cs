/*
 * Raises ExtraFilterClose whenever a new document is created, the current layer changes, the
 * filter group changes or the user moves to another history step, so the extra filter panel
 * closes. The four Prism subscriptions are made in the constructor, are delivered on the UI thread
 * and ignore their payloads.
 */
using Common.Core.DataModels.Filters;
using Common.Core.Events.DocumentEvents;
using Common.Core.Events.HistoryEvents;
using Common.Core.Interfaces;
using Common.Infrastructure.Logics;
using Prism.Events;

namespace Luminar.Filters.Models
{
    public class ExtraFilterModel
    {
        private readonly IEventAggregator _eventAggregator;

        public bool IsFilterSelectionEnabled { get; set; }

        public System.Action ExtraFilterClose;

        public ExtraFilterModel()
        {
            _eventAggregator = EventContainer.EventInstance.EventAggregator;

            Init();
        }

        private void Init()
        {
            // Passing false for keepSubscriberReferenceAlive makes the aggregator hold only weak
            // references. The subscriptions therefore do not keep this model alive, and it must
            // stay referenced elsewhere to keep receiving events.
            _eventAggregator
                .GetEvent<NewDocumentCreated>()
                .Subscribe(OnNewDocumentCreated, ThreadOption.UIThread, false);
            _eventAggregator
                .GetEvent<CurrentLayerChanged>()
                .Subscribe(OnCurrentLayerChanged, ThreadOption.UIThread, false);
            _eventAggregator
                .GetEvent<FiltersGroupChanged>()
                .Subscribe(OnFiltersGroupChanged, ThreadOption.UIThread, false);
            _eventAggregator
                .GetEvent<UserChangedStep>()
                .Subscribe(OnUserChangedStep, ThreadOption.UIThread, false);
        }

        private void OnNewDocumentCreated(IImageDocument document)
        {
            RaiseExtraFilterClose();
        }

        private void OnUserChangedStep(bool canUpdate)
        {
            RaiseExtraFilterClose();
        }

        private void OnFiltersGroupChanged(FiltersGroupChangedParameters param)
        {
            RaiseExtraFilterClose();
        }

        private void OnCurrentLayerChanged(ILayer layer)
        {
            RaiseExtraFilterClose();
        }

        private void RaiseExtraFilterClose()
        {
            ExtraFilterClose?.Invoke();
        }
    }
}
