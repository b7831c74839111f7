/*
 * Maps each filter kind to a matching view and view model. Every class here derives from
 * FilterViewProviderBase and overrides two methods: CreateView returns a new WPF FrameworkElement,
 * and CreateViewModel builds a filter model and wraps it in its view model. The model is built
 * from the parent FiltersGroupModel, the filter DTO, the image document and the effects factory,
 * in that order, although the override receives the DTO before the parent. Nothing is cached or
 * checked, so every call yields new objects, and any null argument or constructor exception goes
 * straight to the caller. Neither override passes its result to the other, so the view and view
 * model are joined outside these classes.
 */
namespace Luminar.Filters.Models.Factories.Providers
{
    using System.Windows;
    using Common.Core.Interfaces;
    using Common.Core.Interfaces.Filters;
    using Common.Filters.Interfaces;
    using Luminar.Filters.ViewModels;
    using Luminar.Filters.ViewModels.Filters;
    using Luminar.Filters.Views.Filters;
    using Luminar.Filters.Models.Filters;

    /// <summary>
    /// Pairs BWConversionView with a BWConversionViewModel around a BWConversion model. The
    /// providers below follow the same shape and differ only in the three concrete types; Curves
    /// also differs in its model arguments.
    /// </summary>
    public class BWConversionViewProvider : FilterViewProviderBase
    {
        /// <summary>
        /// Returns a new BWConversionView on every call, so each caller gets its own element
        /// instead of sharing one instance.
        /// </summary>
        protected override FrameworkElement CreateView()
        {
            return new BWConversionView();
        }
        /// <summary>
        /// Builds the BWConversion model first and hands it to the view model constructor. The
        /// parent and filter are passed in the opposite order to this method's own parameter list.
        /// </summary>
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new BWConversionViewModel(new BWConversion(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Supplies the channel mixer pair. Like every provider here it has no fields, so one instance
    /// can serve any number of filters without carrying state between calls.
    /// </summary>
    public class ChannelMixerViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new ChannelMixerView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // ChannelMixer receives parent, filter, document and effectsFactory, the four-argument
            // form shared by every model in this file except Curves.
            return new ChannelMixerViewModel(new ChannelMixer(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs ClarityView with ClarityViewModel, which wraps a Clarity model.
    /// </summary>
    public class ClarityViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new ClarityView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // There is no try block or fallback here, so an exception from the Clarity or
            // ClarityViewModel constructor reaches the caller unchanged.
            return new ClarityViewModel(new Clarity(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs ColorBalanceView with a ColorBalanceViewModel around a ColorBalance model.
    /// </summary>
    public class ColorBalanceViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new ColorBalanceView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // The document and effects factory are forwarded to ColorBalance as given. This method
            // neither validates them nor keeps a reference to them.
            return new ColorBalanceViewModel(new ColorBalance(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs ColorContrastView with ColorContrastViewModel.
    /// </summary>
    public class ColorContrastViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new ColorContrastView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // A new ColorContrast model is created per call. Two filters therefore never share a
            // model, even when built from the same DTO.
            return new ColorContrastViewModel(new ColorContrast(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs ColorFilterView with a ColorFilterViewModel around a ColorFilter model.
    /// </summary>
    public class ColorFilterViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new ColorFilterView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // The model is constructed inline and owned only by the returned view model, since the
            // provider keeps no reference to it.
            return new ColorFilterViewModel(new ColorFilter(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs ColorTemperatureView with ColorTemperatureViewModel.
    /// </summary>
    public class ColorTemperatureViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new ColorTemperatureView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // Same parent, filter, document, effectsFactory order as the other four-argument
            // providers.
            return new ColorTemperatureViewModel(new ColorTemperature(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs CrossProcessingView with a CrossProcessingViewModel around a CrossProcessing model.
    /// </summary>
    public class CrossProcessingViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            // The view is created without any data context. Linking it to the view model produced
            // by CreateViewModel is left to the caller.
            return new CrossProcessingView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new CrossProcessingViewModel(new CrossProcessing(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Curves is the one provider here whose model also receives the render manager, so its model
    /// constructor takes five arguments instead of four.
    /// </summary>
    public class CurvesViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new CurvesView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // Arguments go in the order parent, filter, document, renderManager, effectsFactory. A
            // provider copied from this one must keep the five-argument form, not the
            // four-argument form used elsewhere in the file.
            return new CurvesViewModel(new Curves(parent, filter, document, renderManager, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs DehazeView with DehazeViewModel, which wraps a Dehaze model.
    /// </summary>
    public class DehazeViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new DehazeView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // Builds Dehaze from the four shared inputs and wraps it in a single expression, so
            // nothing is left half-built if the view model constructor throws.
            return new DehazeViewModel(new Dehaze(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs DenoiseView with a DenoiseViewModel around a Denoise model. QuickDenoise further down
    /// has its own separate types.
    /// </summary>
    public class DenoiseViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new DenoiseView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // Denoise receives the same four arguments as the other effect models.
            return new DenoiseViewModel(new Denoise(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs DetailsEnhancerView with DetailsEnhancerViewModel.
    /// </summary>
    public class DetailsEnhancerViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new DetailsEnhancerView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // The result is typed as BaseFilterViewModel, so callers see only the base type unless
            // they cast.
            return new DetailsEnhancerViewModel(new DetailsEnhancer(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs DevelopView with a DevelopViewModel around a Develop model.
    /// </summary>
    public class DevelopViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new DevelopView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // The Develop model receives the same four-argument form as its neighbours.
            return new DevelopViewModel(new Develop(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs DodgeBurnView with DodgeBurnViewModel.
    /// </summary>
    public class DodgeBurnViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new DodgeBurnView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // Builds the DodgeBurn model from parent, filter, document and effectsFactory, then
            // wraps it.
            return new DodgeBurnViewModel(new DodgeBurn(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs DramaticView with a DramaticViewModel around a Dramatic model.
    /// </summary>
    public class DramaticViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new DramaticView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new DramaticViewModel(new Dramatic(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs DynamicContrastView with DynamicContrastViewModel.
    /// </summary>
    public class DynamicContrastViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new DynamicContrastView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // Nothing is stored between calls, so two calls with the same DTO produce two
            // independent model and view model pairs.
            return new DynamicContrastViewModel(new DynamicContrast(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs ExposureView with an ExposureViewModel around an Exposure model.
    /// </summary>
    public class ExposureViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new ExposureView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // Exposure receives the parent group first, then the DTO, matching every other model
            // constructor in this file.
            return new ExposureViewModel(new Exposure(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs FogView with FogViewModel, which wraps a Fog model.
    /// </summary>
    public class FogViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new FogView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new FogViewModel(new Fog(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs FoliageEnhancerView with FoliageEnhancerViewModel.
    /// </summary>
    public class FoliageEnhancerViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new FoliageEnhancerView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // The FoliageEnhancer model is created and wrapped in one step, and its view model is
            // the only holder of it.
            return new FoliageEnhancerViewModel(new FoliageEnhancer(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs GoldenHourView with a GoldenHourViewModel around a GoldenHour model.
    /// </summary>
    public class GoldenHourViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new GoldenHourView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new GoldenHourViewModel(new GoldenHour(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs GrainView with GrainViewModel.
    /// </summary>
    public class GrainViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new GrainView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // Builds the Grain model with the shared four-argument form.
            return new GrainViewModel(new Grain(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs HDRBasicView with an HDRBasicViewModel around an HDRBasic model. HDRToneLayer below
    /// has its own separate types.
    /// </summary>
    public class HDRBasicViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new HDRBasicView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new HDRBasicViewModel(new HDRBasic(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs HDRToneLayerView with HDRToneLayerViewModel.
    /// </summary>
    public class HDRToneLayerViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new HDRToneLayerView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // HDRToneLayer is constructed like HDRBasic and receives no render manager.
            return new HDRToneLayerViewModel(new HDRToneLayer(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs HighKeyView with a HighKeyViewModel around a HighKey model.
    /// </summary>
    public class HighKeyViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new HighKeyView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new HighKeyViewModel(new HighKey(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs HighlightsShadowsView with HighlightsShadowsViewModel.
    /// </summary>
    public class HighlightsShadowsViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new HighlightsShadowsView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // The DTO passed in is forwarded to the model as is, with no copy made here.
            return new HighlightsShadowsViewModel(new HighlightsShadows(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs HSLView with an HSLViewModel around an HSL model.
    /// </summary>
    public class HSLViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new HSLView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new HSLViewModel(new HSL(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs HueShiftView with HueShiftViewModel.
    /// </summary>
    public class HueShiftViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new HueShiftView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // Builds HueShift from the four shared inputs and wraps it.
            return new HueShiftViewModel(new HueShift(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs ImageRadianceView with an ImageRadianceViewModel around an ImageRadiance model.
    /// </summary>
    public class ImageRadianceViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new ImageRadianceView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new ImageRadianceViewModel(new ImageRadiance(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs LensCorrectionView with LensCorrectionViewModel.
    /// </summary>
    public class LensCorrectionViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new LensCorrectionView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // LensCorrection receives the same four arguments as the other models.
            return new LensCorrectionViewModel(new LensCorrection(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs LensVignetteView with a LensVignetteViewModel around a LensVignette model.
    /// </summary>
    public class LensVignetteViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new LensVignetteView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new LensVignetteViewModel(new LensVignette(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs LUTMappingEffectView with LUTMappingEffectViewModel.
    /// </summary>
    public class LUTMappingEffectViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new LUTMappingEffectView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // The LUTMappingEffect model is built from the four shared inputs. Any file or table
            // loading it needs is not done here.
            return new LUTMappingEffectViewModel(new LUTMappingEffect(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs MatteLookView with a MatteLookViewModel around a MatteLook model.
    /// </summary>
    public class MatteLookViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new MatteLookView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new MatteLookViewModel(new MatteLook(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs MicrostructureView with MicrostructureViewModel.
    /// </summary>
    public class MicrostructureViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new MicrostructureView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new MicrostructureViewModel(new Microstructure(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs OrtonEffectView with an OrtonEffectViewModel around an OrtonEffect model.
    /// </summary>
    public class OrtonEffectViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new OrtonEffectView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new OrtonEffectViewModel(new OrtonEffect(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs PhotoFilterView with PhotoFilterViewModel. It is distinct from ColorFilter and
    /// PolarizingFilter, each of which has its own provider.
    /// </summary>
    public class PhotoFilterViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new PhotoFilterView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new PhotoFilterViewModel(new PhotoFilter(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs PolarizingFilterView with a PolarizingFilterViewModel around a PolarizingFilter model.
    /// </summary>
    public class PolarizingFilterViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new PolarizingFilterView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new PolarizingFilterViewModel(new PolarizingFilter(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs QuickDenoiseView with QuickDenoiseViewModel, separate from the Denoise provider above.
    /// </summary>
    public class QuickDenoiseViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new QuickDenoiseView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // QuickDenoise is built with the same four-argument form as Denoise.
            return new QuickDenoiseViewModel(new QuickDenoise(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs RemoveColorCastView with a RemoveColorCastViewModel around a RemoveColorCast model.
    /// </summary>
    public class RemoveColorCastViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new RemoveColorCastView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new RemoveColorCastViewModel(new RemoveColorCast(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs SaturationVibranceView with SaturationVibranceViewModel.
    /// </summary>
    public class SaturationVibranceViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new SaturationVibranceView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            return new SaturationVibranceViewModel(new SaturationVibrance(parent, filter, document, effectsFactory));
        }
    }

    /// <summary>
    /// Pairs SharpeningView with a SharpeningViewModel around a Sharpening model.
    /// </summary>
    public class SharpeningViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            // Like every CreateView here, this returns a fresh element on each call.
            return new SharpeningView();
        }
        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // Builds Sharpening from parent, filter, document and effectsFactory and wraps it. A
            // new provider added after this one should follow the same pattern and argument order.
            return new SharpeningViewModel(new Sharpening(parent, filter, document, effectsFactory));
        }
    }
}
