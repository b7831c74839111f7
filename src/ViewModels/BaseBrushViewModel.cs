/*
 * Declares what brush and mask instrument view models share: mask mode and flags, whether
 * paint-brush and radial settings are visible, the mask commands and the mask popup menu. Every
 * member is virtual with no logic here, so derived types supply values, create the commands and
 * raise change notification. The constructor only hands the collapser and model to the base
 * instrument view model.
 */
using System.Collections.ObjectModel;
using Common.Brush.ViewModels;
using Common.Core.Interfaces.Instruments;
using Common.Infrastructure.Enums;
using Common.RadialGradient.ViewModels;
using Common.UI.Interfaces.MenuItems;
using Luminar.Filters.ViewModels.Base;
using Prism.Commands;

namespace Luminar.Filters.ViewModels
{
    public abstract class BaseBrushViewModel : BaseInstrumentViewModel
    {
        #region Properties

        public virtual NavigationToViewEnum MaskMode { get; set; }
        public virtual bool IsMaskButtonChecked { get; set; }

        public virtual bool IsBrushSettingsVisible { get; set; }
        public virtual bool IsRadialSettingsVisible { get; set; }
        /// <summary>
        /// Getter-only with no initializer, so it returns null unless a derived class overrides it;
        /// the same holds for RadialSettingsViewModel and the two mask commands.
        /// </summary>
        public virtual PaintBrushSettingsViewModel PaintSettingsViewModel { get; }
        public virtual RadialSettingsViewModel RadialSettingsViewModel { get; }

        public virtual bool IsMaskExists { get; set; }

        #region Commands

        public virtual DelegateCommand<bool?> MaskButtonCheckedCommand { get; set; }
        public virtual DelegateCommand EditMaskPopupItemChangedCommandPostAction { get; set; }
        public virtual DelegateCommand ShowMaskCommand { get; }
        public virtual DelegateCommand HideMaskCommand { get; }

        #endregion

        #region Popup Menu

        public virtual ObservableCollection<ICommonMenuItem> PopupMenuMask { get; set; }

        #endregion

        #endregion

        protected BaseBrushViewModel(IInstrumentCollapser collapser, Common.Infrastructure.Interfaces.Instruments.IInstrumentModel model)
            : base(collapser, model)
        {
        }
    }
}
