/*
 * Tab group for popups; it adds nothing to TabGroupViewModel and passes its tabs straight to the
 * base constructor.
 */
using System.Collections.Generic;
using Common.MVVM;
using Common.Settings.Tags;

namespace Luminar.Filters.ViewModels
{
    public class PopupTabGroupViewModel : TabGroupViewModel
    {
        #region Public constructor

        public PopupTabGroupViewModel(List<TabViewModel> tabs) : base(tabs)
        {
            
        }

        #endregion
    }
}
