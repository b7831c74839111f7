/*
 * Wraps a structure filter's Amount, Softness and Boost effects as properties that call the base
 * GetEffect by name on every read, with construction passed straight to FilterModel.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Effects;


namespace Luminar.Filters.Models.Filters
{
    public class Structure : FilterModel
    {
        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Softness => GetEffect("Softness");
        public EffectModel Boost => GetEffect("Boost");

        public Structure(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }
    }
}
