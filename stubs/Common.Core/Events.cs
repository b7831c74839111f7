/*
 * Stand-in for the host's document and history events and their parameters (Common.Core.Events.*,
 * Common.Core.DataModels.*): the aggregator events the stand-in services publish after each change,
 * and UserChangedStep, which the host publishes when the user steps through history.
 */
using System.Windows.Media.Imaging;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Core.DataModels.Filters;
using Common.Core.DataModels.Parameters;
using Prism.Events;

namespace Common.Core.Events.DocumentEvents
{
    public class NewDocumentCreated : PubSubEvent<IImageDocument>
    {
    }

    public class CurrentLayerChanged : PubSubEvent<ILayer>
    {
    }

    public class CurrentFilterChanged : PubSubEvent<IFilterDTO>
    {
    }

    public class FiltersGroupChanged : PubSubEvent<FiltersGroupChangedParameters>
    {
    }

    public class FilterUpdated : PubSubEvent<FilterUpdatedParameters>
    {
    }

    public class FilterChanged : PubSubEvent<FilterChangedParameters>
    {
    }

    public class EffectUpdated : PubSubEvent<EffectUpdatedParameters>
    {
    }

    public class FilterMaskChanged : PubSubEvent<MaskChangedParameters>
    {
    }

    public class FiltersAmountChanged : PubSubEvent<FiltersAmountChangedParameters>
    {
    }

    public class DodgeBurnLayerFilterChanged : PubSubEvent<DodgeBurnLayerFilterChangedParameters>
    {
    }

    public class SunLightRaysFilterChanged : PubSubEvent<FilterChangedParameters>
    {
    }

    public class PickerFilterChanged : PubSubEvent<IFilterDTO>
    {
    }
}

namespace Common.Core.Events.HistoryEvents
{
    public class UserChangedStep : PubSubEvent<bool>
    {
    }
}

namespace Common.Core.DataModels.Filters
{
    public class FiltersGroupChangedParameters
    {
        public FiltersGroupChangedParameters(uint layerID, IFiltersGroupDTO filtersGroup, IFilterDTO scrollToFilter = null)
        {
            LayerID = layerID;
            FiltersGroup = filtersGroup;
            ScrollToFilter = scrollToFilter;
        }

        public uint LayerID { get; }

        public IFiltersGroupDTO FiltersGroup { get; }

        public IFilterDTO ScrollToFilter { get; }
    }

    public class DodgeBurnLayerFilterChangedParameters
    {
        public DodgeBurnLayerFilterChangedParameters(ILayer layer, IFilterDTO filter)
        {
            Layer = layer;
            Filter = filter;
        }

        public ILayer Layer { get; }

        public IFilterDTO Filter { get; }
    }
}

namespace Common.Core.DataModels.Parameters
{
    public class FilterChangedParameters
    {
        public FilterChangedParameters(ILayer layer, IFilterDTO filter)
        {
            Layer = layer;
            Filter = filter;
        }

        public ILayer Layer { get; }

        public IFilterDTO Filter { get; }
    }

    public class FilterUpdatedParameters
    {
        public FilterUpdatedParameters(IFilterDTO filter)
        {
            Filter = filter;
        }

        public IFilterDTO Filter { get; }
    }

    public class EffectUpdatedParameters
    {
        public EffectUpdatedParameters(uint layerID, uint filterID, IEffectDTO effect)
        {
            LayerID = layerID;
            FilterID = filterID;
            Effect = effect;
        }

        public uint LayerID { get; }

        public uint FilterID { get; }

        public IEffectDTO Effect { get; }
    }

    public class MaskChangedParameters
    {
        public MaskChangedParameters(uint idLayer, BitmapSource image)
        {
            IdLayer = idLayer;
            Image = image;
        }

        public uint IdLayer { get; }

        public BitmapSource Image { get; }
    }

    public class FiltersAmountChangedParameters
    {
        public FiltersAmountChangedParameters(ILayer layer, double amount)
        {
            Layer = layer;
            Amount = amount;
        }

        public ILayer Layer { get; }

        public double Amount { get; }
    }

    public class AddStepParameters
    {
        public AddStepParameters(string stepName, string stepInfo)
        {
            StepName = stepName;
            StepInfo = stepInfo;
        }

        public string StepName { get; }

        public string StepInfo { get; }
    }
}

namespace Common.Core.Events.DocumentEvents
{
    public class ImageLoadStateChanged : PubSubEvent<Common.Core.DataModels.ImageLoadState>
    {
    }
}
