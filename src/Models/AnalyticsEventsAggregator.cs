/*
 * Forwards selected Prism events to analytics. Each registered event type gets a subscription
 * that, on every publish, asks the data provider whether a request may be sent and, if so, sends
 * its data, event type and current document GUID. Event payloads are ignored, since the provider
 * supplies all the data.
 */
using Common.Infrastructure.Logics.Special;
using Common.Web.Helpers;

using Luminar.Filters.Interfaces;

using Prism.Events;

namespace Luminar.Filters.Models
{
    public class AnalyticsEventsAggregator<T>
    {
        #region Private

        private readonly IAnalyticsDataProvider<T> _dataProvider;
        private readonly IEventAggregator _eventAggregator;
        #endregion

        #region ConstructorRegion

        /// <summary>
        ///     AnalyticsEventsAggregator
        /// </summary>
        public AnalyticsEventsAggregator(IAnalyticsDataProvider<T> dataProvider, IEventAggregator eventAggregator)
        {
            _dataProvider = dataProvider;
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region Public

        private TEvent GetEvent<TEvent, TArgs>() where TEvent : PubSubEvent<TArgs>, new()
        {
            return _eventAggregator.GetEvent<TEvent>();
        }

        private TEvent GetEvent<TEvent>() where TEvent : PubSubEvent, new()
        {
            return _eventAggregator.GetEvent<TEvent>();
        }

        /// <summary>
        /// SendAsync is started without being awaited, so the handler returns at once and its
        /// outcome is not observed here.
        /// </summary>
        private void SendData()
        {
            if (!_dataProvider.CanSendRequest()) return;

            var data = _dataProvider.GetData();
            AnalyticsEventsEnum type = _dataProvider.GetEventType();
            string docGuid = _dataProvider.GetCurrentDocumentGuid();

            Analytics.SendAsync(type, data, docGuid);
        }

        /// <summary>
        /// Both overloads use Prism's default subscription, which runs on the publisher's thread
        /// and holds only a weak reference, so this object must stay referenced elsewhere to keep
        /// receiving events.
        /// </summary>
        public void RegisterEvent<TEvent, TArgs>()
        where TEvent : PubSubEvent<TArgs>, new()
        {
            GetEvent<TEvent, TArgs>().Subscribe(args => SendData());
        }
        public void RegisterEvent<TEvent>() where TEvent : PubSubEvent, new()
        {
            GetEvent<TEvent>().Subscribe(SendData);
        }
        #endregion
    }
}
