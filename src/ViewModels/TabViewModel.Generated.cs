/*
 * One tab in a tab group: a translated caption, a color string, an icon resource path and the
 * filter items shown on that tab.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using Common.Infrastructure.Utilities;
using Common.Localizer.Helpers;
using Common.Settings.Tags;
using Luminar.Filters.Interfaces;
using Luminar.Filters.ViewModels.Base;
using Common.Infrastructure.Extensions;

namespace Luminar.Filters.ViewModels
{
    public class TabViewModel : BaseFilterItem
    {
        #region Public Properties

        public string Caption { get; }

        public string Color { get; }

        public string TabIcon { get; }

        public ObservableCollection<IFilterItem> Items { get; }
        #endregion

        #region Public Constructor

        public TabViewModel(string caption, string color, string iconName, IEnumerable<IFilterItem> items)
        {
            Caption = caption.Translate();
            Color = color;
            // Builds the icon path from the executing assembly's name, the "Resources" folder and
            // iconName with ".png" appended; for example, iconName "crop" gives "crop.png".
            TabIcon = Assembly.GetExecutingAssembly().GetName().Name.GetResourcePath("Resources", iconName + ".png");
            // The items are copied into a new collection at construction.
            Items = new ObservableCollection<IFilterItem>(items);
        }
        #endregion
    }
}
