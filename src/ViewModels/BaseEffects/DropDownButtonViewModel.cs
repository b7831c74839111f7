/*
 * Serves as a base for drop-down buttons whose menu lists are built by subclasses. MenuItems calls
 * GetMenuItems on first read and caches the result. ResetMenuItems only clears the cache and
 * raises no change notification, so a view sees a rebuilt list only when it reads MenuItems again.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Common.Filters.Helpers;
using Common.Infrastructure.MenuItems;
using Common.MVVM;
using Common.MVVM.DataModels;
using Luminar.Filters.Interfaces;
using Prism.Commands;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    public abstract class DropDownButtonViewModel : ObservableItem, IFilterItem
    {
        private string _title;

        private ObservableCollection<ICommonMenuItem> _menuItems;

        /// <summary>
        /// One static separator instance is shared by every subclass's menus.
        /// </summary>
        protected static MenuSeparator MenuSeparator { get; } = new MenuSeparator();

        public string Title
        {
            get => _title;
            protected set
            {
                _title = value;
                RaisePropertyChanged();
            }
        }

        private DelegateCommand _updateItemsCommand;

        public ICommand UpdateContextMenuItemsCommand => _updateItemsCommand ?? (_updateItemsCommand = new DelegateCommand(OnUpdateItems));

        public ObservableCollection<ICommonMenuItem> MenuItems => _menuItems ?? (_menuItems = GetMenuItems());

        public abstract string GetName();

        protected abstract ObservableCollection<ICommonMenuItem> GetMenuItems();

        protected abstract void OnUpdateItems();

        protected void ResetMenuItems()
        {
            _menuItems = null;
        }

        /// <summary>
        /// The base never assigns this, so it is null unless a subclass overrides it.
        /// </summary>
        public virtual DelegateCommand DropDownCloseCommand { get; }
    }
}
