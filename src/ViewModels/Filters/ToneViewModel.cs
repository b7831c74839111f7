/*
 * Presents a tone model as seven sliders: Exposure, Contrast, SmartTone, Highlights, Shadows,
 * Whites and Blacks. Each slider is created from the matching model value in Init, which the
 * constructor calls only after storing the model because every slider reads from that field.
 * GetModel returns the stored model, so code holding the base filter type sees the same instance
 * the sliders wrap.
 */
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class ToneViewModel : BaseFilterViewModel
    {
        #region Data member

        private Tone _model;

        #endregion Data member

        public ToneViewModel(Tone model)
        {
            _model = model;
            Init();
        }

        #region Public Properties

        public SliderViewModel Exposure { get; set; }

        public SliderViewModel Contrast { get; set; }

        public SliderViewModel SmartTone { get; set; }

        public SliderViewModel Highlights { get; set; }

        public SliderViewModel Shadows { get; set; }

        public SliderViewModel Whites { get; set; }

        public SliderViewModel Blacks { get; set; }
        
        #endregion Public Properties

        #region BaseFilter

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        #endregion BaseFilter

        #region Private Methods

        private void Init()
        {
            Exposure = new SliderViewModel(_model.Exposure);
            Contrast = new SliderViewModel(_model.Contrast);
            SmartTone = new SliderViewModel(_model.SmartTone);
            Highlights = new SliderViewModel(_model.Highlights);
            Shadows = new SliderViewModel(_model.Shadows);
            Whites = new SliderViewModel(_model.Whites);
            Blacks = new SliderViewModel(_model.Blacks);
        }

        #endregion Private Methods
    }
}
