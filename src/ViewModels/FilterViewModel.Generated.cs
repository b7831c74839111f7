/*
 * Presents one filter in the adjustment panel and connects its FilterModel to the UI. Model events
 * (applicability, reset, update, item init) and composer-storage events (layer or composer change)
 * are relayed as property notifications. Masking has a set of rules: the mask button, navigation
 * to the current mask module and the brush-settings panels all follow the model's MaskMode, and
 * the "Basic" filter keeps masking on. On expand, the DTO state Guid is saved; on collapse it is
 * compared with the current state to pick which analytics event to send. Dispose removes every
 * handler that the constructor adds.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Common.Brush.ViewModels;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces.Instruments;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.EventArgs;
using Common.Infrastructure.ImageProcessing;
using Common.Infrastructure.ImageProcessing.Composer;
using Common.Infrastructure.ImageProcessing.Layers;
using Common.Infrastructure.Common.Extensions;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Interfaces.Managers;
using Common.Infrastructure.Logics;
using Common.Infrastructure.Logics.Special;
using Common.RadialGradient.ViewModels;
using Common.UI.ViewModels.BrushSettings;
using Luminar.Filters.Interfaces;
using Luminar.Filters.Models;
using Prism.Commands;
using Common.Infrastructure.ApplicationEnvironment;
using Unity;

namespace Luminar.Filters.ViewModels
{
    public class FilterViewModel : BaseFilterViewModel
    {
        #region Fields
        private readonly FilterModel _filterModel;

        /// <summary>
        /// True only when the composer's current layer is the base layer; ChangeMaskVisibility
        /// refreshes it, and IsMaskingVisible depends on it.
        /// </summary>
        private bool _isBaseLayer;

        private readonly BaseBrushSettingsViewModel _linearSettingsViewModel;
        private readonly BaseBrushSettingsViewModel _horizonSettingsViewModel;
        private readonly IImageComposerStorage _composerStorage;

        private bool _isBrushSettingsVisible;
        private bool _isRadialSettingsVisible;
        private bool _isMaskButtonChecked;
        private bool _isQuickCompare;

        private DelegateCommand<bool?> _maskButtonCheckedCommand;
        private DelegateCommand _editMaskPopupItemChangedCommandPostAction;
        /// <summary>
        /// DTO State snapshot taken in ExpandFinished and compared in FinishCollapseAsync to detect
        /// edits made while the filter was open.
        /// </summary>
        private Guid _stateOnExpand;
        private ObservableCollection<IFilterItem> _items;

        private bool _isMaskExists;
        #endregion

        #region Properties
        protected INavigationManager NavigationManager { get; }

        public override bool IsMaskButtonChecked
        {
            get => _isMaskButtonChecked;
            set => SetProperty(ref _isMaskButtonChecked, value);
        }

        public override bool IsQuickCompare
        {
            get => _isQuickCompare;
            set => SetProperty(ref _isQuickCompare, value);
        }

        /// <summary>
        /// Built from the model's filter items on first read, then cached; OnCheckInitItems relies
        /// on this read to force the build.
        /// </summary>
        public override ObservableCollection<IFilterItem> Items => _items ?? (_items = CreateItems());

        /// <summary>
        /// Both must hold: for example, with masking enabled but a non-base layer selected, this is
        /// false.
        /// </summary>
        public override bool IsMaskingVisible => _filterModel.IsMaskingEnabled && _isBaseLayer;
        public override bool IsMenuVisible => _filterModel.IsMenuVisible;

        public bool IsLensIconVisible => _filterModel.FilterType == FilterType.DigitalLens;
        /// <summary>
        /// Only the filter whose NameOriginal is "Basic" qualifies; for it, HideMasking leaves the
        /// mask button checked and ExpandFinished may turn masking on.
        /// </summary>
        public override bool IsMaskingAlwaysEnabled => _filterModel.NameOriginal == "Basic";

        /// <summary>
        /// True only when the model reports no filter change and the filter is not raw.
        /// </summary>
        public override bool IsRemoveEditVisible => !_filterModel.IsFilterChanged() && !_filterModel.IsFilterRaw;

        public override NavigationToViewEnum MaskMode => _filterModel.MaskMode;

        public override DelegateCommand<bool?> MaskButtonCheckedCommand =>
            _maskButtonCheckedCommand ?? (_maskButtonCheckedCommand = new DelegateCommand<bool?>(MaskButtonCheckedCommandExecute));

        public override DelegateCommand EditMaskPopupItemChangedCommandPostAction =>
            _editMaskPopupItemChangedCommandPostAction ?? (_editMaskPopupItemChangedCommandPostAction = new DelegateCommand(EditMaskPopupItemChangedPostActionExecute));

        public override bool IsBrushSettingsVisible
        {
            get => _isBrushSettingsVisible;
            set => SetProperty(ref _isBrushSettingsVisible, value);
        }

        public override bool IsRadialSettingsVisible
        {
            get => _isRadialSettingsVisible;
            set => SetProperty(ref _isRadialSettingsVisible, value);
        }

        public override PaintBrushSettingsViewModel PaintSettingsViewModel { get; }

        public override RadialSettingsViewModel RadialSettingsViewModel { get; }

        public override bool IsMaskExists
        {
            get => _isMaskExists;
            set => SetProperty(ref _isMaskExists, value);
        }
        #endregion

        #region ctor
        /// <summary>
        /// All model and storage subscriptions made here are undone in Dispose.
        /// </summary>
        public FilterViewModel(FilterModel filterModel,
            PaintBrushSettingsViewModel settingsViewModel,
            RadialSettingsViewModel radialSettingsViewModel,
            INavigationManager navigationManager, IInstrumentCollapser collapser,
            BaseBrushSettingsViewModel linearSettingsViewModel,
            BaseBrushSettingsViewModel horizonSettingsViewModel,
            IImageComposerStorage composerStorage) :
            base(collapser, filterModel)
        {
            // The model is checked with OrThrowIfNull before anything subscribes to its events.
            _filterModel = filterModel.OrThrowIfNull(nameof(filterModel));
            NavigationManager = navigationManager;
            // Brush settings start shown and radial settings hidden, until
            // UpdateIsBrushSettingsVisible sets them from a mask mode.
            _isBrushSettingsVisible = true;
            _isRadialSettingsVisible = false;
            _filterModel.FilterApplicableChanged += FilterApplicableChanged;
            _filterModel.FilterReset += OnFilterReset;
            _filterModel.FilterUpdated += OnFilterUpdated;
            _filterModel.CheckInitItems += OnCheckInitItems;

            RaisePropertyChanged(nameof(IsLensIconVisible));

            PaintSettingsViewModel = settingsViewModel;
            RadialSettingsViewModel = radialSettingsViewModel;
            _linearSettingsViewModel = linearSettingsViewModel;
            _horizonSettingsViewModel = horizonSettingsViewModel;
            _composerStorage = composerStorage;
            // Layer and composer changes can change whether the current layer is the base layer,
            // so both trigger ChangeMaskVisibility.
            _composerStorage.CurrentLayerChanged += OnCurrentLayerChanged;
            _composerStorage.ComposerChanged += OnComposerChanged;
            // Sets _isBaseLayer for the start state; _composerStorage must already be assigned.
            ChangeMaskVisibility();
        }
        #endregion

        #region Functions
        public override FilterModel GetModel() => _filterModel;
        #endregion

        #region Event Handlers
        /// <summary>
        /// Writes the new flag to the model, notifies both dependent properties, and then
        /// re-queries IsUseCommand so its enabled state follows.
        /// </summary>
        private void FilterApplicableChanged(bool isAccessible)
        {
            SetFilterApplicable(isAccessible);
            IsUseCommand.RaiseCanExecuteChanged();
        }

        private void SetFilterApplicable(bool isApplicable)
        {
            GetModel().IsFilterApplicable = isApplicable;
            RaisePropertyChanged(nameof(IsFilterApplicable));
            RaisePropertyChanged(nameof(IsAccessible));
        }

        private void OnFilterReset()
        {
            HideMasking();
        }

        private void OnFilterUpdated()
        {
            RaisePropertyChanged(nameof(IsFilterChanged));
            RaisePropertyChanged(nameof(IsRemoveEditVisible));
        }

        /// <summary>
        /// Reading Items forces CreateItems to run if the collection has not been built yet; the
        /// count itself is not used.
        /// </summary>
        private void OnCheckInitItems()
        {
            var count = Items.Count;
        }

        #endregion

        #region Expand and Colapse events
        protected override void StartExpand()
        {
            _filterModel.StartExpand();
        }

        /// <summary>
        /// Unchecks the mask button before the model starts collapsing, except for the
        /// always-masked filter.
        /// </summary>
        protected override void StartCollapse()
        {
            HideMasking();
            _filterModel.StartCollapse();
        }

        /// <summary>
        /// Order: sync brush settings, save the state Guid, reset the mask button, then, for the
        /// "Basic" filter, turn masking back on when the ADJUST module is current or brush mode is
        /// active.
        /// </summary>
        protected override void ExpandFinished()
        {
            SetCurrentBrushSettings();
            _stateOnExpand = GetCurrentState();

            HideMasking();

            if (IsMaskingAlwaysEnabled &&
                (NavigationManager.IsCurrentModule(NavigationToViewEnum.ADJUST) ||
                 NavigationManager.IsBrushMode()))
            {
                EnableMasking();
            }

            SendAnalyticsEvent(AnalyticsEventsEnum.ExpandInstrument);
        }

        /// <summary>
        /// If the state changed since expand and the filter is changed, a quick-preset event
        /// carries the provider's data, but only when CanSendRequest allows it. Otherwise, a
        /// collapse event is sent unless the edits were removed. It then leaves extended tools mode
        /// by going back to ADJUST.
        /// </summary>
        protected override async Task FinishCollapseAsync()
        {
            if (_stateOnExpand != GetCurrentState() && IsFilterChanged)
            {
                FilterValuesProvider valuesProvider = IOContainer.Instance.Resolve<FilterValuesProvider>();
                if (valuesProvider.CanSendRequest())
                {
                    SendAnalyticsEvent(AnalyticsEventsEnum.InstrumentQuickPreset, valuesProvider.GetData());
                }
            }
            else if (!GetModel().EditRemoved)
            {
                SendAnalyticsEvent(AnalyticsEventsEnum.CollapseInstrument);
            }

            SetCurrentBrushSettings();
            if (NavigationManager.IsInExtendedToolsMode())
            {
                await NavigationManager.NavigateToModuleAsync(NavigationToViewEnum.ADJUST)
                                          .FreeContext();
            }
        }

        protected override void OnAdjustmentReset()
        {
            NavigationManager.ExitBrushModeAsync();
            HideMasking();
        }

        /// <summary>
        /// After the base update, IsMaskExists is re-read from the DTO; a disabled filter also
        /// drops masking and leaves brush mode.
        /// </summary>
        public override void UpdateFilter()
        {
            base.UpdateFilter();
            IsMaskExists = GetModel().GetDTO().IsMaskExists;

            if (!IsFilterEnabled)
            {
                HideMasking();
                NavigationManager.ExitBrushModeAsync();
            }

            SetCurrentBrushSettings();
        }

        protected override void EditMaskPopupItemChangedExecute(object obj)
        {
            GetModel().PrepareModelForEditMask();
            SetCurrentBrushSettings();
        }

        /// <summary>
        /// Pushes the model's single IsMaskVisible flag to all four settings view models so that
        /// they show the same mask visibility.
        /// </summary>
        private void SetCurrentBrushSettings()
        {
            var visibility = GetModel().BrushSettings.IsMaskVisible;
            _linearSettingsViewModel.SetSettings(visibility);
            _horizonSettingsViewModel.SetSettings(visibility);
            RadialSettingsViewModel.SetSettings(visibility);
            PaintSettingsViewModel.SetSettings(visibility);
        }
        
        private Guid GetCurrentState()
        {
            return _filterModel.GetDTO().State;
        }

        /// <summary>
        /// Acts only when the manager's actual mode differs from the DTO's. It then stores the new
        /// mode, refreshes MaskMode and the settings panels, and sends the filter name and mode as
        /// a tuple.
        /// </summary>
        private void EditMaskPopupItemChangedPostActionExecute()
        {
            IFilterDTO modelDTO = GetModel().GetDTO();
            NavigationToViewEnum newMode = MaskModesManager.Instance.GetActualMode();
            if (modelDTO.MaskMode != newMode)
            {
                modelDTO.MaskMode = newMode;
                RaisePropertyChanged(nameof(MaskMode));
                UpdateIsBrushSettingsVisible(MaskMode);
                SendAnalyticsEvent(AnalyticsEventsEnum.SwitchaskMode, (NameOriginal, newMode.ToString()));
            }
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Sends NameOriginal as the event data; the overload below passes any caller-supplied data
        /// instead.
        /// </summary>
        private void SendAnalyticsEvent(AnalyticsEventsEnum analyticsEvent)
        {
            _filterModel.SendAnalyticsEvent(analyticsEvent, NameOriginal);
        }

        private void SendAnalyticsEvent(AnalyticsEventsEnum analyticsEvent, object additionalData)
        {
            _filterModel.SendAnalyticsEvent(analyticsEvent, additionalData);
        }

        /// <summary>
        /// Only true turns masking on; false and null both take the else branch, leave brush mode
        /// and send DisableMasking.
        /// </summary>
        private void MaskButtonCheckedCommandExecute(bool? isMaskButtonChecked)
        {
            if (isMaskButtonChecked == true)
            {
                EnableMasking();
                UpdateFilter();
                SendAnalyticsEvent(AnalyticsEventsEnum.EnableMasking);
            }
            else
            {
                NavigationManager.ExitBrushModeAsync();
                SendAnalyticsEvent(AnalyticsEventsEnum.DisableMasking);
            }
        }

        /// <summary>
        /// Null, or true while already on, just sets the flag to false and returns without calling
        /// QuickCompareOff. For example, on with true → off, no model call; off with true →
        /// QuickCompareOn; on with false → QuickCompareOff.
        /// </summary>
        protected override void QuickCompareCommandExecute(bool? isQuickCompare)
        {
            if (isQuickCompare == null || (IsQuickCompare && IsQuickCompare == isQuickCompare))
            {
                IsQuickCompare = false;
                return;
            }

            IsQuickCompare = isQuickCompare == true;
            var filterModel = GetModel();
            if (IsQuickCompare == true)
            {
                filterModel.QuickCompareOn();
            }
            else
            {
                filterModel.QuickCompareOff();
            }
        }

        protected override void RemoveEditCommandExecute()
        {
            var model = GetModel();
            model.RemoveEdit();
            SendAnalyticsEvent(AnalyticsEventsEnum.RemoveEdits, model.NameOriginal);
        }

        /// <summary>
        /// Prepares the model, starts navigation to the module for the current MaskMode without
        /// awaiting it, and then shows the matching settings panel.
        /// </summary>
        protected virtual void EnableMasking()
        {
            GetModel().PrepareModelForEditMask();
            NavigationToViewEnum maskMode = MaskMode;
            NavigationManager.NavigateToModuleAsync(maskMode);
            UpdateIsBrushSettingsVisible(maskMode);
        }

        /// <summary>
        /// Only the checked state changes here; for the "Basic" filter the button stays as it is.
        /// </summary>
        private void HideMasking()
        {
            if (IsMaskingAlwaysEnabled == false)
            {
                IsMaskButtonChecked = false;
            }
        }
        #endregion

        /// <summary>
        /// BRUSH shows the brush panel and RADIALGRADIENT shows the radial panel; any other mode
        /// hides both.
        /// </summary>
        private void UpdateIsBrushSettingsVisible(NavigationToViewEnum maskMode)
        {
            IsBrushSettingsVisible = maskMode == NavigationToViewEnum.BRUSH;
            IsRadialSettingsVisible = maskMode == NavigationToViewEnum.RADIALGRADIENT;
        }

        protected ObservableCollection<IFilterItem> CreateItems()
        {
            return _filterModel.GetFilterItems().ToObservableCollection();
        }

        #region Layout mask helpers 
        private void OnComposerChanged(IImageComposer composer)
        {
            ChangeMaskVisibility();
        }

        private void OnCurrentLayerChanged(CurrentLayerChangedEventArgs e)
        {
            ChangeMaskVisibility();
        }

        private void ChangeMaskVisibility()
        {
            // A missing storage, composer or layer makes the chain yield null, so _isBaseLayer
            // becomes false and masking is hidden.
            ILayerModel currentLayer = _composerStorage?.CurrentImageComposer?.CurrentLayer;
            _isBaseLayer = currentLayer?.IsBaseLayer == true;
            RaisePropertyChanged(nameof(IsMaskingVisible));
        }

        #endregion

        /// <summary>
        /// Removes every handler added in the constructor so that model and storage events stop
        /// calling this instance.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _composerStorage.CurrentLayerChanged -= OnCurrentLayerChanged;
            _composerStorage.ComposerChanged -= OnComposerChanged;
            _filterModel.FilterApplicableChanged -= FilterApplicableChanged;
            _filterModel.FilterReset -= OnFilterReset;
            _filterModel.FilterUpdated -= OnFilterUpdated;
            _filterModel.CheckInitItems -= OnCheckInitItems;
        }
    }
}
