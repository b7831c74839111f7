/*
 * Acts as the per-document bridge between the filter and layer services and the filter panels.
 * Calls from the panels are passed on to the current document's `FiltersService` or
 * `LayersService`; layer-scoped calls first read the current layer's ID. Aggregator events are
 * subscribed on the UI thread and re-raised as plain .NET events for the panels. When a new
 * document is created, the service references are swapped and a `FiltersGroupChanged` is raised
 * for that document's current layer.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media.Imaging;
using Common.Core.DataModels;
using Common.Core.DataModels.Filters;
using Common.Core.DataModels.Parameters;
using Common.Core.Events.DocumentEvents;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Core.Services;
using Common.Infrastructure.Events.FiltersCommandEvents;
using Common.Infrastructure.Logics;
using Luminar.Filters.ViewModels;
using MiplWrapper;
using Prism.Events;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Events.Navigation;
using Common.Infrastructure.Events.PanelsVisibility;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Interfaces.History;

namespace Luminar.Filters.Models
{
    public class FiltersGroupModel
    {
        #region Fields

        /// <summary>
        /// Taken from the shared `EventContainer` instance rather than injected, so every group
        /// model shares one aggregator.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Replaced by `OnNewDocumentCreated`; the two service fields below are always reassigned
        /// together with it.
        /// </summary>
        private IImageDocument _document;
        private FiltersService _filterService;
        private ILayersService _layerService;

        #endregion //Fields

        #region Events

        /// <summary>
        /// Panel-facing events, each re-raised from the matching aggregator event on the UI thread.
        /// </summary>
        public event Action CreateNewPreset;
        public event Action CollapseAll;
        public event Action ExpandAll;
        public event Action ResetAll;
        public event Action<uint, IFiltersGroupDTO, IFilterDTO> FiltersGroupChanged;
        public event Action<IFilterDTO> FilterUpdated;
        public event Action<IFilterDTO> CurrentFilterChanged;
        public event Action<uint, uint, IEffectDTO> EffectUpdated;
        public event Action<uint, BitmapSource> FilterMaskChanged;
        public event Action<bool> FiltersPanelVisibilityChanged;
        public event Action<double> FiltersAmountChanged;

        #endregion //Events

        #region Constructor

        /// <summary>
        /// With a null document the service fields stay null, so the service calls below do nothing
        /// until a new document arrives.
        /// </summary>
        public FiltersGroupModel(IImageDocument imageDocument)
        {
            _document = imageDocument;
            _filterService = _document?.FiltersService;
            _layerService = _document?.LayersService;
            _eventAggregator = EventContainer.EventInstance.EventAggregator;
            // Subscriptions are made last, after the fields are set, because handlers read them.
            Init();
        }

        #endregion //Constructor
        #region Methods

        /// <summary>
        /// Committing counterpart of `PreviewSetEffectParameter`; `saveToHistory` lets callers skip
        /// the history entry.
        /// </summary>
        internal void SetEffectParameter(string filterName, string filterNameOriginal, IEffectDTO effect, double newValue, bool saveToHistory = true)
        {
            _filterService?.SetEffectParameter(_document, filterName, filterNameOriginal, effect, newValue, saveToHistory);
        }

        /// <summary>
        /// Preview only; the value is committed later through `SetEffectParameter`.
        /// </summary>
        internal void PreviewSetEffectParameter(IEffectDTO effect, double nextValue, OverlayPixelsTypeEnum pixelsType = default)
        {
            _filterService?.PreviewSetEffectParameter(_document, effect, nextValue, pixelsType);
        }

        /// <summary>
        /// Needs a current layer; its ID scopes the preview to that layer's filter.
        /// </summary>
        internal void PreviewUpdateOpacity(uint filterID, double newOpacity)
        {
            var layerID = GetCurrentLayer().ID;
            _filterService?.PreviewUpdateOpacity(_document, layerID, filterID, newOpacity);
        }

        internal void PreviewUpdateFiltersAmount(double newAmount)
        {
            var layerID = GetCurrentLayer().ID;
            _filterService?.PreviewUpdateFiltersAmount(_document, layerID, newAmount);
        }

        /// <summary>
        /// Published on the shared aggregator for whichever module handles dodge-and-burn layers.
        /// </summary>
        internal void RaiseDodgeBurnLayerFilterChanged(ILayer layer, IFilterDTO filter)
        {
            var parameters = new DodgeBurnLayerFilterChangedParameters(layer, filter);
            _eventAggregator.GetEvent<DodgeBurnLayerFilterChanged>().Publish(parameters);
        }

        internal void RaiseSunLightRaysFilterChanged(ILayer layer, IFilterDTO filter)
        {
            var parameters = new FilterChangedParameters(layer, filter);
            _eventAggregator.GetEvent<SunLightRaysFilterChanged>().Publish(parameters);
        }

        internal void RaisePickerFilterChanged(IFilterDTO filter)
        {
            _eventAggregator.GetEvent<PickerFilterChanged>().Publish(filter);
        }

        /// <summary>
        /// Returns null when there is no document; the layer-scoped methods below dereference the
        /// result, so they need a current layer.
        /// </summary>
        internal ILayer GetCurrentLayer()
        {
            return _document?.CurrentLayer;
        }

        /// <summary>
        /// Asks the layer service for the lens-correction filter of the current layer, passing the
        /// document's cancellation token.
        /// </summary>
        [SuppressMessage("ReSharper", "CompareOfFloatsByEqualityOperator")]
        internal IFilterDTO GetLensCorrectionFilter()
        {
            return _layerService?.GetLensCorrectionFilter(_document, GetCurrentLayer().ID, _document.CancellationToken);
        }

        internal void SetAllFilterEnableForExtraFilter()
        {
            _layerService?.SetAllFilterEnableForExtraFilter(_document, GetCurrentLayer().ID);
        }

        internal void SetAllFilterDisableForExtraFilter()
        {
            _layerService?.SetAllFilterDisableForExtraFilter(_document, GetCurrentLayer().ID);
        }

        /// <summary>
        /// Like `GetLensCorrectionFilter` but lets the layer service create the filter when none
        /// exists.
        /// </summary>
        internal IFilterDTO GetOrCreateLensCorrectionFilter()
        {
            return _layerService?.GetOrCreateLensCorrectionFilter(_document, GetCurrentLayer().ID, _document.CancellationToken);
        }

        /// <summary>
        /// Reports false when no layer service is set.
        /// </summary>
        internal bool IsCanContainLensCorrectionFilter()
        {
            return _layerService?.IsCanContainLensCorrectionFilter(_document, GetCurrentLayer().ID) ?? false;
        }

        /// <summary>
        /// Committing counterpart of `PreviewUpdateOpacity` for the same layer and filter pair.
        /// </summary>
        internal void UpdateOpacity(uint filterID, double newOpacity)
        {
            var layerID = GetCurrentLayer().ID;
            _filterService?.SetFilterOpacity(_document, layerID, filterID, newOpacity);
        }

        /// <summary>
        /// Committing counterpart of `PreviewUpdateFiltersAmount`.
        /// </summary>
        internal void UpdateFiltersAmount(double newAmount)
        {
            var layerID = GetCurrentLayer().ID;
            _filterService?.SetFiltersAmount(_document, layerID, newAmount);
        }

        /// <summary>
        /// Reads the amount straight from the layer rather than through a service.
        /// </summary>
        internal double GetFiltersAmount()
        {
            return GetCurrentLayer().FiltersAmount;
        }

        /// <summary>
        /// The filter name is passed along with the ID to the filter service.
        /// </summary>
        internal void UpdateEnabled(uint filterID, string filterName, bool isEnable)
        {
            var layerID = GetCurrentLayer().ID;
            _filterService?.SetFilterEnabled(_document, layerID, filterID, filterName, isEnable);
        }

        internal void IsFilterWrappedChange(uint filterID, bool isFilterWrapped)
        {
            var layerID = GetCurrentLayer().ID;
            _filterService?.SetFilterWrapped(_document, layerID, filterID, isFilterWrapped);
        }

        internal void SetOptionalDataEffect(IHistoryNameBuilder filterNameBuilder, FilterType filterType, IEffectDTO effect, bool saveToHistory = true)
        {
            _filterService?.SetOptionalDataEffect(_document, filterNameBuilder, filterType, effect, saveToHistory);
        }

        internal void PreviewSetOptionalData(IEffectDTO effect, object newOptionalData)
        {
            _filterService?.PreviewSetOptionalData(_document, effect, newOptionalData);
        }

        /// <summary>
        /// Not tied to the document or layer; only the mode is passed to the filter service.
        /// </summary>
        internal void IsEnable(bool mode)
        {
            _filterService?.ChangedEnabledFilter(mode);
        }

        /// <summary>
        /// The filter model is converted to its DTO before going to the service.
        /// </summary>
        internal void ResetFilter(FilterModel filter, bool saveToHistory)
        {
            _filterService?.ResetFilter(_document, filter.GetDTO(), saveToHistory);
        }

        internal  void SetBlendMode(FilterModel filter, MiplBlendMode blendMode)
        {
            var layerID = GetCurrentLayer().ID;
            _filterService?.SetBlendMode(_document, layerID, filter.GetDTO(), blendMode);
        }

        /// <summary>
        /// Uses the document's cancellation token; any cancellation is not caught here.
        /// </summary>
        internal void DeleteFilter(FilterModel filter)
        {
            _filterService?.DeleteFilter(_document, filter.GetDTO(), _document.CancellationToken);
        }

        internal void SetSelectedFilter(FilterModel filter)
        {
            _filterService?.SelectedFilter(_document, filter.GetDTO());
        }

        /// <summary>
        /// Resets by layer name rather than layer ID.
        /// </summary>
        internal void ResetAllFilters(string layerName)
        {
            _filterService?.ResetAllFilters(_document, layerName);
        }

        /// <summary>
        /// Published on the aggregator, which this class also subscribes to, so it returns through
        /// `OnFiltersPanelVisibilityChanged` to this object's own listeners.
        /// </summary>
        internal void AddFilters(bool isAdd)
        {
		    _eventAggregator.GetEvent<Common.Infrastructure.Events.PanelsVisibility.FiltersPanelVisibilityChanged>().Publish(isAdd);
        }

        #region Event processing 

        /// <summary>
        /// All handlers are marshalled to the UI thread, so the re-raised events reach panels
        /// there. Each subscription lasts as long as the aggregator holds it.
        /// </summary>
        private void Init()
        {
            _eventAggregator.GetEvent<NewDocumentCreated>().Subscribe(OnNewDocumentCreated, ThreadOption.UIThread);
            _eventAggregator.GetEvent<FiltersAmountChanged>().Subscribe(OnFiltersAmountChanged, ThreadOption.UIThread);
            _eventAggregator.GetEvent<FilterUpdated>().Subscribe(OnFilterUpdated, ThreadOption.UIThread);
            _eventAggregator.GetEvent<FilterMaskChanged>().Subscribe(OnFilterMaskChanged, ThreadOption.UIThread);
            _eventAggregator.GetEvent<EffectUpdated>().Subscribe(OnEffectUpdated, ThreadOption.UIThread);
            _eventAggregator.GetEvent<FiltersGroupChanged>().Subscribe(OnFiltersGroupChanged, ThreadOption.UIThread);
            _eventAggregator.GetEvent<FilterChanged>().Subscribe(OnFilterChanged, ThreadOption.UIThread);
            _eventAggregator.GetEvent<CurrentFilterChanged>().Subscribe(OnCurrentFilterChanged, ThreadOption.UIThread);
            _eventAggregator.GetEvent<CreateNewPreset>().Subscribe(OnCreateNewPreset, ThreadOption.UIThread);
            _eventAggregator.GetEvent<CollapseAll>().Subscribe(OnCollapseAll, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ExpandAll>().Subscribe(OnExpandAll, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ResetAll>().Subscribe(OnResetAll, ThreadOption.UIThread);
            _eventAggregator.GetEvent<DeleteAll>().Subscribe(OnDeleteAll, ThreadOption.UIThread);
            _eventAggregator.GetEvent<Common.Infrastructure.Events.PanelsVisibility.FiltersPanelVisibilityChanged>().Subscribe(OnFiltersPanelVisibilityChanged, ThreadOption.UIThread);
            _eventAggregator.GetEvent<NavigationToModuleEvent>().Subscribe(OnNavigationToModuleChanged, ThreadOption.UIThread);
        }

        /// <summary>
        /// After leaving one of the listed views, the filters panel is hidden by publishing false;
        /// other navigation targets leave it unchanged.
        /// </summary>
        private void OnNavigationToModuleChanged(NavigationToViewEnum mode)
        {
            switch (mode)
            {
                case NavigationToViewEnum.AfterRotate:
                case NavigationToViewEnum.AfterTransform:
                case NavigationToViewEnum.AfterTransformCaption:
                case NavigationToViewEnum.AfterBorder:
                case NavigationToViewEnum.AfterCaption:
                case NavigationToViewEnum.AfterFilters:
                case NavigationToViewEnum.AfterOpenPreferences:
                    _eventAggregator.GetEvent<Common.Infrastructure.Events.PanelsVisibility.FiltersPanelVisibilityChanged>().Publish(false);
                    break;
            }
        }

        private void OnFiltersPanelVisibilityChanged(bool isVisible)
        {
            FiltersPanelVisibilityChanged?.Invoke(isVisible);
        }

        /// <summary>
        /// The services are swapped before `InitFilterGroup`, so handlers of the raised event
        /// already act on the new document.
        /// </summary>
        private void OnNewDocumentCreated(IImageDocument document)
        {
            _filterService = document.FiltersService;
            _layerService = document.LayersService;
            _document = document;
            InitFilterGroup(document);
        }

        private void OnCollapseAll()
        {
            RaiseCollapseAll();
        }

        private void OnExpandAll()
        {
            RaiseExpandAll();
        }

        private void OnResetAll()
        {
            RaiseResetAll();
        }

        /// <summary>
        /// A cancelled delete through the document's token ends quietly, and the filters are left
        /// as the service left them.
        /// </summary>
        private void OnDeleteAll()
        {
            try
            {
                var layer = GetCurrentLayer();
                _filterService?.DeleteAllFilters(_document, layer, _document.CancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void OnCreateNewPreset()
        {
            RaiseCreateNewPreset();
        }

        /// <summary>
        /// Raises nothing unless the document has a layers manager and a current layer.
        /// </summary>
        private void InitFilterGroup(IImageDocument document)
        {
            if (document != null && document.LayersManager != null && document.CurrentLayer != null)
            {
                RaiseFiltersGroupChanged(document.CurrentLayer.ID, document.CurrentLayer.FiltersGroup);
            }
        }

        /// <summary>
        /// Compares layer references, so amount changes on any layer other than the current one are
        /// ignored.
        /// </summary>
        private void OnFiltersAmountChanged(FiltersAmountChangedParameters parameters)
        {
            if (GetCurrentLayer() != parameters.Layer)
                return;

            RaiseFiltersAmountChanged(parameters.Amount);
        }

        /// <summary>
        /// Passes the layer ID from the parameters in the first argument slot.
        /// </summary>
        private void OnFilterMaskChanged(MaskChangedParameters parameters)
        {
            RaiseFilterMaskChanged(parameters.IdLayer, parameters.Image);
        }

        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
        private void OnFiltersGroupChanged(FiltersGroupChangedParameters parameters)
        {
            // Ignores group changes until a document has supplied both services.
            if (_filterService == null || _layerService == null)
                return;

            RaiseFiltersGroupChanged(parameters.LayerID, parameters.FiltersGroup, parameters.ScrollToFilter);
        }

        private void OnFilterUpdated(FilterUpdatedParameters parameters)
        {
            RaiseFilterUpdated(parameters.Filter);
        }

        /// <summary>
        /// A filter change and a filter update are both forwarded as `FilterUpdated`.
        /// </summary>
        private void OnFilterChanged(FilterChangedParameters parameters)
        {
            RaiseFilterUpdated(parameters.Filter);
        }

        private void OnEffectUpdated(EffectUpdatedParameters parameters)
        {
            RaiseEffectUpdated(parameters.LayerID, parameters.FilterID, parameters.Effect);
        }

        private void OnCurrentFilterChanged(IFilterDTO filterDTO)
        {
            RaiseCurrentFilterChanged(filterDTO);
        }

        #endregion //Event processing

        #region Raising Events

        private void RaiseCurrentFilterChanged(IFilterDTO filter)
        {
            CurrentFilterChanged?.Invoke(filter);
        }

        /// <summary>
        /// With no `scrollToFilter`, listeners receive null, as when a new document is created.
        /// </summary>
        private void RaiseFiltersGroupChanged(uint idLayer, IFiltersGroupDTO filtersGroup, IFilterDTO scrollToFilter = null)
        {
            FiltersGroupChanged?.Invoke(idLayer, filtersGroup, scrollToFilter);
        }

        private void RaiseFilterUpdated(IFilterDTO filter)
        {
            FilterUpdated?.Invoke(filter);
        }

        private void RaiseEffectUpdated(uint idLayer, uint idFilter, IEffectDTO effect)
        {
            EffectUpdated?.Invoke(idLayer, idFilter, effect);
        }

        private void RaiseFiltersAmountChanged(double amount)
        {
            FiltersAmountChanged?.Invoke(amount);
        }

        private void RaiseFilterMaskChanged(uint idFilter, BitmapSource image)
        {
            FilterMaskChanged?.Invoke(idFilter, image);
        }

        private void RaiseCreateNewPreset()
        {
            CreateNewPreset?.Invoke();
        }

        private void RaiseCollapseAll()
        {
            CollapseAll?.Invoke();
        }

        private void RaiseExpandAll()
        {
            ExpandAll?.Invoke();
        }

        private void RaiseResetAll()
        {
            ResetAll?.Invoke();
        }

        #endregion //Raising Events

        #endregion //Methods
    }
}
