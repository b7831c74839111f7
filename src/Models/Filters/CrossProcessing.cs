/*
 * Exposes a cross processing filter's two settings, an effect type and an amount, as named
 * properties resolved by key through FilterModel.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class CrossProcessing : FilterModel
    {
        #region Container

        public CrossProcessing(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// EffectType comes back as an EffectModel, like Amount does, and nothing here limits its
        /// values.
        /// </summary>
        public EffectModel EffectType => GetEffect("EffectType");

        public EffectModel Amount => GetEffect("Amount");

        #endregion
    }
}
