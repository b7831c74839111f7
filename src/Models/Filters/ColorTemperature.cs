/*
 * Declares a colour temperature filter that adds nothing to WhiteBalanceContainer. All of its
 * effects and behaviour come from that base, and the constructor only forwards its arguments.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class ColorTemperature : WhiteBalanceContainer
    {
        #region Container

        public ColorTemperature(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion
    }
}
