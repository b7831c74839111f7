/*
 * Wraps a HighKey model with seven sliders: Amount, Glow, StandardHighKey, DynamicHighKey,
 * Saturation, Blacks and Contrast. The constructor stores the model and calls Init to create each
 * slider from the model value of the same name. GetModel returns the stored model.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class HighKeyViewModel : BaseFilterViewModel
    {
        #region members
             private HighKey _model;
        #endregion // members

        #region constructor

        public HighKeyViewModel(HighKey model)
        {
            _model = model;

            // Called after the assignment because every slider reads its value from _model.
            Init();
        }

        #endregion // constructor

        #region  properties

        public SliderViewModel Amount { get; set; }
        public SliderViewModel Glow { get; set; }
        public SliderViewModel StandardHighKey { get; set; }
        public SliderViewModel DynamicHighKey { get; set; }
        public SliderViewModel Saturation { get; set; }
        public SliderViewModel Blacks { get; set; }
        public SliderViewModel Contrast { get; set; }

        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        /// <summary>
        /// Slider order here follows the property declarations, and each property is paired with
        /// its same-named model value.
        /// </summary>
        private void Init()
        {
            Amount = new SliderViewModel(_model.Amount);
            Glow = new SliderViewModel(_model.Glow);
            StandardHighKey = new SliderViewModel(_model.StandardHighKey);
            DynamicHighKey = new SliderViewModel(_model.DynamicHighKey);
            Saturation = new SliderViewModel(_model.Saturation);
            Blacks = new SliderViewModel(_model.Blacks);
            Contrast = new SliderViewModel(_model.Contrast);
        }
        #endregion
    }
}
