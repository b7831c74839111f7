/*
 * Exposes twenty-four per-colour settings of an HSL filter: hue, saturation and luminance for
 * eight colour bands. Each property fetches its effect by key on every read. Each key is one
 * lowercase letter for the channel followed by the band name.
 */
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class HSL : FilterModel
    {
        public HSL(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        /// <summary>
        /// Hue keys start with "h"; any change to a band name here must match the stored effect
        /// name exactly.
        /// </summary>
        public EffectModel HueRed => GetEffect("hRed");
        public EffectModel HueOrange => GetEffect("hOrange");
        public EffectModel HueYellow => GetEffect("hYellow");
        public EffectModel HueGreen => GetEffect("hGreen");
        public EffectModel HueAqua => GetEffect("hAqua");
        public EffectModel HueBlue => GetEffect("hBlue");
        public EffectModel HuePurple => GetEffect("hPurple");
        public EffectModel HueMagenta => GetEffect("hMagenta");

        /// <summary>
        /// Saturation keys use the "s" prefix with the same eight band names in the same order as
        /// the hue block.
        /// </summary>
        public EffectModel SaturationRed => GetEffect("sRed");
        public EffectModel SaturationOrange => GetEffect("sOrange");
        public EffectModel SaturationYellow => GetEffect("sYellow");
        public EffectModel SaturationGreen => GetEffect("sGreen");
        public EffectModel SaturationAqua => GetEffect("sAqua");
        public EffectModel SaturationBlue => GetEffect("sBlue");
        public EffectModel SaturationPurple => GetEffect("sPurple");
        public EffectModel SaturationMagenta => GetEffect("sMagenta");

        /// <summary>
        /// Luminance keys use the "l" prefix, completing the three blocks of eight.
        /// </summary>
        public EffectModel LuminanceRed => GetEffect("lRed");
        public EffectModel LuminanceOrange => GetEffect("lOrange");
        public EffectModel LuminanceYellow => GetEffect("lYellow");
        public EffectModel LuminanceGreen => GetEffect("lGreen");
        public EffectModel LuminanceAqua => GetEffect("lAqua");
        public EffectModel LuminanceBlue => GetEffect("lBlue");
        public EffectModel LuminancePurple => GetEffect("lPurple");
        public EffectModel LuminanceMagenta => GetEffect("lMagenta");
    }
}
