/*
 * Exposes a dehaze filter's single Amount slider, resolved by key through FilterModel, with a
 * constructor that only forwards to the base.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class Dehaze : FilterModel
    {
        #region Container

        public Dehaze(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion

        #region Properties

        public EffectModel Amount => GetEffect("Amount");

        #endregion
    }
}
