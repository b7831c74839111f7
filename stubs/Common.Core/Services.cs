/*
 * Stand-in for the host's document services (Common.Core.Services): each call is applied to the
 * stand-in document's DTOs and then publishes the aggregator event the host would publish. Preview
 * calls only record what they were given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Common.Core.DataModels.Filters;
using Common.Core.DataModels.Parameters;
using Common.Core.Document;
using Common.Core.Events.DocumentEvents;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Interfaces.History;
using Common.Infrastructure.Logics;
using MiplWrapper;
using Prism.Events;

namespace Common.Core.Services
{
    public abstract class DocumentServiceBase
    {
        /// <summary>Every preview call, as its name and arguments.</summary>
        public List<(string Call, object[] Arguments)> Previews { get; } = new List<(string, object[])>();

        protected static IEventAggregator Aggregator => EventContainer.EventInstance.EventAggregator;

        protected static ImageDocument Doc(IImageDocument document)
        {
            return (ImageDocument)document;
        }

        protected void RecordPreview(string call, params object[] arguments)
        {
            Previews.Add((call, arguments));
        }

        protected static void AddStep(IImageDocument document, bool saveToHistory, string stepName, string stepInfo = null)
        {
            if (saveToHistory)
            {
                document.HistoryService.AddStep(new AddStepParameters(stepName, stepInfo), document.CancellationToken);
            }
        }

        protected static void PublishFilterUpdated(IFilterDTO filter)
        {
            Aggregator.GetEvent<FilterUpdated>().Publish(new FilterUpdatedParameters(filter));
        }

        protected static void PublishGroupChanged(IImageDocument document, uint layerID, IFilterDTO scrollToFilter = null)
        {
            var layer = Doc(document).FindLayer(layerID);
            Aggregator.GetEvent<FiltersGroupChanged>().Publish(new FiltersGroupChangedParameters(layerID, layer?.FiltersGroup, scrollToFilter));
        }
    }

    public class FiltersService : DocumentServiceBase
    {
        public bool IsFilterEditingEnabled { get; private set; } = true;

        public void SetEffectParameter(IImageDocument document, string filterName, string filterNameOriginal, IEffectDTO effect, double newValue, bool saveToHistory)
        {
            effect.Value = newValue;
            AddStep(document, saveToHistory, $"{filterName}: {effect.Name}", newValue.ToString());
            PublishEffectUpdated(document, effect);
        }

        public void PreviewSetEffectParameter(IImageDocument document, IEffectDTO effect, double nextValue, OverlayPixelsTypeEnum pixelsType)
        {
            RecordPreview(nameof(PreviewSetEffectParameter), effect, nextValue, pixelsType);
        }

        public void SetOptionalDataEffect(IImageDocument document, IHistoryNameBuilder historyNameBuilder, FilterType filterType, IEffectDTO effect, bool saveToHistory)
        {
            AddStep(document, saveToHistory, historyNameBuilder.GetStepName());
            PublishEffectUpdated(document, effect);
        }

        public void PreviewSetOptionalData(IImageDocument document, IEffectDTO effect, object newOptionalData)
        {
            RecordPreview(nameof(PreviewSetOptionalData), effect, newOptionalData);
        }

        public void UpdateEffects(IImageDocument document, string groupName, string stepInfo, List<(IEffectDTO, double)> effects)
        {
            foreach (var (effect, value) in effects)
            {
                effect.Value = value;
            }

            AddStep(document, true, groupName, stepInfo);
            foreach (var (effect, _) in effects)
            {
                PublishEffectUpdated(document, effect);
            }
        }

        public void PreviewUpdateOpacity(IImageDocument document, uint layerID, uint filterID, double newOpacity)
        {
            RecordPreview(nameof(PreviewUpdateOpacity), layerID, filterID, newOpacity);
        }

        public void SetFilterOpacity(IImageDocument document, uint layerID, uint filterID, double newOpacity)
        {
            var filter = Doc(document).FindFilter(filterID);
            filter.Opacity = newOpacity;
            AddStep(document, true, $"{filter.Name}: Opacity", newOpacity.ToString());
            PublishFilterUpdated(filter);
        }

        public void PreviewUpdateFiltersAmount(IImageDocument document, uint layerID, double newAmount)
        {
            RecordPreview(nameof(PreviewUpdateFiltersAmount), layerID, newAmount);
        }

        public void SetFiltersAmount(IImageDocument document, uint layerID, double newAmount)
        {
            var layer = Doc(document).FindLayer(layerID);
            layer.FiltersAmount = newAmount;
            AddStep(document, true, "Layer Amount", newAmount.ToString());
            Aggregator.GetEvent<FiltersAmountChanged>().Publish(new FiltersAmountChangedParameters(layer, newAmount));
        }

        public void SetFilterEnabled(IImageDocument document, uint layerID, uint filterID, string filterName, bool isEnabled)
        {
            var filter = Doc(document).FindFilter(filterID);
            filter.LayerEnabled = isEnabled ? LayerEnabledEnum.Enabled : LayerEnabledEnum.Disabled;
            AddStep(document, true, filterName, isEnabled ? "Enabled" : "Disabled");
            PublishFilterUpdated(filter);
        }

        public void SetFilterWrapped(IImageDocument document, uint layerID, uint filterID, bool isWrapped)
        {
            Doc(document).FindFilter(filterID).IsFilterWrapped = isWrapped;
        }

        public void ChangedEnabledFilter(bool isEnabled)
        {
            IsFilterEditingEnabled = isEnabled;
        }

        public void ResetFilter(IImageDocument document, IFilterDTO filter, bool saveToHistory)
        {
            foreach (var effect in filter.Effects.Concat(filter.SubFilters.SelectMany(s => s.Effects)))
            {
                effect.Value = effect.Default;
                effect.OptionalData = effect.OptionalDataDefault;
            }

            AddStep(document, saveToHistory, filter.Name, "Reset");
            PublishFilterUpdated(filter);
        }

        public void ResetAllFilters(IImageDocument document, string layerName)
        {
            var layer = Doc(document).LayerList.First(l => l.Name == layerName);
            foreach (var filter in layer.Filters.Filters)
            {
                ResetFilter(document, filter, false);
            }

            AddStep(document, true, "Reset All", layerName);
            PublishGroupChanged(document, layer.ID);
        }

        public void SetBlendMode(IImageDocument document, uint layerID, IFilterDTO filter, MiplBlendMode blendMode)
        {
            var dto = (FilterDTO)filter;
            dto.BlendMode = blendMode;
            dto.IsBlendModeChanged = blendMode != MiplBlendMode.Normal;
            AddStep(document, true, $"{filter.Name}: Blend Mode", blendMode.ToString());
            PublishFilterUpdated(filter);
        }

        public void DeleteFilter(IImageDocument document, IFilterDTO filter, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var layer = Doc(document).FindLayer(filter.ParentLayerID);
            layer.Filters.Filters.Remove(filter);
            AddStep(document, true, filter.Name, "Deleted");
            PublishGroupChanged(document, layer.ID);
        }

        public void DeleteAllFilters(IImageDocument document, ILayer layer, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            ((Layer)layer).Filters.Filters.Clear();
            AddStep(document, true, "Delete All", layer.Name);
            PublishGroupChanged(document, layer.ID);
        }

        public void SelectedFilter(IImageDocument document, IFilterDTO filter)
        {
            Doc(document).CurrentFilter = filter;
            Aggregator.GetEvent<CurrentFilterChanged>().Publish(filter);
        }

        /// <summary>Adds a filter of the type to the current layer and returns its DTO.</summary>
        public IFilterDTO AddFilter(IImageDocument document, FilterType filterType, string name, bool saveToHistory)
        {
            var layer = (Layer)document.CurrentLayer;
            var filter = Doc(document).AddFilter(layer, filterType, name);
            AddStep(document, saveToHistory, name, "Added");
            return filter;
        }

        public bool CanAddFilter(IImageDocument document)
        {
            return document.CurrentLayer != null;
        }

        public void ReorderFilter(IImageDocument document, IFilterDTO movedFilter, IFilterDTO overFilter)
        {
            if (movedFilter == overFilter)
            {
                return;
            }

            var filters = Doc(document).FindLayer(movedFilter.ParentLayerID).Filters.Filters;
            filters.Remove(movedFilter);
            filters.Insert(filters.IndexOf(overFilter) + 1, movedFilter);
            AddStep(document, true, movedFilter.Name, "Moved");
            PublishGroupChanged(document, movedFilter.ParentLayerID, movedFilter);
        }

        private static void PublishEffectUpdated(IImageDocument document, IEffectDTO effect)
        {
            var filter = Doc(document).FindFilterOf(effect);
            Aggregator.GetEvent<EffectUpdated>().Publish(new EffectUpdatedParameters(filter?.ParentLayerID ?? 0, filter?.ID ?? 0, effect));
        }
    }

    public interface ILayersService
    {
        IFilterDTO GetLensCorrectionFilter(IImageDocument document, uint layerID, CancellationToken cancellationToken);

        IFilterDTO GetOrCreateLensCorrectionFilter(IImageDocument document, uint layerID, CancellationToken cancellationToken);

        bool IsCanContainLensCorrectionFilter(IImageDocument document, uint layerID);

        void SetAllFilterEnableForExtraFilter(IImageDocument document, uint layerID);

        void SetAllFilterDisableForExtraFilter(IImageDocument document, uint layerID);

        void PreviewFilterBlendMode(IImageDocument document, uint layerID, uint filterID, MiplBlendMode blendMode);
    }

    public class LayersService : DocumentServiceBase, ILayersService
    {
        public IFilterDTO GetLensCorrectionFilter(IImageDocument document, uint layerID, CancellationToken cancellationToken)
        {
            return Doc(document).FindLayer(layerID).Filters.Filters.FirstOrDefault(f => f.FilterType == FilterType.LensCorrection);
        }

        public IFilterDTO GetOrCreateLensCorrectionFilter(IImageDocument document, uint layerID, CancellationToken cancellationToken)
        {
            var layer = Doc(document).FindLayer(layerID);
            return GetLensCorrectionFilter(document, layerID, cancellationToken)
                   ?? Doc(document).AddFilter(layer, FilterType.LensCorrection, "Lens Correction");
        }

        public bool IsCanContainLensCorrectionFilter(IImageDocument document, uint layerID)
        {
            return Doc(document).FindLayer(layerID).LayerType == LayerTypeEnum.Image;
        }

        /// <summary>The layer's other filters render again once the extra filter closes.</summary>
        public void SetAllFilterEnableForExtraFilter(IImageDocument document, uint layerID)
        {
            Doc(document).FindLayer(layerID).AreFiltersOffForExtraFilter = false;
        }

        public void SetAllFilterDisableForExtraFilter(IImageDocument document, uint layerID)
        {
            Doc(document).FindLayer(layerID).AreFiltersOffForExtraFilter = true;
        }

        public void PreviewFilterBlendMode(IImageDocument document, uint layerID, uint filterID, MiplBlendMode blendMode)
        {
            RecordPreview(nameof(PreviewFilterBlendMode), layerID, filterID, blendMode);
        }
    }

    public interface IMasksService
    {
        bool CanCopy { get; }

        void FillMask(IImageDocument document, uint filterID);

        void InvertMask(IImageDocument document, uint filterID);

        void RemoveMask(IImageDocument document, uint filterID);

        void RemoveMaskWithoutHistory(IImageDocument document, uint filterID);

        void CopyMask(IImageDocument document, uint filterID);

        void PasteMask(IImageDocument document, uint filterID);
    }

    /// <summary>A mask is held as a byte per pixel of a 16 x 16 grid: 255 shows the filter, 0 hides it.</summary>
    public class MasksService : DocumentServiceBase, IMasksService
    {
        private const int MaskSide = 16;
        private const int MaskSize = MaskSide * MaskSide;
        private byte[] _copied;

        public bool CanCopy => _copied != null;

        public void FillMask(IImageDocument document, uint filterID)
        {
            SetMask(document, filterID, Enumerable.Repeat((byte)255, MaskSize).ToArray(), "Fill Mask");
        }

        public void InvertMask(IImageDocument document, uint filterID)
        {
            var mask = Doc(document).FindFilter(filterID).Mask as byte[] ?? new byte[MaskSize];
            SetMask(document, filterID, mask.Select(b => (byte)(255 - b)).ToArray(), "Invert Mask");
        }

        public void RemoveMask(IImageDocument document, uint filterID)
        {
            SetMask(document, filterID, null, "Remove Mask");
        }

        public void RemoveMaskWithoutHistory(IImageDocument document, uint filterID)
        {
            SetMask(document, filterID, null, null);
        }

        public void CopyMask(IImageDocument document, uint filterID)
        {
            _copied = Doc(document).FindFilter(filterID).Mask as byte[];
        }

        public void PasteMask(IImageDocument document, uint filterID)
        {
            if (_copied != null)
            {
                SetMask(document, filterID, (byte[])_copied.Clone(), "Paste Mask");
            }
        }

        private static void SetMask(IImageDocument document, uint filterID, byte[] mask, string stepName)
        {
            var filter = Doc(document).FindFilter(filterID);
            filter.Mask = mask;
            filter.ImageMask = mask == null ? null : BitmapSource.Create(MaskSide, MaskSide, 96, 96, PixelFormats.Gray8, null, mask, MaskSide);
            AddStep(document, stepName != null, $"{filter.Name}: {stepName}");
            Aggregator.GetEvent<FilterMaskChanged>().Publish(new MaskChangedParameters(filter.ID, filter.ImageMask));
            PublishFilterUpdated(filter);
        }
    }

    public interface IHistoryService
    {
        void AddStep(AddStepParameters parameters, CancellationToken cancellationToken);
    }

    public class HistoryService : IHistoryService
    {
        public List<AddStepParameters> Steps { get; } = new List<AddStepParameters>();

        public void AddStep(AddStepParameters parameters, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            Steps.Add(parameters);
        }
    }

    /// <summary>Workspaces are named sets of which filters a layer shows; the stand-in keeps them in memory.</summary>
    public class WorkspacesService : DocumentServiceBase
    {
        public const string DefaultWorkspaceID = "empty";

        public Dictionary<string, List<FilterType>> Workspaces { get; } = new Dictionary<string, List<FilterType>>();

        public string CurrentWorkspaceID { get; private set; } = DefaultWorkspaceID;

        public string DefaultWorkspace { get; private set; } = DefaultWorkspaceID;

        public string SaveWorkspace(IImageDocument document, string workspaceName, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            Workspaces[workspaceName] = document.CurrentLayer.FiltersGroup.Filters.Select(f => f.FilterType).ToList();
            return workspaceName;
        }

        public void DeleteWorkspace(string workspaceID)
        {
            Workspaces.Remove(workspaceID);
        }

        public void SetWorkspace(IImageDocument document, string workspaceID, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            CurrentWorkspaceID = workspaceID;
            var layer = (Layer)document.CurrentLayer;
            if (Workspaces.TryGetValue(workspaceID, out var types))
            {
                foreach (var type in types.Where(t => layer.Filters.Filters.All(f => f.FilterType != t)))
                {
                    Doc(document).AddFilter(layer, type, type.ToString());
                }
            }

            PublishGroupChanged(document, layer.ID);
        }

        public void SetDefaultWorkspace(IImageDocument document)
        {
            DefaultWorkspace = CurrentWorkspaceID;
        }

        public void LoadUserWorkspaces()
        {
        }
    }
}
