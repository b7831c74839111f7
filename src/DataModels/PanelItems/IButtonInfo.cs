/*
 * Describes a panel button by its ButtonType identifier and creates its tab button over edit tab
 * view models.
 */
using Common.Core.Enums;
using Luminar.Filters.Tabs;
using Luminar.Filters.Tabs.Buttons;

namespace Luminar.Filters.DataModels.PanelItems
{
    public interface IButtonInfo
    {
        ButtonType Identifier { get; }

        ITabButton<IEditTabViewModel> Create();
    }
}
