/*
 * Stand-in for Prism's event aggregator (Prism.Events), which the package registry here does not
 * serve: one event object per type; subscribers are called on publish, on the synchronization
 * context captured when the aggregator was made for ThreadOption.UIThread (directly where there was
 * none), and no longer after Unsubscribe.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Prism.Events
{
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }

    public class SubscriptionToken
    {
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
        private readonly List<(SubscriptionToken Token, Delegate Action, ThreadOption Option)> _subscriptions =
            new List<(SubscriptionToken, Delegate, ThreadOption)>();

        internal SynchronizationContext UIContext { get; set; }

        protected SubscriptionToken InternalSubscribe(Delegate action, ThreadOption threadOption)
        {
            var token = new SubscriptionToken();
            lock (_subscriptions)
            {
                _subscriptions.Add((token, action, threadOption));
            }

            return token;
        }

        public void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Token == token);
            }
        }

        protected void InternalPublish(Action<Delegate> invoke)
        {
            List<(SubscriptionToken Token, Delegate Action, ThreadOption Option)> current;
            lock (_subscriptions)
            {
                current = new List<(SubscriptionToken, Delegate, ThreadOption)>(_subscriptions);
            }

            foreach (var subscription in current)
            {
                var action = subscription.Action;
                switch (subscription.Option)
                {
                    case ThreadOption.UIThread when UIContext != null && UIContext != SynchronizationContext.Current:
                        UIContext.Post(_ => invoke(action), null);
                        break;
                    case ThreadOption.BackgroundThread:
                        ThreadPool.QueueUserWorkItem(_ => invoke(action));
                        break;
                    default:
                        invoke(action);
                        break;
                }
            }
        }
    }

    public class PubSubEvent : EventBase
    {
        public SubscriptionToken Subscribe(Action action, ThreadOption threadOption = ThreadOption.PublisherThread, bool keepSubscriberReferenceAlive = false)
        {
            return InternalSubscribe(action, threadOption);
        }

        public void Publish()
        {
            InternalPublish(action => ((Action)action)());
        }
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption = ThreadOption.PublisherThread, bool keepSubscriberReferenceAlive = false)
        {
            return InternalSubscribe(action, threadOption);
        }

        public void Publish(TPayload payload)
        {
            InternalPublish(action => ((Action<TPayload>)action)(payload));
        }
    }
}
