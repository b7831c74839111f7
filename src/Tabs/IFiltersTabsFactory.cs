/*
 * Creates the two kinds of edit tab buttons. A tools button is built from extended group
 * descriptions plus a name, and an edits button from a name alone.
 */
using System.Collections.Generic;
using Luminar.Filters.DataModels.PanelItems;
using Luminar.Filters.Tabs.Buttons;

namespace Luminar.Filters.Tabs
{
    public interface IFiltersTabsFactory
    {
        ITabButton<IEditTabViewModel> CreateToolsButton(List<IExtendedGroupInfo> buttonInfoItems, string name);
        
        ITabButton<IEditTabViewModel> CreateEditsButton(string name);
    }
}
