/*
 * Exposes a develop-style filter's settings as named effect models and relays slider dragging to
 * the grid-line display. Each property reads its effect or optional data from the inherited
 * container by a fixed key on every access, so the key string, not the property name, ties a
 * control to stored filter data. White-balance members come from the WhiteBalanceContainer base,
 * and the single method publishes an application event instead of changing filter state.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Effects;

namespace Luminar.Filters.Models.Filters
{
    public class Develop : WhiteBalanceContainer
    {
        public Develop(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {

        }
        public EffectModel Vertical => GetEffect("Vertical");
        public EffectModel Horizontal => GetEffect("Horizontal");
        public EffectModel Rotate => GetEffect("Rotate");
        public EffectModel Scale => GetEffect("Scale");
        public EffectModel Aspect => GetEffect("Aspect");
        public EffectModel OffsetX => GetEffect("OffsetX");
        public EffectModel OffsetY => GetEffect("OffsetY");
        public EffectModel Distortion => GetEffect("Distortion");
        public EffectModel ChromaticAberrationR => GetEffect("ChromaticAberrationR");
        public EffectModel ChromaticAberrationB => GetEffect("ChromaticAberrationB");
        /// <summary>
        /// Property names and keys differ here: AmountDeVignetting reads the "Vignette" effect and
        /// Midpoint reads "Vignette Midpoint".
        /// </summary>
        public EffectModel AmountDeVignetting => GetEffect("Vignette");
        public EffectModel Midpoint => GetEffect("Vignette Midpoint");
        public EffectModel Exposure => GetEffect("Exposure");
        public EffectModel Contrast => GetEffect("Contrast");
        public EffectModel Clarity => GetEffect("Clarity");
        public EffectModel SmartTone => GetEffect("Smart Tone");
        public EffectModel Highlights => GetEffect("Highlights");
        public EffectModel Shadows => GetEffect("Shadows");
        public EffectModel Whites => GetEffect("Whites");
        public EffectModel Blacks => GetEffect("Blacks");
        public EffectModel AutoLensCorrectionOn => GetEffect("AutoLensCorrectionOn");
        public EffectModel ChromaticAberrationOn => GetEffect("ChromaticAberrationOn");
        public EffectModel DefringeOn => GetEffect("DefringeOn");
        /// <summary>
        /// Profile is backed by the optional data stored under the "Texture" key, not a "Profile"
        /// key.
        /// </summary>
        public OptionalDataModel<string> Profile => GetOptionalData<string>("Texture");

        public void SliderManipulationChanged(bool value)
        {
            _eventAggregator.GetEvent<Common.Infrastructure.Events.UIEvents.ShowGridLines>().Publish(value);
        }
    }
}
