/*
 * Stand-in for the host's document (the editor that loads the module): a document holding layers in
 * memory, each layer holding a filters group of filter DTOs, each filter DTO holding its effect DTOs.
 * The services below apply each call of the module to these DTOs. Also the host's render manager
 * (not rebuilt: it hands out the histogram generator it is given) and its sky and skin detection,
 * which answers from the flags set on each layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Core.Images.Base;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Core.Services;
using Common.Infrastructure.Enums;
using MiplWrapper;

namespace Common.Core.Document
{
    public class EffectDependencies : IEffectDependencies
    {
        public string LinqPredicate { get; set; }
    }

    public class EffectDTO : IEffectDTO
    {
        public string Name { get; set; }
        public string ParamName { get; set; }
        public string EffectName { get; set; }
        public EffectType EffectType { get; set; } = EffectType.Slider;
        public double Value { get; set; }
        public double Default { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; } = 100;
        public string NumberFormat { get; set; }
        public bool IsHidden { get; set; }
        public object OptionalData { get; set; }
        public object OptionalDataDefault { get; set; }
        public string OptionalDataInfo { get; set; }
        public List<string> SliderBackgroundList { get; set; }
        public IEffectDependencies Dependencies { get; set; } = new EffectDependencies();
        public Func<double, IEffectDTO, double> ConverterToUI { get; set; }
        public Func<double, IEffectDTO, double> ConverterFromUIToModel { get; set; }

        public EffectDTO AtDefault()
        {
            var copy = (EffectDTO)MemberwiseClone();
            copy.Value = Default;
            copy.OptionalData = OptionalDataDefault;
            return copy;
        }
    }

    public class FilterDTO : IFilterDTO
    {
        public uint ID { get; set; }
        public string Name { get; set; }
        public string NameOriginal { get; set; }
        public FilterType FilterType { get; set; }
        public uint ParentLayerID { get; set; }
        public LayerEnabledEnum LayerEnabled { get; set; } = LayerEnabledEnum.Enabled;
        public bool IsFilterWrapped { get; set; }
        public bool IsHidden { get; set; }
        public MiplBlendMode BlendMode { get; set; }
        public bool IsBlendModeChanged { get; set; }
        public double Opacity { get; set; } = 1;
        public object Mask { get; set; }
        public System.Windows.Media.Imaging.BitmapSource ImageMask { get; set; }
        public List<IEffectDTO> Effects { get; set; } = new List<IEffectDTO>();
        public List<IFilterDTO> SubFilters { get; set; } = new List<IFilterDTO>();

        /// <summary>Expanded data the host keeps for the filter (presets, lists), by key.</summary>
        public Dictionary<string, object> ExpandedData { get; } = new Dictionary<string, object>();
    }

    public class FiltersGroupDTO : IFiltersGroupDTO
    {
        public List<IFilterDTO> Filters { get; } = new List<IFilterDTO>();
    }

    public class Layer : ILayer
    {
        public uint ID { get; set; }
        public string Name { get; set; }
        public LayerTypeEnum LayerType { get; set; } = LayerTypeEnum.Image;
        public FiltersGroupDTO Filters { get; } = new FiltersGroupDTO();
        public IFiltersGroupDTO FiltersGroup => Filters;
        public double FiltersAmount { get; set; } = 100;
        public bool IsRaw { get; set; }
        public IImageSource ImageSource { get; set; }

        /// <summary>What the host's detection would find on this layer's image.</summary>
        public bool HasSky { get; set; }
        public bool HasSkin { get; set; }

        /// <summary>While an extra filter (lens correction) is open, the layer's other filters do not render.</summary>
        public bool AreFiltersOffForExtraFilter { get; set; }
    }

    /// <summary>The host's renderer is not rebuilt: it hands out the histogram generator the host gives it.</summary>
    public class RenderManager : IRenderManager
    {
        private IHistogramGenerator _histogramGenerator;

        public event Action<IHistogramGenerator> HistogramChanged;

        public IHistogramGenerator GetHistogramGenerator()
        {
            return _histogramGenerator;
        }

        public void SetHistogramGenerator(IHistogramGenerator histogramGenerator)
        {
            _histogramGenerator = histogramGenerator;
            HistogramChanged?.Invoke(histogramGenerator);
        }
    }

    public class ImageDocument : IImageDocument, ILayersManager
    {
        private const int DetectionTime = 100;
        private uint _lastID;

        /// <summary>The effects each filter type was first given; a filter of that type added without effects gets copies at their defaults.</summary>
        private readonly Dictionary<FilterType, IEffectDTO[]> _effectsOfType = new Dictionary<FilterType, IEffectDTO[]>();

        public ImageDocument()
        {
            FiltersService = new FiltersService();
            LayersService = new LayersService();
            MasksService = new MasksService();
            HistoryService = new HistoryService();
            WorkspacesService = new WorkspacesService();
        }

        public List<Layer> LayerList { get; } = new List<Layer>();
        public IEnumerable<ILayer> Layers => LayerList;
        public ILayer CurrentLayer { get; set; }
        public IFilterDTO CurrentFilter { get; set; }
        public ILayersManager LayersManager => this;
        public CancellationToken CancellationToken => CancellationToken.None;
        public FiltersService FiltersService { get; }
        public ILayersService LayersService { get; }
        public IMasksService MasksService { get; }
        public HistoryService HistoryService { get; }
        IHistoryService IImageDocument.HistoryService => HistoryService;
        public WorkspacesService WorkspacesService { get; }

        public uint NextID()
        {
            return ++_lastID;
        }

        public Layer AddLayer(string name, LayerTypeEnum type = LayerTypeEnum.Image)
        {
            var layer = new Layer { ID = NextID(), Name = name, LayerType = type };
            LayerList.Add(layer);
            CurrentLayer = layer;
            return layer;
        }

        /// <summary>A lens correction filter is the layer's extra filter: it is kept out of the panel's list.</summary>
        public FilterDTO AddFilter(Layer layer, FilterType type, string name, params IEffectDTO[] effects)
        {
            var filter = new FilterDTO { ID = NextID(), Name = name, NameOriginal = name, FilterType = type, ParentLayerID = layer.ID, IsHidden = type == FilterType.LensCorrection };
            if (effects.Length > 0)
            {
                _effectsOfType.TryAdd(type, effects);
            }
            else if (_effectsOfType.TryGetValue(type, out var known))
            {
                effects = known.Select(e => ((EffectDTO)e).AtDefault()).ToArray();
            }

            filter.Effects.AddRange(effects);
            layer.Filters.Filters.Add(filter);
            return filter;
        }

        public Layer FindLayer(uint layerID)
        {
            return LayerList.FirstOrDefault(l => l.ID == layerID);
        }

        public IEnumerable<IFilterDTO> AllFilters()
        {
            return LayerList.SelectMany(l => l.Filters.Filters);
        }

        public FilterDTO FindFilter(uint filterID)
        {
            return (FilterDTO)AllFilters().FirstOrDefault(f => f.ID == filterID);
        }

        public FilterDTO FindFilterOf(IEffectDTO effect)
        {
            return (FilterDTO)AllFilters().FirstOrDefault(f => f.Effects.Contains(effect) || f.SubFilters.Any(s => s.Effects.Contains(effect)));
        }

        /// <summary>As the host's detection, the answer comes a moment after the call has returned.</summary>
        public async Task<bool> GetLayerHasSkyAsync(IImageDocument document, uint layerID)
        {
            await Task.Delay(DetectionTime);
            return FindLayer(layerID)?.HasSky ?? false;
        }

        public async Task<bool> GetLayerHasSkinAsync(IImageDocument document, uint layerID)
        {
            await Task.Delay(DetectionTime);
            return FindLayer(layerID)?.HasSkin ?? false;
        }
    }
}
