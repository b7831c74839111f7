/*
 * Wraps an ImageRadiance model with six sliders: Amount, Smoothness, Brightness, Warmth, Vividness
 * and Shadows. The constructor stores the model and runs Init, which builds each slider from the
 * model value of the same name. GetModel returns the stored model.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class ImageRadianceViewModel : BaseFilterViewModel
    {
        #region members
             private ImageRadiance _model;
        #endregion // members

        #region constructor

        public ImageRadianceViewModel(ImageRadiance model)
        {
            _model = model;

            Init();
        }

        #endregion // constructor

        #region  properties

        public SliderViewModel Amount { get; set; }
        public SliderViewModel Smoothness { get; set; }
        public SliderViewModel Brightness { get; set; }
        public SliderViewModel Warmth { get; set; }
        public SliderViewModel Vividness { get; set; }
        public SliderViewModel Shadows { get; set; }

        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        /// <summary>
        /// Sliders are created in a different order from the property declarations, with Shadows
        /// before Vividness and Warmth. Each property still takes its same-named model value, so
        /// the pairing depends on names, not on order.
        /// </summary>
        private void Init()
        {
            Amount = new SliderViewModel(_model.Amount);
            Smoothness = new SliderViewModel(_model.Smoothness);
            Brightness = new SliderViewModel(_model.Brightness);
            Shadows = new SliderViewModel(_model.Shadows);
            Vividness = new SliderViewModel(_model.Vividness);
            Warmth = new SliderViewModel(_model.Warmth);
        }
        #endregion
    }
}
