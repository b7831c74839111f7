/*
 * Exposes a colour balance filter's nine sliders as named properties: red, green and blue for
 * shadows, midtones and highlights. Each is looked up by key through FilterModel, and the
 * constructor only forwards its arguments.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters;
using Luminar.Filters.Models.Effects;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class ColorBalance : FilterModel
    {
        #region Container

        public ColorBalance(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion

        #region Effects

        /// <summary>
        /// ShadowsRed reads SRed, while MidtonesRed and HighlightsRed read MRed and HRed. Keys for
        /// the same colour differ only in their first letter.
        /// </summary>
        public EffectModel ShadowsRed => GetEffect("SRed");

        public EffectModel ShadowsGreen => GetEffect("SGreen");

        public EffectModel ShadowsBlue => GetEffect("SBlue");

        public EffectModel MidtonesRed => GetEffect("MRed");

        public EffectModel MidtonesGreen => GetEffect("MGreen");

        public EffectModel MidtonesBlue => GetEffect("MBlue");

        public EffectModel HighlightsRed => GetEffect("HRed");

        public EffectModel HighlightsGreen => GetEffect("HGreen");

        public EffectModel HighlightsBlue => GetEffect("HBlue");

        #endregion
    }
}
