/*
 * Slider view model that adds to the shared base effect behaviour only a display format string,
 * read from the slider model through the base class's model field.
 */
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Effects;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    public class SliderViewModel : BaseEffectViewModel
    {
        #region Public members

        /// <summary>
        /// format string for the value in model
        /// </summary>
        public virtual string ValueFormatString => _model.ValueFormatString;

        #endregion

        #region Constructor

        public SliderViewModel(ISliderEffectModel model)
            : base(model)
        {
        }

        #endregion
    }
}
