/*
 * Wraps one filter DTO and builds an effect model for each effect in the filter and its
 * sub-filters. The models go into the Effects list and two lookup caches. Value, optional-data,
 * opacity, amount, blend and enable changes are forwarded to the parent FiltersGroupModel, and an
 * OperationCanceledException from the group is caught and dropped. SetDTO swaps in a new DTO,
 * refreshes the flags and the existing effect models, then raises FilterUpdated. Mask actions call
 * the document's masks service directly with the filter's ID. A filter whose ID is still 0 is
 * first added to the document before enabling or mask editing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.DataModels.Parameters;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Core.Storages;
using Common.Filters.Interfaces;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Interfaces.History;
using Common.Infrastructure.Logics;
using Common.Infrastructure.Logics.Loggers;
using Luminar.Filters.History;
using Luminar.Filters.Models.Effects;
using MiplWrapper;
using Prism.Events;

namespace Luminar.Filters.Models
{
    public abstract class FilterModel : IFilterModel
    {
        private readonly FiltersGroupModel _parentFiltersGroup;
        protected IFilterDTO _filterDTO;
        protected IImageDocument _document;
        private readonly IEffectsFactory _effectsFactory;
        protected readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Keyed by ParamName alone, so if two effects share a ParamName the later one in
        /// GetFullListEffects wins here, while Effects still holds both; _cachedEffectsMipl tells
        /// them apart by appending EffectName.
        /// </summary>
        private readonly Dictionary<string, IEffectModel> _cachedEffects;
        private readonly Dictionary<string, IEffectModel> _cachedEffectsMipl;

        public event Action FilterUpdated;
        public event Action FilterReset;
        public bool IsFilterEnabled { get; set; }
        public bool IsFilterApplicable { get; set; }
        internal bool IsLayerProperties { get; set; }
        internal bool IsWorkspaces { get; set; }
        internal bool IsHiddenFilter { get; private set; }
        internal bool IsFilterWrapped { get; set; }
        public MiplBlendMode BlendMode { get; internal set; }
        internal bool IsBlendModeChanged { get; set; }

        protected internal List<IEffectModel> Effects { get; }
        public FilterType FilterType => _filterDTO.FilterType;
        public virtual bool CanEnableFilter => true;

        /// <summary>
        /// Both caches are created before GetEffects runs, because GetEffects fills them as it
        /// builds the list; Init then reads the flags from the same DTO.
        /// </summary>
        protected FilterModel(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) {
            _document = document;
            _effectsFactory = effectsFactory;
            _parentFiltersGroup = filtersGroup;
            _filterDTO = filter;
            _eventAggregator = EventContainer.EventInstance.EventAggregator;
            _cachedEffects = new Dictionary<string, IEffectModel>();
            _cachedEffectsMipl = new Dictionary<string, IEffectModel>();
            Effects = GetEffects();
            Init();
        }

        /// <summary>
        /// Builds models in GetFullListEffects order, so Effects lines up with top-level effects
        /// followed by sub-filter effects.
        /// </summary>
        private List<IEffectModel> GetEffects() {
            return GetFullListEffects().Select(effect => {
                var newEffect = _effectsFactory.CreateEffect(effect, _document, this);
                _cachedEffects[effect.ParamName] = newEffect;
                _cachedEffectsMipl[effect.ParamName + effect.EffectName] = newEffect;
                return newEffect;
            }).ToList();
        }

        public virtual string Name => _filterDTO?.Name;

        protected bool GetFilterEnabled() {
            return _filterDTO.LayerEnabled == LayerEnabledEnum.Enabled;
        }

        protected virtual bool GetFilterApplicable() {
            return true;
        }

        /// <summary>
        /// saveToHistory is passed through to the group together with a history name builder for
        /// this filter and effect; a cancelled operation simply leaves no change and raises
        /// nothing.
        /// </summary>
        public void SetOptionalData(IEffectDTO effect, bool saveToHistory) {
            try {
                _parentFiltersGroup.SetOptionalDataEffect(GetHistoryNameBuilder(effect), _filterDTO.FilterType, effect, saveToHistory);
            }
            catch (OperationCanceledException) {
            }

        }
        protected virtual IHistoryNameBuilder GetHistoryNameBuilder(IEffectDTO effect) {
            return new HistoryNameBuilder(Name, FilterType, effect);
        }

        /// <summary>
        /// Preview calls go to the group without a try block and without history, so a cancellation
        /// here reaches the caller.
        /// </summary>
        public void PreviewSetOptionalData(IEffectDTO effect, object newOptionalData) {
            _parentFiltersGroup.PreviewSetOptionalData(effect, newOptionalData);
        }

        public void SetEffectParameter(IEffectDTO effect, double newValue, bool saveToHistory = true) {
            try {
                _parentFiltersGroup.SetEffectParameter(_filterDTO.Name, _filterDTO.NameOriginal, effect, newValue, saveToHistory);
            }
            catch (OperationCanceledException) {
            }
        }

        public void PreviewSetEffectParameter(IEffectDTO effect, double value, OverlayPixelsTypeEnum pixelsType = OverlayPixelsTypeEnum.None) {
            _parentFiltersGroup.PreviewSetEffectParameter(effect, value, pixelsType);
        }

        internal void PreviewUpdateOpacity(uint filterID, double newOpacity) {
            _parentFiltersGroup.PreviewUpdateOpacity(filterID, newOpacity);
        }

        internal void PreviewUpdateFiltersAmount(double newAmount) {
            _parentFiltersGroup.PreviewUpdateFiltersAmount(newAmount);
        }

        internal void UpdateFiltersAmount(double newAmount) {
            try {
                _parentFiltersGroup.UpdateFiltersAmount(newAmount);
            }
            catch (OperationCanceledException) {
            }
        }

        internal double GetFiltersAmount() {
            return _parentFiltersGroup.GetFiltersAmount();
        }

        internal void UpdateOpacity(uint filterID, double newOpacity) {
            _parentFiltersGroup.UpdateOpacity(filterID, newOpacity);
        }

        /// <summary>
        /// The filter is added to the document first so the group receives a real nonzero ID rather
        /// than 0.
        /// </summary>
        protected internal virtual void UpdateEnabled(bool isEnable) {
            try {
                AddToDocumentIfNeed();
                _parentFiltersGroup.UpdateEnabled(_filterDTO.ID,_filterDTO.Name, isEnable);
            }
            catch (OperationCanceledException) {
            }
        }

        public virtual void CheckFilterEnable(IImageDocument document) {}

        internal FiltersGroupModel GetFiltersGroupModel() {
            return _parentFiltersGroup;
        }

        internal void IsFilterWrappedChange(bool isFilterWrapped) {
            if (_filterDTO == null) {
                return;
            }
            _parentFiltersGroup.IsFilterWrappedChange(_filterDTO.ID, isFilterWrapped);
        }

        /// <summary>
        /// True if any effect model reports a changed value, or if the DTO carries a mask even when
        /// every value is at default.
        /// </summary>
        protected internal virtual bool IsFilterChanged() {
            return Effects.Any(x => x.IsValueChanged) || IsFilterMaskExist();
        }
        public virtual IFilterDTO GetBrushFilter() {
            return null;
        }

        public virtual void Delete() {
            try {
                _parentFiltersGroup.DeleteFilter(this);
            }
            catch (OperationCanceledException) {
            }
        }

        public virtual void Reset() {
            Reset(true);
        }

        /// <summary>
        /// Local effect models are reset before the group call, so they stay reset even if the
        /// group call is cancelled; FilterReset is raised only when the group call completes.
        /// </summary>
        public virtual void Reset(bool saveToHistory) {
            Effects.ForEach(x => x.Reset());
            try {
                _parentFiltersGroup.ResetFilter(this, saveToHistory);
                RaiseFilterReset();
            }
            catch (OperationCanceledException) {
            }
        }

        /// <summary>
        /// BlendMode is assigned before the group call, so it keeps the new value even when the
        /// call is cancelled.
        /// </summary>
        public void SetBlendMode(MiplBlendMode blendMode) {
            try {
                BlendMode = blendMode;
                _parentFiltersGroup.SetBlendMode(this, blendMode);
            }
            catch (OperationCanceledException) {
            }
        }

        /// <summary>
        /// Resets only the local effect models, with no call to the group, no history and no
        /// FilterReset event.
        /// </summary>
        internal void BatchReset() {
            Effects.ForEach(x => x.Reset());
        }

        public ILayer GetCurrentLayer() {
            return _parentFiltersGroup.GetCurrentLayer();
        }

        protected internal virtual void SetSelected() {
            _parentFiltersGroup.SetSelectedFilter(this);
        }

        internal bool CanCopyMask() {
            return _document.MasksService.CanCopy;
        }

        public IFilterDTO GetDTO() {
            return _filterDTO;
        }

        /// <summary>
        /// Effects is not rebuilt here; UpdateDTO pushes the new effect DTOs into the existing
        /// models, and only afterwards is FilterUpdated raised.
        /// </summary>
        public virtual void SetDTO(IFilterDTO filter) {
            _filterDTO = filter;
            IsFilterEnabled = GetFilterEnabled();
            IsFilterApplicable = GetFilterApplicable();
            IsFilterWrapped = filter.IsFilterWrapped;
            BlendMode = filter.BlendMode;
            IsBlendModeChanged = filter.IsBlendModeChanged;
            
            UpdateDTO();
            RaiseFilterUpdated();
        }

        /// <summary>
        /// An unknown ParamName throws KeyNotFoundException, and a cached model that is not an
        /// EffectModel throws InvalidCastException.
        /// </summary>
        protected internal virtual EffectModel GetEffect(string paramName) {
            return (EffectModel) _cachedEffects[paramName];
        }

        /// <summary>
        /// The key is ParamName followed directly by EffectName, the same concatenation used when
        /// the cache was filled.
        /// </summary>
        protected internal virtual EffectModel GetEffect(string paramName, string effectName) {
            return (EffectModel) _cachedEffectsMipl[paramName + effectName];
        }

        /// <summary>
        /// Shares the ParamName cache with GetEffect, so the cast succeeds only when the model for
        /// that name is an OptionalDataModel of T.
        /// </summary>
        protected internal virtual OptionalDataModel<T> GetOptionalData<T>(string paramName) where T : class {
            return (OptionalDataModel<T>) _cachedEffects[paramName];
        }

        /// <summary>
        /// The lookup uses the document, the filter's parent layer ID, its filter type and the
        /// caller's key.
        /// </summary>
        public object GetExpandedFilterData(string key) {
            var type = _filterDTO.FilterType;
            var layerId = _filterDTO.ParentLayerID;
            return FilterExpandedCollection.GetFilterExpandedData(_document, layerId, type, key);
        }

        /// <summary>
        /// Does nothing when there is no document, and passes the document's cancellation token to
        /// the history service.
        /// </summary>
        public void AddHistoryStep(string stepName, string stepInfo = null) {
            _document?.HistoryService.AddStep(new AddStepParameters(stepName, stepInfo), _document.CancellationToken);
        }

        /// <summary>
        /// With a null DTO, only the two layer flags are set and the other flags keep their
        /// defaults; any exception while reading the DTO is logged as a warning and not rethrown.
        /// </summary>
        private void Init() {
            try {
                IsLayerProperties = false;
                IsWorkspaces = false;
                if (_filterDTO == null) {
                    return;
                }
                IsFilterEnabled = GetFilterEnabled();
                IsFilterApplicable = GetFilterApplicable();
                IsFilterWrapped = _filterDTO.IsFilterWrapped;
                BlendMode = _filterDTO.BlendMode;
                IsBlendModeChanged = _filterDTO.IsBlendModeChanged;
                IsHiddenFilter = _filterDTO.FilterType == FilterType.HIDDEN_FILTER;
            }
            catch (Exception ex) {
                Log.Warning(ex);
            }
        }

        /// <summary>
        /// Top-level effects come first, then each sub-filter's effects in order. Example: two own
        /// effects and a sub-filter with one effect give a list of three, with the sub-filter
        /// effect at index 2.
        /// </summary>
        protected List<IEffectDTO> GetFullListEffects() {
            var list = new List<IEffectDTO>(_filterDTO.Effects);
            _filterDTO.SubFilters.ForEachNullSafe(subFilter => {
                list.AddRange(subFilter.Effects);
            });
            return list;
        }

        /// <summary>
        /// Each incoming effect is matched to a model by both ParamName and EffectName; effects
        /// without a model are skipped. Every matched model gets the full effect list, so its
        /// enabled state can depend on other effects.
        /// </summary>
        private void UpdateDTO() {
            List<IEffectDTO> effects = GetFullListEffects();

            foreach (var effect in effects) {
                var effectModel = Effects.FirstOrDefault(x => x.ParamName == effect.ParamName && x.EffectName == effect.EffectName);
                effectModel?.UpdateModel(effect, _document);
                if (effectModel == null) {
                    continue;
                }
                effectModel.UpdateEnabled(effects);
            }
        }

        public void RaiseFilterUpdated() {
            FilterUpdated?.Invoke();
        }

        private void RaiseFilterReset() {
            FilterReset?.Invoke();
        }

        /// <summary>
        /// Unlike the other mask actions, this one has no null check on the document or its masks
        /// service.
        /// </summary>
        public void FillFilterMask() {
            try {
                _document.MasksService.FillMask(_document, _filterDTO.ID);
            }
            catch (OperationCanceledException) {}
        }
        public void InvertFilterMask() {
            try {
                _document?.MasksService?.InvertMask(_document, _filterDTO.ID);
            }
            catch (OperationCanceledException) {}
        }

        public void RemoveFilterMask(bool saveHistory = true) {
            try {
                if (saveHistory) {
                    _document?.MasksService?.RemoveMask(_document, _filterDTO.ID);
                }
                else {
                    _document?.MasksService?.RemoveMaskWithoutHistory(_document, _filterDTO.ID);
                }
            }
            catch (OperationCanceledException) {}
        }

        /// <summary>
        /// Copying only happens when the DTO has an ImageMask; otherwise the call does nothing.
        /// </summary>
        public void CopyFilterMask() {
            try {
                if (_filterDTO.ImageMask != null) {
                    _document?.MasksService?.CopyMask(_document, _filterDTO.ID);
                }
            }
            catch (OperationCanceledException) {}
        }

        public void PasteFilterMask() {
            try {
                _document?.MasksService?.PasteMask(_document, _filterDTO.ID);
            }
            catch (OperationCanceledException) {}
        }

        public void PreviewBlendMode(uint layerID, MiplBlendMode blendMode) {
            _document?.LayersService?.PreviewFilterBlendMode(_document, layerID, _filterDTO.ID, blendMode);
        }

        /// <summary>
        /// Checks Mask, not the ImageMask that CopyFilterMask tests.
        /// </summary>
        public bool IsFilterMaskExist() {
            return _filterDTO.Mask != null;
        }

        /// <summary>
        /// An ID of 0 means the filter is not yet in the document. The masks service then adds it
        /// and SetDTO replaces the DTO, so effect models refresh and FilterUpdated fires. With an
        /// ID already set or no filters service, nothing happens.
        /// </summary>
        public void AddToDocumentIfNeed() {
            if (_filterDTO.ID != 0)
                return;

            if (_document?.FiltersService == null)
                return;

            var filter = _document.FiltersService.AddFilter(_document, _filterDTO.FilterType, _filterDTO.Name, false);
            SetDTO(filter);
        }

        /// <summary>
        /// A null document is ignored, so the model keeps its current document.
        /// </summary>
        public virtual void SetDocument(IImageDocument document) {
            if (document == null) {
                return;
            }
            if (_document != document) {
                _document = document;
            }
        }

        /// <summary>
        /// Refreshes the enabled state of every effect model against the full current effect list
        /// from the DTO.
        /// </summary>
        public virtual void UpdateEffect(IEffectDTO effect) {
            var effects = GetFullListEffects();
            Effects.ForEach(x => x.UpdateEnabled(effects));
        }

        /// <summary>
        /// The filter is added to the document before it is selected, so the group selects a filter
        /// with a real ID.
        /// </summary>
        public virtual void PrepareModelForEditMask() {
            AddToDocumentIfNeed();
            SetSelected();
        }
    }
}
