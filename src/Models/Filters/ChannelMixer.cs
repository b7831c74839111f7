/*
 * Exposes a channel mixer's twelve sliders as named properties looked up by key through
 * FilterModel. For each of red, green and blue there are red, green and blue sliders plus a
 * constant.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Infrastructure.Constants;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class ChannelMixer : FilterModel
    {
        /// <summary>
        /// RedGreen reads the key RGreen, while GreenRed reads GRed. Swapping the two colours in a
        /// name therefore picks a different slider.
        /// </summary>
        public Effects.EffectModel RedRed => GetEffect("RRed");

        public Effects.EffectModel RedGreen => GetEffect("RGreen");

        public Effects.EffectModel RedBlue => GetEffect("RBlue");

        public Effects.EffectModel RedConstant => GetEffect("RConstant");

        public Effects.EffectModel GreenRed => GetEffect("GRed");

        public Effects.EffectModel GreenGreen => GetEffect("GGreen");

        public Effects.EffectModel GreenBlue => GetEffect("GBlue");

        public Effects.EffectModel GreenConstant => GetEffect("GConstant");

        public Effects.EffectModel BlueRed => GetEffect("BRed");

        public Effects.EffectModel BlueGreen => GetEffect("BGreen");

        public Effects.EffectModel BlueBlue => GetEffect("BBlue");

        public Effects.EffectModel BlueConstant => GetEffect("BConstant");

        #region Container

        public ChannelMixer(FiltersGroupModel preset, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(preset, filter, document, effectsFactory)
        {
        }

        #endregion
    }
}
