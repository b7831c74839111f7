/*
 * Exposes a detail filter's sliders for small, medium and large detail, highlights protection and
 * masking as named properties resolved by key through FilterModel.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class DetailsEnhancer : FilterModel
    {
        #region Container

        public DetailsEnhancer(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion

        #region Effects

        /// <summary>
        /// These three keys use underscores, unlike the plain keys of the last two properties.
        /// </summary>
        public EffectModel SmallDetails => GetEffect("Overall_Small_Detail");

        public EffectModel MediumDetails => GetEffect("Overall_Medium_Detail");

        public EffectModel LargeDetails => GetEffect("Overall_Large_Detail");

        public EffectModel HighlightsProtection => GetEffect("HighlightsProtection");

        public EffectModel Masking => GetEffect("Masking");

        #endregion
    }
}
