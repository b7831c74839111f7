/*
 * Exposes two sliders of a filter, vividness and warmth, as named properties resolved by key
 * through FilterModel. The constructor only forwards to the base.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class BrillianceWarmth : FilterModel
    {
        #region Locals

        #endregion

        #region Properties

        /// <summary>
        /// The class name and this key differ, so look for "Vividness", not the class name, in
        /// effect data.
        /// </summary>
        public EffectModel Vividness => GetEffect("Vividness");

        public EffectModel Warmth => GetEffect("Warmth");

        #endregion

        #region Container

        public BrillianceWarmth(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }
        #endregion
    }
}
