/*
 * Stand-in for the host's shared logic (Common.Infrastructure.Logics, .Loggers,
 * .ApplicationEnvironment): one event aggregator for the application, the navigation manager (it
 * records the module it was asked for and publishes NavigationToModuleEvent), a logger that writes
 * to the trace output, and IOContainer.Instance, a real Unity container.
 */
using System;
using System.Diagnostics;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.Navigation;
using Prism.Events;
using Unity;

namespace Common.Infrastructure.Logics
{
    public class EventContainer
    {
        private static readonly Lazy<EventContainer> _instance = new Lazy<EventContainer>(() => new EventContainer());

        public static EventContainer EventInstance => _instance.Value;

        public IEventAggregator EventAggregator { get; } = new EventAggregator();
    }

    public class NavigationManager
    {
        private static readonly Lazy<NavigationManager> _instance = new Lazy<NavigationManager>(() => new NavigationManager());

        public static NavigationManager Instance => _instance.Value;

        private NavigationToViewEnum _currentModule = NavigationToViewEnum.MainView;

        public NavigationToViewEnum GetCurrentModule()
        {
            return _currentModule;
        }

        public bool IsCurrentModule(NavigationToViewEnum module)
        {
            return _currentModule == module;
        }

        public void NavigateToModule(NavigationToViewEnum module)
        {
            _currentModule = module;
            EventContainer.EventInstance.EventAggregator.GetEvent<NavigationToModuleEvent>().Publish(module);
        }
    }
}

namespace Common.Infrastructure.Logics.Loggers
{
    public static class Log
    {
        public static void Warning(string message)
        {
            Trace.TraceWarning(message);
        }

        public static void Warning(Exception exception)
        {
            Trace.TraceWarning(exception.ToString());
        }
    }
}

namespace Common.Infrastructure.ApplicationEnvironment
{
    public static class IOContainer
    {
        public static IUnityContainer Instance { get; } = new UnityContainer();
    }
}
