/*
 * Collects the names of filters the user quick-compared into a first-in, first-out queue for an
 * analytics sender. The saver queues names and keeps the current document GUID. The provider
 * reports whether anything is queued, hands out one name per GetData call and tags every request
 * with the same event type.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Infrastructure.Logics.Special;
using Luminar.Filters.Interfaces;

namespace Luminar.Filters.Models
{
    public class QuickCompareDataProvider : IAnalyticsDataProvider<string>
    {
        private readonly QuickCompareValueSaver _quickCompareValuesSaver;
        private readonly AnalyticsEventsEnum _eventType = AnalyticsEventsEnum.QuickCompareEvent;
        
        public QuickCompareDataProvider(QuickCompareValueSaver quickCompareValueSaver)
        {
            _quickCompareValuesSaver = quickCompareValueSaver;
        }
        public string GetData()
        {
            return _quickCompareValuesSaver.GetData();
        }

        public bool CanSendRequest()
        {
            return _quickCompareValuesSaver.HasData();
        }

        public AnalyticsEventsEnum GetEventType()
        {
            return _eventType;
        }

        public string GetCurrentDocumentGuid()
        {
            return _quickCompareValuesSaver.DocumentGuid;
        }
    }
    

    public class QuickCompareValueSaver
    {
        private readonly Queue<string> _queue = new Queue<string>();
        private string _filterName;

        public string DocumentGuid { get; private set; }

        public void SaveData(string filterName)
        {
            // A name is skipped only when it equals the current name and also the newest item in
            // the queue.
            if(_filterName == filterName && 
               _queue.Any() && 
               _queue.Last() == _filterName)
                return;
            
            // A null or empty name leaves the current name unchanged. The previous name is then
            // queued again, or null if no name was ever set.
            SetCurrentFilterName(filterName);
            _queue.Enqueue(_filterName);
        }

        public void SetCurrentFilterName(string filterName)
        {
            if (!string.IsNullOrEmpty(filterName))
            {
                _filterName = filterName;
            }
        }

        public bool HasData()
        {
            return _queue.Any();
        }
        public string GetFilterName()
        {
           return _filterName;
        }
        
        public string GetData()
        {
            // An empty queue yields an empty string, so CanSendRequest must be checked first to
            // tell an empty queue from a queued empty value.
            return _queue.TryDequeue(out var result) ? result : string.Empty;
        }

        public void SaveCurrentDocumentGuid(string guid)
        {
            DocumentGuid = guid;
        }
    }
}
