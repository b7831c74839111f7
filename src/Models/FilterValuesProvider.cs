/*
 * Queues adjusted effect values per filter so they can be reported as analytics events.
 * `FilterValuesSaver` collects values under "effectName.paramName" keys. A change of filter name
 * starts a new queue entry, while further values for the same filter refresh the newest entry with
 * a copy. `FilterValuesProvider` exposes the queue to the analytics sender: `CanSendRequest` checks
 * that it is not empty, and `GetData` dequeues one entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Common.Core.DataModels.Filters;
using Common.Core.Interfaces.Filters;
using Common.Infrastructure.Logics;
using Common.Infrastructure.Logics.Special;
using Luminar.Filters.Interfaces;

namespace Luminar.Filters.Models
{
    /// <summary>
    /// Wraps a `FilterValuesSaver` for the analytics sender; every request it provides has the same
    /// event type.
    /// </summary>
    public class FilterValuesProvider : IAnalyticsDataProvider<(string, Dictionary<string, string>)?>
    {
        private readonly FilterValuesSaver _filterValuesSaver;

        private readonly AnalyticsEventsEnum _eventType = AnalyticsEventsEnum.BrushSessionValues;

        public FilterValuesProvider(FilterValuesSaver filterValuesSaver)
        {
            _filterValuesSaver = filterValuesSaver;
        }

        /// <summary>
        /// Dequeues from the saver, so each call consumes one entry. It should follow a true
        /// `CanSendRequest`.
        /// </summary>
        public (string, Dictionary<string, string>)? GetData()
        {
            FilterAdjustedData data = _filterValuesSaver.GetData();
            return (data.FilterOriginalName, data.Values);
        }

        public bool CanSendRequest()
        {
            return _filterValuesSaver.HasData();
        }

        public AnalyticsEventsEnum GetEventType()
        {
            return _eventType;
        }

        public string GetCurrentDocumentGuid()
        {
            return _filterValuesSaver.GetDocumentGuid();
        }
    }

    /// <summary>
    /// Holds the values for the filter being adjusted and a FIFO queue of per-filter records, plus
    /// the document GUID attached to dequeued data.
    /// </summary>
    public class FilterValuesSaver
    {
        /// <summary>
        /// Name of the filter whose values are in `Values`; null until the first save.
        /// </summary>
        private string? _filterName;
        private readonly Queue<FilterQueueData> _queue = new Queue<FilterQueueData>();

        /// <summary>
        /// Key - effectName.paramName
        /// Value - value
        /// </summary>
        private Dictionary<string, string> Values { get; } = new Dictionary<string, string>();
        
        private string? _documentGuid;

        /// <summary>
        /// Ignores null or empty names, so `_filterName` keeps its previous value in that case.
        /// </summary>
        private void SetCurrentFilterName(string filterName)
        {
            if (!string.IsNullOrEmpty(filterName))
            {
                _filterName = filterName;
            }
        }

        /// <summary>
        /// For example, effect "Light" with parameter "Exposure" gives the key "Light.Exposure";
        /// saving the same key again overwrites its value.
        /// </summary>
        private void SaveValue(IEffectDTO effectData, string value)
        {
            string key = $"{effectData.EffectName}.{effectData.ParamName}";
            Values[key] = value;
        }

        public void SaveCurrentDocumentGuid(string guid)
        {
            _documentGuid = guid;
        }

        /// <summary>
        /// Rounds to a whole number with the default to-even rule before formatting invariantly:
        /// 12.6 becomes "13" and 2.5 becomes "2".
        /// </summary>
        public void SaveData(string filterName, IEffectDTO effectData, double value)
        {
            string strValue = Math.Round(value).ToString(CultureInfo.InvariantCulture);
            SaveData(filterName, effectData, strValue);
        }
        
        public void SaveData(string filterName, IEffectDTO effectData, string value)
        {
            // A new or different filter name clears the collected values and enqueues a fresh
            // record for that filter.
            if (_filterName == null || _filterName != filterName)
            {
                Values.Clear();

                SetCurrentFilterName(filterName);

                SaveValue(effectData, value);

                _queue.Enqueue(new FilterQueueData(_filterName!, new Dictionary<string, string>(Values)));
            }

            else if (_filterName == filterName)
            {
                // For the same filter, the value is added or overwritten and the newest queued record
                // gets a snapshot copy of all values collected so far.
                SaveValue(effectData, value);

                var result = _queue.LastOrDefault();
                if (result != null)
                {
                    result.Values = new Dictionary<string, string>(Values);
                }
            }
        }

        public bool HasData() => _queue.Any();

        public string? GetDocumentGuid() => _documentGuid;

        /// <summary>
        /// Takes the oldest record and pairs it with the current document GUID. On an empty queue
        /// the result is null, so callers check `HasData` first.
        /// </summary>
        public FilterAdjustedData GetData()
        {
            FilterAdjustedData? data = null;

            if (_queue.TryDequeue(out var result))
            {
                data = new FilterAdjustedData(result.Values, result.Name, _documentGuid!);
            }

            return data!;
        }
        
        /// <summary>
        /// One queued record: the filter name is fixed, and the values can be replaced by a newer
        /// snapshot.
        /// </summary>
        private class FilterQueueData
        {
            public string Name { get; }
            public Dictionary<string, string> Values { get; set; }
            
            public FilterQueueData(string name, Dictionary<string, string> values)
            {
                Name = name;
                Values = values;
            }
        }
    }
}
