/*
 * Supplies the list of button descriptions that make up the edit panel layout.
 */
using System.Collections.Generic;
using Luminar.Filters.DataModels.PanelItems;

namespace Luminar.Filters.Interfaces
{
    public interface IEditPanelLayoutDeserializer
    {
        List<IButtonInfo> GetButtonsInfo();
    }
}
