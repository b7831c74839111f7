/*
 * Exposes a tone filter's seven effects as properties, each fetching its effect by name from the
 * base class on access.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Effects;


namespace Luminar.Filters.Models.Filters
{
    public class Tone : FilterModel
    {
        public EffectModel Exposure => GetEffect("Exposure");
        public EffectModel Contrast => GetEffect("Contrast");
        /// <summary>
        /// The lookup key is the stored effect name, which can differ from the property name, as
        /// SmartTone reads Smart Tone.
        /// </summary>
        public EffectModel SmartTone => GetEffect("Smart Tone");
        public EffectModel Highlights => GetEffect("Highlights");
        public EffectModel Shadows => GetEffect("Shadows");
        public EffectModel Whites => GetEffect("Whites");
        public EffectModel Blacks => GetEffect("Blacks");

        public Tone(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }
    }
}
