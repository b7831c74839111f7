/*
 * Filter-panel item holding a row of tabs, exposed as an observable collection for binding.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Common.Infrastructure.Filters;
using Common.MVVM;
using Common.Settings.Tags;
using Luminar.Filters.ViewModels.Base;

namespace Luminar.Filters.ViewModels
{
    public class TabGroupViewModel : BaseFilterItem
    {
        #region Public Properties

        public ObservableCollection<ObservableItem> Tabs { get; }

        #endregion

        #region Public Constructor

        public TabGroupViewModel(List<TabViewModel> tabs)
        {
            // Copies the list into a new ObservableCollection, so later changes to the caller's
            // list are not reflected in Tabs.
            Tabs = new ObservableCollection<ObservableItem>(tabs);
        }
        #endregion
    }
}
