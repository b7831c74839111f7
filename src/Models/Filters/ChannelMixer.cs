/*
 * Exposes a channel mixer's twelve sliders as named properties looked up by key through
 * FilterModel. For each of red, green and blue there are red, green and blue sliders plus a
 * constant.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class ChannelMixer : FilterModel
    {
        /// <summary>
        /// RedGreen reads the key RGreen, while GreenRed reads GRed. Swapping the two colours in a
        /// name therefore picks a different slider.
        /// </summary>
        public EffectModel RedRed => GetEffect("RRed");

        public EffectModel RedGreen => GetEffect("RGreen");

        public EffectModel RedBlue => GetEffect("RBlue");

        public EffectModel RedConstant => GetEffect("RConstant");

        public EffectModel GreenRed => GetEffect("GRed");

        public EffectModel GreenGreen => GetEffect("GGreen");

        public EffectModel GreenBlue => GetEffect("GBlue");

        public EffectModel GreenConstant => GetEffect("GConstant");

        public EffectModel BlueRed => GetEffect("BRed");

        public EffectModel BlueGreen => GetEffect("BGreen");

        public EffectModel BlueBlue => GetEffect("BBlue");

        public EffectModel BlueConstant => GetEffect("BConstant");

        #region Container

        public ChannelMixer(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion
    }
}
