/*
 * Stand-in for the host's application-wide aggregator events (Common.Infrastructure.Events.*).
 */
using Common.Infrastructure.Enums;
using Prism.Events;

namespace Common.Infrastructure.Events.Navigation
{
    public class NavigationToModuleEvent : PubSubEvent<NavigationToViewEnum>
    {
    }
}

namespace Common.Infrastructure.Events.PanelsVisibility
{
    public class FiltersPanelVisibilityChanged : PubSubEvent<bool>
    {
    }
}

namespace Common.Infrastructure.Events.UIEvents
{
    public class ShowGridLines : PubSubEvent<bool>
    {
    }
}

namespace Common.Infrastructure.Events.FiltersCommandEvents
{
    public class CreateNewPreset : PubSubEvent
    {
    }

    public class CollapseAll : PubSubEvent
    {
    }

    public class ExpandAll : PubSubEvent
    {
    }

    public class ResetAll : PubSubEvent
    {
    }

    public class DeleteAll : PubSubEvent
    {
    }
}
