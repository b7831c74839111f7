/*
 * Filter-panel item showing a group heading; the header text is translated once, when the item is
 * created.
 */
using Common.Localizer.Helpers;
using Luminar.Filters.ViewModels.Base;

namespace Luminar.Filters.ViewModels
{
    public class GroupHeaderViewModel : BaseFilterItem
    {
        #region Public Properties

        public string Header { get; }
        #endregion

        #region Public Constructor

        public GroupHeaderViewModel(string header)
        {
            Header = header.Translate();
        }
        #endregion
    }
}
