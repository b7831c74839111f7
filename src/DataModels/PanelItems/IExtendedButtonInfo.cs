/*
 * A button description that also carries a list of extended group descriptions.
 */
using System.Collections.Generic;

namespace Luminar.Filters.DataModels.PanelItems
{
    public interface IExtendedButtonInfo : IButtonInfo
    {
        List<IExtendedGroupInfo> Items { get; }
    }
}
