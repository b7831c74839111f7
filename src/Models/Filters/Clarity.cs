/*
 * Exposes a clarity filter's single slider as Amount. It reads the effect keyed "Clarity", not
 * "Amount", and the constructor only forwards to FilterModel.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class Clarity : FilterModel
    {
        #region Container

        public Clarity(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion

        #region Properties

        public EffectModel Amount => GetEffect("Clarity");

        #endregion
    }
}
