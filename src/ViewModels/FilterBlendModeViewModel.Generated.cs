/*
 * Builds the blend-mode menu for one filter and keeps its check mark in step with the FilterModel.
 * The constructor stores the model, subscribes to the model's FilterUpdated event, builds the menu
 * items and then checks the item that matches the model's current blend mode. All the selectable
 * items share the same two commands: hovering an item previews its mode on the current layer,
 * choosing it commits the mode to the model, and BlendMouseLeaveCommand ends the preview. Each
 * FilterUpdated event moves the check mark to whichever item now matches the model.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.Infrastructure.Filters;
using Common.Localizer.Helpers;
using Common.Settings.Tags;
using Luminar.Filters.ViewModels.Base;
using MiplWrapper;
using Common.UI.Interfaces.MenuItems;
using Luminar.Filters.Models;
using Prism.Commands;
using Common.UI.DataModels;

namespace Luminar.Filters.ViewModels
{
    public class FilterBlendModeViewModel : BaseFilterItem
    {
        #region Private fields

        /// <summary>
        /// Set once in Init; every command and the BlendMode property read through it.
        /// </summary>
        private FilterModel _model;
        private DelegateCommand<ICommonMenuItem> _setBlendModeCommand;
        private DelegateCommand<ICommonMenuItem> _previewBlendCommand;
        private DelegateCommand _blendMouseLeaveCommand;
        private ObservableCollection<ICommonMenuItem> _blendModeList;
        /// <summary>
        /// The one item currently marked with IsChecked = true, or null when no item matches the
        /// model's mode.
        /// </summary>
        private ICommonMenuItem _blendModeMenuItemSelected;

        /// <summary>
        /// Master list of menu entries, separators included; BlendModeList is built from it and
        /// holds the same item instances, so changing IsChecked on an entry here also shows in the
        /// bound list.
        /// </summary>
        private List<ICommonMenuItem> _blendModeMenuItems;
        private bool _isEnabled;

        #endregion

        #region Public Properties

        /// <summary>
        /// Read live from the model on each access, so it always reflects the latest SetBlendMode
        /// or an external change.
        /// </summary>
        public MiplBlendMode BlendMode => _model.BlendMode;

        /// <summary>
        /// The commands are created lazily on first read; GetBlendModeMenuItems reads them, so both
        /// exist once Init has run.
        /// </summary>
        public DelegateCommand<ICommonMenuItem> SetBlendModeCommand => _setBlendModeCommand ?? (_setBlendModeCommand =
                                                                           new DelegateCommand<ICommonMenuItem>(SetBlendModeCommandExecute));

        public DelegateCommand<ICommonMenuItem> PreviewBlendCommand => _previewBlendCommand ?? (_previewBlendCommand =
                                                                           new DelegateCommand<ICommonMenuItem>(PreviewBlendCommandExecute));

        public DelegateCommand BlendMouseLeaveCommand => _blendMouseLeaveCommand ?? (_blendMouseLeaveCommand = new DelegateCommand(BlendMouseLeaveExecute));

        public bool IsEnabled
        {
            get => _isEnabled;
            // The setter is private, so SetEnabled is the only way callers can change it;
            // SetProperty raises a change notification for bindings.
            private set => SetProperty(ref _isEnabled, value);
        }

        #endregion

        #region Public Constructor

        public FilterBlendModeViewModel(FilterModel model)
        {
            Init(model);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Order matters: UpdateSelectionBlendMode searches _blendModeMenuItems, so the items must
        /// be built first, or FirstOrDefault would run on a null list.
        /// </summary>
        private void Init(FilterModel model)
        {
            _model = model;
            // Lets a blend-mode change made elsewhere, such as undo or a preset, move the check
            // mark as well.
            _model.FilterUpdated += OnFilterModelUpdated;
            GetBlendModeMenuItems();
            UpdateSelectionBlendMode();
        }

        public void SetEnabled(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }

        private void OnFilterModelUpdated()
        {
            UpdateSelectionBlendMode();
        }

        public ObservableCollection<ICommonMenuItem> BlendModeList

        {
            get => _blendModeList;

            // Raises PropertyChanged only when a different collection instance is assigned;
            // changes inside the same collection are reported by the ObservableCollection itself.
            set
            {
                if (_blendModeList != value)
                {
                    _blendModeList = value;
                    RaisePropertyChanged(nameof(BlendModeList));
                }
            }
        }

        public ICommonMenuItem BlendModeSelectedMenuItem
        {
            get => _blendModeMenuItemSelected;

            set
            {
                if (_blendModeMenuItemSelected != value)
                {
                    _blendModeMenuItemSelected = value;
                    RaisePropertyChanged(nameof(BlendModeSelectedMenuItem));
                }
            }
        }

        /// <summary>
        /// Entries whose ItemData is not a MiplBlendMode are ignored, so such an entry cannot
        /// change the mode; the true flag is passed on to the model unchanged.
        /// </summary>
        private void SetBlendModeCommandExecute(ICommonMenuItem item)
        {
            if (item.ItemData is MiplBlendMode blendMode)
            {
                _model.SetBlendMode(blendMode, true);
            }
        }

        /// <summary>
        /// The preview targets the current layer's ID, so the model is asked for that layer each
        /// time an item is hovered.
        /// </summary>
        private void PreviewBlendCommandExecute(ICommonMenuItem item)
        {
            if (item.ItemData != null && item.ItemData is MiplBlendMode blendMode)
            {
                _model.PreviewBlendMode(_model.GetCurrentLayer().ID, blendMode);
            }
        }

        /// <summary>
        /// Called when the pointer leaves the menu; ending the preview is left to
        /// LeaveBlendModePreview.
        /// </summary>
        private void BlendMouseLeaveExecute()
        {
            _model.LeaveBlendModePreview();
        }

        /// <summary>
        /// Unchecks the old selection before replacing it, so that at most one item stays checked.
        /// If no entry matches BlendMode, the selection becomes null and no item is checked.
        /// </summary>
        private void UpdateSelectionBlendMode()
        {
            if (BlendModeSelectedMenuItem != null)
            {
                BlendModeSelectedMenuItem.IsChecked = false;
            }
            // Entries with null ItemData are skipped before the unboxing cast; the first entry
            // whose mode equals the model's mode wins.
            BlendModeSelectedMenuItem = _blendModeMenuItems.FirstOrDefault(x => x.ItemData != null && (MiplBlendMode)x.ItemData == BlendMode);

            if (BlendModeSelectedMenuItem != null)
            {
                BlendModeSelectedMenuItem.IsChecked = true;
            }
        }

        /// <summary>
        /// Builds 14 selectable modes in 5 groups divided by 4 separators (18 entries in all). Each
        /// caption is the enum name passed through Translate, and every item gets the shared set
        /// and preview commands.
        /// </summary>
        private void GetBlendModeMenuItems()
        {
            _blendModeMenuItems = new List<ICommonMenuItem>()
            {
                new SelectableMenuItem(
                    MiplBlendMode.Normal,
                    MiplBlendMode.Normal.ToString().Translate(),
                    SetBlendModeCommand,
                    PreviewBlendCommand),
                new SelectableMenuItem(
                    MiplBlendMode.Darken,
                    MiplBlendMode.Darken.ToString().Translate(),
                    SetBlendModeCommand,
                    PreviewBlendCommand),
                new SelectableMenuItem(
                    MiplBlendMode.Multiply,
                    MiplBlendMode.Multiply.ToString().Translate(),
                    SetBlendModeCommand,
                    PreviewBlendCommand),
                new SelectableMenuItem(
                    MiplBlendMode.ColorBurn,
                    MiplBlendMode.ColorBurn.ToString().Translate(),
                    SetBlendModeCommand,
                    PreviewBlendCommand),
                new MenuSeparator(),
                new SelectableMenuItem(
                    MiplBlendMode.Lighten,
                    MiplBlendMode.Lighten.ToString().Translate(),
                    SetBlendModeCommand,
                    PreviewBlendCommand),
                new SelectableMenuItem(
                    MiplBlendMode.Screen,
                    MiplBlendMode.Screen.ToString().Translate(),
                    SetBlendModeCommand,
                    PreviewBlendCommand),
                new MenuSeparator(),
                new SelectableMenuItem(
                    MiplBlendMode.Overlay,
                    MiplBlendMode.Overlay.ToString().Translate(),
                    SetBlendModeCommand,
                    PreviewBlendCommand),
                new SelectableMenuItem(
                    MiplBlendMode.SoftLight,
                    MiplBlendMode.SoftLight.ToString().Translate(),
                    SetBlendModeCommand,
                    PreviewBlendCommand),
                new SelectableMenuItem(
                    MiplBlendMode.HardLight,
                    MiplBlendMode.HardLight.ToString().Translate(),
                    SetBlendModeCommand,
                    PreviewBlendCommand),
                new MenuSeparator(),
                new SelectableMenuItem(
                    MiplBlendMode.Difference,
                    MiplBlendMode.Difference.ToString().Translate(),
                    SetBlendModeCommand,
                    PreviewBlendCommand),
                new SelectableMenuItem(
                    MiplBlendMode.Subtract,
                    MiplBlendMode.Subtract.ToString().Translate(),
                    SetBlendModeCommand,
                    PreviewBlendCommand),
                new MenuSeparator(),
                new SelectableMenuItem(
                    MiplBlendMode.Hue,
                    MiplBlendMode.Hue.ToString().Translate(),
                    SetBlendModeCommand,
                    PreviewBlendCommand),
                new SelectableMenuItem(
                    MiplBlendMode.Color,
                    MiplBlendMode.Color.ToString().Translate(),
                    SetBlendModeCommand,
                    PreviewBlendCommand),
                new SelectableMenuItem(
                    MiplBlendMode.Luminosity,
                    MiplBlendMode.Luminosity.ToString().Translate(),
                    SetBlendModeCommand,
                    PreviewBlendCommand)
            };

            // Copies the entries into a new ObservableCollection and assigns it through the
            // property setter, so bound views are notified.
            BlendModeList = new ObservableCollection<ICommonMenuItem>(_blendModeMenuItems);
        }

        #endregion
    }
}
