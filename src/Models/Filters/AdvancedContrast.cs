/*
 * Exposes six sliders of a contrast filter as named properties. Highlights, midtones and shadows
 * each have a balance slider beside them, and all are resolved by key through FilterModel.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class AdvancedContrast : FilterModel
    {
        public EffectModel Highlights => GetEffect("Highlights");

        /// <summary>
        /// The balance properties read the keys MiddleH, MiddleM and MiddleS, so a search by
        /// property name will not match these keys.
        /// </summary>
        public EffectModel BalanceHighlights => GetEffect("MiddleH");

        public EffectModel Midtones => GetEffect("Midtones");

        public EffectModel BalanceMidtones => GetEffect("MiddleM");

        public EffectModel Shadows => GetEffect("Shadows");

        public EffectModel BalanceShadows => GetEffect("MiddleS");

        #region Container

        public AdvancedContrast(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
                base(filtersGroup, filter, document, effectsFactory)
        {
        }
        #endregion
    }
}
