/*
 * Wraps a MatteLook model with seven sliders: Amount, Fade, Contrast, Vividness, Range, Hue and
 * Saturation. The constructor stores the model and then runs Init, which creates each slider from
 * the model value of the same name. GetModel returns the stored model.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class MatteLookViewModel : BaseFilterViewModel
    {
        #region members
        private MatteLook _model;
        #endregion // members

        #region constructor

        public MatteLookViewModel(MatteLook model)
        {
            _model = model;

            // This call must follow the assignment, as Init reads every slider's source from
            // _model.
            Init();
        }

        #endregion // constructor

        #region  properties
        public SliderViewModel Amount { get; set; }
        public SliderViewModel Fade { get; set; }
        public SliderViewModel Contrast { get; set; }
        public SliderViewModel Vividness { get; set; }
        public SliderViewModel Range { get; set; }
        public SliderViewModel Hue { get; set; }
        public SliderViewModel Saturation { get; set; }

        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        /// <summary>
        /// Creation order matches the property order, and each property is bound to its same-named
        /// model value.
        /// </summary>
        private void Init()
        {
            Amount = new SliderViewModel(_model.Amount);
            Fade = new SliderViewModel(_model.Fade);
            Contrast = new SliderViewModel(_model.Contrast);
            Vividness = new SliderViewModel(_model.Vividness);
            Range = new SliderViewModel(_model.Range);
            Hue = new SliderViewModel(_model.Hue);
            Saturation = new SliderViewModel(_model.Saturation);
        }
        #endregion
    }
}
