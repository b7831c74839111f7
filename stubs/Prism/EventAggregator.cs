/*
 * Stand-in for Prism's event aggregator (Prism.Events), which the package registry here does not
 * serve: one event object per type; subscribers are called on publish, on the synchronization
 * context captured when the aggregator was made for ThreadOption.UIThread (directly where there was
 * none).
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Prism.Events
{
    /// <summary>
    /// BackgroundThread, which Prism offers, is absent.
    /// </summary>
    public enum ThreadOption
    {
        PublisherThread,
        UIThread
    }

    public interface IEventAggregator
    {
        TEvent GetEvent<TEvent>() where TEvent : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

        public TEvent GetEvent<TEvent>() where TEvent : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEvent), out var existing))
                {
                    existing = new TEvent { UIContext = _uiContext };
                    _events[typeof(TEvent)] = existing;
                }

                return (TEvent)existing;
            }
        }
    }

    public abstract class EventBase
    {
        private readonly List<(Delegate Action, ThreadOption Option)> _subscriptions = new List<(Delegate, ThreadOption)>();

        internal SynchronizationContext UIContext { get; set; }

        protected void InternalSubscribe(Delegate action, ThreadOption threadOption)
        {
            lock (_subscriptions)
            {
                _subscriptions.Add((action, threadOption));
            }
        }

        protected void InternalPublish(Action<Delegate> invoke)
        {
            List<(Delegate Action, ThreadOption Option)> current;
            lock (_subscriptions)
            {
                current = new List<(Delegate, ThreadOption)>(_subscriptions);
            }

            foreach (var subscription in current)
            {
                var action = subscription.Action;
                switch (subscription.Option)
                {
                    case ThreadOption.UIThread when UIContext != null && UIContext != SynchronizationContext.Current:
                        UIContext.Post(_ => invoke(action), null);
                        break;
                    default:
                        invoke(action);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Without Publish, unlike Prism, so these subscribers are never called.
    /// </summary>
    public class PubSubEvent : EventBase
    {
        /// <summary>
        /// The flag is ignored and the action is held strongly; Prism holds it weakly when false
        /// and returns a SubscriptionToken.
        /// </summary>
        public void Subscribe(Action action, ThreadOption threadOption = ThreadOption.PublisherThread, bool keepSubscriberReferenceAlive = false)
        {
            InternalSubscribe(action, threadOption);
        }
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public void Subscribe(Action<TPayload> action, ThreadOption threadOption = ThreadOption.PublisherThread, bool keepSubscriberReferenceAlive = false)
        {
            InternalSubscribe(action, threadOption);
        }

        public void Publish(TPayload payload)
        {
            InternalPublish(action => ((Action<TPayload>)action)(payload));
        }
    }
}
