/*
 * Exposes six sliders of a contrast filter as named properties. Highlights, midtones and shadows
 * each have a balance slider beside them, and all are resolved by key through FilterModel.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Infrastructure.Constants;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class AdvancedContrast : FilterModel
    {
        public Effects.EffectModel Highlights => GetEffect("Highlights");

        /// <summary>
        /// The balance properties read the keys MiddleH, MiddleM and MiddleS, so a search by
        /// property name will not match these keys.
        /// </summary>
        public Effects.EffectModel BalanceHighlights => GetEffect("MiddleH");

        public Effects.EffectModel Midtones => GetEffect("Midtones");

        public Effects.EffectModel BalanceMidtones => GetEffect("MiddleM");

        public Effects.EffectModel Shadows => GetEffect("Shadows");

        public Effects.EffectModel BalanceShadows => GetEffect("MiddleS");

        #region Container

        public AdvancedContrast(FiltersGroupModel preset, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
                base(preset, filter, document, effectsFactory)
        {
        }
        #endregion
    }
}
