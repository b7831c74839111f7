/*
 * Exposes a high-key filter's seven settings as effect models fetched by key on each read.
 * StandardHighKey and DynamicHighKey read separate effects whose names contain spaces, "Standard
 * High Key" and "Dynamic High Key", so both keys must match the stored names.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class HighKey : FilterModel
    {
        public HighKey(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Glow => GetEffect("Glow");
        public EffectModel StandardHighKey => GetEffect("Standard High Key");
        public EffectModel DynamicHighKey => GetEffect("Dynamic High Key");
        public EffectModel Saturation => GetEffect("Saturation");
        public EffectModel Blacks => GetEffect("Blacks");
        public EffectModel Contrast => GetEffect("Contrast");
    }
}
