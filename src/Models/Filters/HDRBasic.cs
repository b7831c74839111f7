/*
 * Exposes an HDR filter's white balance, tone, vignette and distortion settings as effect models
 * fetched by key on each read. Most keys match the property names, with "Smart Tone" spelled with
 * a space.
 */
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class HDRBasic : FilterModel
    {
        public HDRBasic(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Temperature => GetEffect("Temperature");
        public EffectModel Tint => GetEffect("Tint");
        public EffectModel Exposure => GetEffect("Exposure");
        public EffectModel Contrast => GetEffect("Contrast");
        public EffectModel Clarity => GetEffect("Clarity");
        public EffectModel SmartTone => GetEffect("Smart Tone");
        public EffectModel Highlights => GetEffect("Highlights");
        public EffectModel Shadows => GetEffect("Shadows");
        public EffectModel Whites => GetEffect("Whites");
        public EffectModel Blacks => GetEffect("Blacks");
        /// <summary>
        /// These two lookups pass "MIPLLensVignetteEffect" as a second name, unlike every other
        /// lookup in the class.
        /// </summary>
        public EffectModel AmountDeVignetting => GetEffect("Amount", "MIPLLensVignetteEffect");
        public EffectModel Midpoint => GetEffect("Midpoint", "MIPLLensVignetteEffect");
        /// <summary>
        /// AmountCorrection is backed by the "Distortion" effect.
        /// </summary>
        public EffectModel AmountCorrection => GetEffect("Distortion");
    }
}
