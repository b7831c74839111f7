/*
 * Routes each filter to the view provider registered for its FilterType and returns a pooled view
 * bound to that filter. The provider table is built lazily on the first GetView or Reset and is
 * kept for the factory's lifetime, so providers and their view pools persist between calls. Reset
 * forwards to each provider and frees the views handed out since the last reset. GetView then
 * takes the next free view from the matching provider's pool. The effects factory given to the
 * constructor is passed to each provider's Create and from there into the filter models.
 */
using System.Collections.Generic;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Interfaces;
using Luminar.Filters.Models.Factories.Providers;
using Common.Infrastructure.Enums;

namespace Luminar.Filters.Models.Factories
{
    public class FiltersFactory : IFiltersFactory
    {
        /// <summary>
        /// Passed unchanged to the provider's Create, which hands it to the filter model it builds.
        /// </summary>
        private readonly IEffectsFactory _effectsFactory;

        /// <summary>
        /// Null until GetProviders first runs; after that the same dictionary and provider
        /// instances are reused.
        /// </summary>
        private Dictionary<FilterType, FilterViewProviderBase> _providers;
        
        public FiltersFactory(IEffectsFactory effectsFactory)
        {
            _effectsFactory = effectsFactory;
        }

        /// <summary>
        /// Calling Reset before any GetView still builds the whole table, which constructs each
        /// provider together with the shell view its constructor creates.
        /// </summary>
        public void Reset()
        {
            foreach (KeyValuePair<FilterType, FilterViewProviderBase> provider in GetProviders())
            {
                provider.Value.Reset();
            }
        }

        /// <summary>
        /// Uses the Dictionary indexer, so a FilterType with no entry throws KeyNotFoundException.
        /// Two filters of the same type in one pass come from the same provider and get consecutive
        /// pooled views.
        /// </summary>
        public IFilterView GetView(FiltersGroupModel parent, IFilterDTO filter, IImageDocument document, IRenderManager renderManager, ILayout activeLayout, System.Action<ILayout> layoutChanged)
        {
            return GetProviders()[filter.FilterType].Create(filter, parent, document, renderManager, activeLayout, layoutChanged, _effectsFactory);
        }

        private Dictionary<FilterType, FilterViewProviderBase> GetProviders()
        {
            // The assignment inside ?? runs only while _providers is null. Each entry is its own
            // provider instance with its own pool. Some types share a provider class: Digest uses
            // DehazeViewProvider, DehazeLayer uses HDRToneLayerViewProvider and HDRAdvanced uses
            // HDRBasicViewProvider, yet each still gets a separate instance and pool. Building the
            // table constructs one shell view per entry up front.
            return _providers ?? (_providers = new Dictionary<FilterType, FilterViewProviderBase>()
            {
                { FilterType.AdjustableGradient, new AdjustableGradientViewProvider() }
                , { FilterType.AdvancedContrast, new AdvancedContrastViewProvider() }
                , { FilterType.BiColorToning, new BiColorToningViewProvider() }
                , { FilterType.BrightnessContrast, new BrightnessContrastViewProvider() }
                , { FilterType.BWConversion, new BWConversionViewProvider() }
                , { FilterType.ChannelMixer, new ChannelMixerViewProvider() }
                , { FilterType.Clarity, new ClarityViewProvider() }
                , { FilterType.ColorBalance, new ColorBalanceViewProvider() }
                , { FilterType.ColorContrast, new ColorContrastViewProvider() }
                , { FilterType.ColorTemperature, new ColorTemperatureViewProvider() }
                , { FilterType.CrossProcessing, new CrossProcessingViewProvider() }
                , { FilterType.Curves, new CurvesViewProvider() }
                , { FilterType.Dehaze, new DehazeViewProvider() }
                , { FilterType.Digest, new DehazeViewProvider() }
                , { FilterType.Dramatic, new DramaticViewProvider() }
                , { FilterType.ExposureTreatment, new ExposureViewProvider() }
                , { FilterType.DynamicContrast, new DynamicContrastViewProvider() }
                , { FilterType.Fog, new FogViewProvider() }
                , { FilterType.FoliageEnhancer, new FoliageEnhancerViewProvider() }
                , { FilterType.GoldenHour, new GoldenHourViewProvider() }
                , { FilterType.Grain, new GrainViewProvider() }
                , { FilterType.HighKey, new HighKeyViewProvider() }
                , { FilterType.HighlightsShadows, new HighlightsShadowsViewProvider() }
                , { FilterType.HSL, new HSLViewProvider() }
                , { FilterType.ImageRadiance, new ImageRadianceViewProvider() }
                , { FilterType.Microstructure, new MicrostructureViewProvider() }
                , { FilterType.OrtonEffect, new OrtonEffectViewProvider() }
                , { FilterType.PhotoFilter, new PhotoFilterViewProvider() }
                , { FilterType.PolarizingFilter, new PolarizingFilterViewProvider() }
                , { FilterType.RemoveColorCast, new RemoveColorCastViewProvider() }
                , { FilterType.SaturationVibrance, new SaturationVibranceViewProvider() }
                , { FilterType.Sharpening, new SharpeningViewProvider() }
                , { FilterType.SoftFocus, new SoftFocusViewProvider() }
                , { FilterType.SoftGlow, new SoftGlowViewProvider() }
                , { FilterType.SplitColorWarmth, new SplitColorWarmthViewProvider() }
                , { FilterType.SplitToning, new SplitToningViewProvider() }
                , { FilterType.Structure, new StructureViewProvider() }
                , { FilterType.TextureOverlay, new TextureOverlayViewProvider() }
                , { FilterType.Tone, new ToneViewProvider() }
                , { FilterType.TopBottomLighting, new TopBottomLightingViewProvider() }
                , { FilterType.Vignette, new VignetteViewProvider() }
                , { FilterType.LensCorrection, new LensCorrectionViewProvider() }
                , { FilterType.LensVignette, new LensVignetteViewProvider() }
                , { FilterType.HDRTone, new HDRToneLayerViewProvider() }
                , { FilterType.ColorFilter, new ColorFilterViewProvider() }
                , { FilterType.DehazeLayer, new HDRToneLayerViewProvider() }
                , { FilterType.LUTMappingEffect, new LUTMappingEffectViewProvider() }
                , { FilterType.QuickDenoise, new QuickDenoiseViewProvider() }
                , { FilterType.DetailsEnhancer, new DetailsEnhancerViewProvider() }
                , { FilterType.DodgeBurn, new DodgeBurnViewProvider() }
                , { FilterType.HDRBasic, new HDRBasicViewProvider() }
                , { FilterType.HDRAdvanced, new HDRBasicViewProvider() }
                , { FilterType.Develop , new DevelopViewProvider() }
                , { FilterType.Denoise, new DenoiseViewProvider() }
                , { FilterType.BrillianceWarmth, new BrillianceWarmthViewProvider() }
                , { FilterType.HueShift, new HueShiftViewProvider() }
                , { FilterType.SunLightRays, new SunLightRaysViewProvider() }
                , { FilterType.MatteLook, new MatteLookViewProvider() }
                , { FilterType.BlacksWhites, new BlacksWhitesViewProvider() }
                , { FilterType.SkyEnhancer, new SkyEnhancerViewProvider() }
                , { FilterType.SkinEnhancer, new SkinEnhancerViewProvider() }
                , { FilterType.StructureLayer, new StructureLayerViewProvider() }
                , { FilterType.StructureNew, new StructureNewViewProvider() }
            });            
        }
    }
}
