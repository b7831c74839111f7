/*
 * Turns a filter record into a new model and view-model pair chosen by the record's FilterType.
 * The model is built from the group, the record, the document and the effects factory held since
 * construction, then wrapped in its matching view model. GetFilter keeps no state between calls,
 * so each call returns fresh instances. A FilterType without a case raises NotSupportedException,
 * so a new type needs a case here before its records can be opened.
 */
using System;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Common.Infrastructure.Enums;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels;
using Luminar.Filters.ViewModels.Filters;

namespace Luminar.Filters.Factories
{
    public class ExtraFiltersFactory
    {
        /// <summary>
        /// Passed to every model this factory builds, so all filters from one factory share it.
        /// </summary>
        private readonly IEffectsFactory _effectsFactory;

        /// <summary>
        /// The effects factory is stored as given; a null is not rejected here and is only passed
        /// on to the models.
        /// </summary>
        public ExtraFiltersFactory(IEffectsFactory effectsFactory)
        {
            _effectsFactory = effectsFactory;
        }

        /// <summary>
        /// The result is typed as BaseFilterViewModel, so callers needing filter-specific members
        /// must cast. A null filter fails with NullReferenceException when FilterType is read,
        /// before any model is built. parent, filter and document reach the model unchanged.
        /// </summary>
        public BaseFilterViewModel GetFilter(FiltersGroupModel parent, IFilterDTO filter, IImageDocument document, IRenderManager renderManager)
        {
            // Each case builds the model first and hands it to the view-model constructor, so the
            // returned view model always wraps the model made in that same call.
            switch (filter.FilterType)
            {
                case FilterType.AdjustableGradient:
                    return new AdjustableGradientViewModel(new AdjustableGradient(parent, filter, document, _effectsFactory));
                case FilterType.AdvancedContrast:
                    return new AdvancedContrastViewModel(new AdvancedContrast(parent, filter, document, _effectsFactory));
                case FilterType.BiColorToning:
                    return new BiColorToningViewModel(new BiColorToning(parent, filter, document, _effectsFactory));
                case FilterType.BrightnessContrast:
                    return new BrightnessContrastViewModel(new BrightnessContrast(parent, filter, document, _effectsFactory));
                case FilterType.BWConversion:
                    return new BWConversionViewModel(new BWConversion(parent, filter, document, _effectsFactory));
                case FilterType.ChannelMixer:
                    return new ChannelMixerViewModel(new ChannelMixer(parent, filter, document, _effectsFactory));
                case FilterType.Clarity:
                    return new ClarityViewModel(new Clarity(parent, filter, document, _effectsFactory));
                case FilterType.ColorBalance:
                    return new ColorBalanceViewModel(new ColorBalance(parent, filter, document, _effectsFactory));
                // The case name and the built type differ here: ContrastMaster yields the
                // ColorContrast model and view model.
                case FilterType.ContrastMaster:
                    return new ColorContrastViewModel(new ColorContrast(parent, filter, document, _effectsFactory));
                // Temperature maps to the ColorTemperature pair.
                case FilterType.Temperature:
                    return new ColorTemperatureViewModel(new ColorTemperature(parent, filter, document, _effectsFactory));
                case FilterType.CrossProccesing:
                    return new CrossProcessingViewModel(new CrossProcessing(parent, filter, document, _effectsFactory));
                // Curves is the only case given renderManager; for every other type that argument
                // goes unused.
                case FilterType.Curves:
                    return new CurvesViewModel(new Curves(parent, filter, document, renderManager, _effectsFactory));
                case FilterType.Dehaze:
                    return new DehazeViewModel(new Dehaze(parent, filter, document, _effectsFactory));
                case FilterType.DetailsEnhancer:
                    return new DetailsEnhancerViewModel(new DetailsEnhancer(parent, filter, document, _effectsFactory));
                case FilterType.Dramatic:
                    return new DramaticViewModel(new Dramatic(parent, filter, document, _effectsFactory));
                case FilterType.Exposure:
                    return new ExposureViewModel(new Exposure(parent, filter, document, _effectsFactory));
                case FilterType.DynamicContrast:
                    return new DynamicContrastViewModel(new DynamicContrast(parent, filter, document, _effectsFactory));
                case FilterType.Fog:
                    return new FogViewModel(new Fog(parent, filter, document, _effectsFactory));
                // Foliage yields the FoliageEnhancer pair.
                case FilterType.Foliage:
                    return new FoliageEnhancerViewModel(new FoliageEnhancer(parent, filter, document, _effectsFactory));
                case FilterType.GoldenHour:
                    return new GoldenHourViewModel(new GoldenHour(parent, filter, document, _effectsFactory));
                case FilterType.Grain:
                    return new GrainViewModel(new Grain(parent, filter, document, _effectsFactory));
                case FilterType.HighKey:
                    return new HighKeyViewModel(new HighKey(parent, filter, document, _effectsFactory));
                case FilterType.HighlightsShadows:
                    return new HighlightsShadowsViewModel(new HighlightsShadows(parent, filter, document, _effectsFactory));
                case FilterType.HSL:
                    return new HSLViewModel(new HSL(parent, filter, document, _effectsFactory));
                case FilterType.ImageRadiance:
                    return new ImageRadianceViewModel(new ImageRadiance(parent, filter, document, _effectsFactory));
                case FilterType.Microstructure:
                    return new MicrostructureViewModel(new Microstructure(parent, filter, document, _effectsFactory));
                case FilterType.OrtonEffect:
                    return new OrtonEffectViewModel(new OrtonEffect(parent, filter, document, _effectsFactory));
                // PhotoFilterColor yields the PhotoFilter pair.
                case FilterType.PhotoFilterColor:
                    return new PhotoFilterViewModel(new PhotoFilter(parent, filter, document, _effectsFactory));
                case FilterType.PolarizingFilter:
                    return new PolarizingFilterViewModel(new PolarizingFilter(parent, filter, document, _effectsFactory));
                case FilterType.RemoveColorCast:
                    return new RemoveColorCastViewModel(new RemoveColorCast(parent, filter, document, _effectsFactory));
                case FilterType.SaturationVibrance:
                    return new SaturationVibranceViewModel(new SaturationVibrance(parent, filter, document, _effectsFactory));
                case FilterType.Sharpening:
                    return new SharpeningViewModel(new Sharpening(parent, filter, document, _effectsFactory));
                case FilterType.SoftFocus:
                    return new SoftFocusViewModel(new SoftFocus(parent, filter, document, _effectsFactory));
                case FilterType.SoftGlow:
                    return new SoftGlowViewModel(new SoftGlow(parent, filter, document, _effectsFactory));
                case FilterType.SplitColorWarmth:
                    return new SplitColorWarmthViewModel(new SplitColorWarmth(parent, filter, document, _effectsFactory));
                case FilterType.SplitToning:
                    return new SplitToningViewModel(new SplitToning(parent, filter, document, _effectsFactory));
                case FilterType.Structure:
                    return new StructureViewModel(new Structure(parent, filter, document, _effectsFactory));
                case FilterType.TextureOverlay:
                    return new TextureOverlayViewModel(new TextureOverlay(parent, filter, document, _effectsFactory));
                case FilterType.Tone:
                    return new ToneViewModel(new Tone(parent, filter, document, _effectsFactory));
                case FilterType.TopBottomLighting:
                    return new TopBottomLightingViewModel(new TopBottomLighting(parent, filter, document, _effectsFactory));
                case FilterType.Vignette:
                    return new VignetteViewModel(new Vignette(parent, filter, document, _effectsFactory));
                case FilterType.LensCorrection:
                    return new LensCorrectionViewModel(new LensCorrection(parent, filter, document, _effectsFactory));
                // LensVignetteControl yields the LensVignette pair.
                case FilterType.LensVignetteControl:
                    return new LensVignetteViewModel(new LensVignette(parent, filter, document, _effectsFactory));
                case FilterType.HDRToneLayer:
                    return new HDRToneLayerViewModel(new HDRToneLayer(parent, filter, document, _effectsFactory));
                case FilterType.ColorFilter:
                    return new ColorFilterViewModel(new ColorFilter(parent, filter, document, _effectsFactory));
                case FilterType.StructureNew:
                    return new StructureNewViewModel(new StructureNew(parent, filter, document, _effectsFactory));
                case FilterType.StructureLayer:
                    return new StructureLayerViewModel(new StructureLayer(parent, filter, document, _effectsFactory));
                case FilterType.LUTMappingEffect:
                    return new LUTMappingEffectViewModel(new LUTMappingEffect(parent, filter, document, _effectsFactory));
                case FilterType.QuickDenoise:
                    return new QuickDenoiseViewModel(new QuickDenoise(parent, filter, document, _effectsFactory));
	            // DetailsEnhancerViewMask builds the same DetailsEnhancer model and view model as
	            // DetailsEnhancer; only the FilterType stored in the record tells the two apart.
	            case FilterType.DetailsEnhancerViewMask:
		            return new DetailsEnhancerViewModel(new DetailsEnhancer( parent, filter, document, _effectsFactory));
                case FilterType.DodgeBurn:
                    return new DodgeBurnViewModel(new DodgeBurn(parent, filter, document, _effectsFactory));
                // HDRBasicFilter and the next case, HDRBasic, both produce an HDRBasic model
                // wrapped in HDRBasicViewModel.
                case FilterType.HDRBasicFilter:
                    return new HDRBasicViewModel(new HDRBasic(parent, filter, document, _effectsFactory));
                case FilterType.HDRBasic:
                    return new HDRBasicViewModel(new HDRBasic(parent, filter, document, _effectsFactory));
                case FilterType.Develop:
                    return new DevelopViewModel(new Develop(parent, filter, document, _effectsFactory));
                case FilterType.Denoise:
                    return new DenoiseViewModel(new Denoise(parent, filter, document, _effectsFactory));
                case FilterType.BrillianceWarmth:
                    return new BrillianceWarmthViewModel(new BrillianceWarmth(parent, filter, document, _effectsFactory));
                case FilterType.HueShift:
                    return new HueShiftViewModel(new HueShift(parent, filter, document, _effectsFactory));
                case FilterType.SunLightRays:
                    return new SunLightRaysViewModel(new SunLightRays(parent, filter, document, _effectsFactory));
                case FilterType.MatteLook:
                    return new MatteLookViewModel(new MatteLook(parent, filter, document, _effectsFactory));
                case FilterType.BlacksWhites:
                    return new BlacksWhitesViewModel(new BlacksWhites(parent, filter, document, _effectsFactory));
                // Any FilterType without a case ends here, including values later added to the
                // enum; the exception carries no message, so the unsupported type is not named.
                default:
                   throw new NotSupportedException();
            }
        }
    }
}
