/*
 * Wraps the ColorContrast model for its panel, creating sliders for hue, the colour-contrast
 * effect, brightness and contrast from the matching model values as soon as it is constructed;
 * GetModel returns the wrapped model.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class ColorContrastViewModel : BaseFilterViewModel
    {
        #region [  Fields  ]

        private ColorContrast _model;

        #endregion

        #region [  Properties  ]

        public SliderViewModel Hue { get; set; }
        public SliderViewModel ColorContrastEffect { get; set; }
        public SliderViewModel Brightness { get; set; }
        public SliderViewModel Contrast { get; set; }

        #endregion

        #region [  c-tor  ]

        public ColorContrastViewModel(ColorContrast model)
        {
            _model = model;
            Init();
        }

        #endregion

        #region [  Methods  ]

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        /// <summary>
        /// Each slider is built from the model value of the same name, so _model must already be
        /// assigned when the constructor calls this.
        /// </summary>
        private void Init()
        {
            Hue = new SliderViewModel(_model.Hue);
            ColorContrastEffect = new SliderViewModel(_model.ColorContrastEffect);
            Brightness = new SliderViewModel(_model.Brightness);
            Contrast = new SliderViewModel(_model.Contrast);
        }

        #endregion
    }
}
