/*
 * Stand-in for the host's document model interfaces (Common.Core.Interfaces, .Interfaces.Filters,
 * .Images.Base): a document with layers, a layer with a filters group, filter and effect DTOs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Core.Services;
using Common.Core.Interfaces.Filters;
using Common.Core.Images.Base;
using Common.Infrastructure.Enums;
using MiplWrapper;

namespace Common.Core.Interfaces
{
    public interface ILayout
    {
        uint ID { get; }

        string Name { get; }
    }

    public interface ILayer : ILayout
    {
        LayerTypeEnum LayerType { get; }

        IFiltersGroupDTO FiltersGroup { get; }

        double FiltersAmount { get; set; }

        bool IsRaw { get; }

        IImageSource ImageSource { get; }
    }

    public interface IImageSource
    {
        ExifData GetExifData();
    }

    public class ExifData
    {
        public string CameraName { get; set; }

        public string CameraModel { get; set; }
    }

    public interface ILayersManager
    {
        Task<bool> GetLayerHasSkyAsync(IImageDocument document, uint layerID);

        Task<bool> GetLayerHasSkinAsync(IImageDocument document, uint layerID);
    }

    public interface IRenderManager
    {
        event Action<IHistogramGenerator> HistogramChanged;

        IHistogramGenerator GetHistogramGenerator();
    }

    public interface IImageDocument
    {
        ILayer CurrentLayer { get; }

        IFilterDTO CurrentFilter { get; }

        IEnumerable<ILayer> Layers { get; }

        ILayersManager LayersManager { get; }

        CancellationToken CancellationToken { get; }

        FiltersService FiltersService { get; }

        ILayersService LayersService { get; }

        IMasksService MasksService { get; }

        IHistoryService HistoryService { get; }

        WorkspacesService WorkspacesService { get; }
    }
}

namespace Common.Core.Interfaces.Filters
{
    public interface IFiltersGroupDTO
    {
        List<IFilterDTO> Filters { get; }
    }

    public interface IFilterDTO : Common.Core.Interfaces.ILayout
    {
        FilterType FilterType { get; }

        string NameOriginal { get; }

        uint ParentLayerID { get; }

        LayerEnabledEnum LayerEnabled { get; }

        bool IsFilterWrapped { get; }

        bool IsHidden { get; }

        MiplBlendMode BlendMode { get; }

        bool IsBlendModeChanged { get; }

        double Opacity { get; }

        object Mask { get; }

        System.Windows.Media.Imaging.BitmapSource ImageMask { get; }

        List<IEffectDTO> Effects { get; }

        List<IFilterDTO> SubFilters { get; }
    }

    public interface IEffectDependencies
    {
        string LinqPredicate { get; }
    }

    public interface IEffectDTO
    {
        string Name { get; }

        string ParamName { get; }

        string EffectName { get; }

        EffectType EffectType { get; }

        double Value { get; set; }

        double Default { get; }

        double MinValue { get; }

        double MaxValue { get; }

        string NumberFormat { get; }

        bool IsHidden { get; }

        object OptionalData { get; set; }

        object OptionalDataDefault { get; }

        string OptionalDataInfo { get; set; }

        List<string> SliderBackgroundList { get; }

        IEffectDependencies Dependencies { get; }

        Func<double, IEffectDTO, double> ConverterToUI { get; }

        Func<double, IEffectDTO, double> ConverterFromUIToModel { get; }
    }
}

namespace Common.Core.Images.Base
{
    public interface IImageControl
    {
    }

    public interface IHistogramGenerator
    {
        IImageControl CreateCurvesHistogram(HistogramEnum histogramType);
    }
}
