/*
 * Shows the brightness and contrast filter as two sliders, built once in Init from the matching
 * effects of the model passed to the constructor. GetModel hands back that same model unchanged.
 */
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class BrightnessContrastViewModel : BaseFilterViewModel
    {
        private BrightnessContrast _model;

        public BrightnessContrastViewModel(BrightnessContrast model)
        {
            _model = model;
            Init();
        }

        public SliderViewModel Brightness { get; set; }
        public SliderViewModel Contrast { get; set; }

        public override FilterModel GetModel()
        {
            return _model;
        }

        private void Init()
        {
            Brightness = new SliderViewModel(_model.Brightness);
            Contrast = new SliderViewModel(_model.Contrast);
        }
    }
}
