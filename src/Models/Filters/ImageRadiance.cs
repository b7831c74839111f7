/*
 * Exposes an image radiance filter's six settings as effect models read by key on each access.
 * Keys match the property names except for Shadows, which reads the effect stored as "Shadows
 * Repair"; the key, not the property name, selects the stored value.
 */
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class ImageRadiance : FilterModel
    {
        public ImageRadiance(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Smoothness => GetEffect("Smoothness");
        public EffectModel Brightness => GetEffect("Brightness");
        public EffectModel Shadows => GetEffect("Shadows Repair");
        public EffectModel Vividness => GetEffect("Vividness");
        public EffectModel Warmth => GetEffect("Warmth");
    }
}
