/*
 * Exposes a vignette filter's effects as properties looked up by name through the base GetEffect
 * on each access.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Effects;

namespace Luminar.Filters.Models.Filters
{
    public class Vignette : FilterModel
    {
        public EffectModel Amount => GetEffect("Amount");
        /// <summary>
        /// Size and InnerBrightness read the effects stored as Vignette Size and Inner Light.
        /// </summary>
        public EffectModel Size => GetEffect("Vignette Size");
        public EffectModel Roundness => GetEffect("Roundness");
        public EffectModel Feather => GetEffect("Feather");
        public EffectModel InnerBrightness => GetEffect("Inner Light");

        public Vignette(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }
    }
}
