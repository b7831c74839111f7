/*
 * Turns the ColorFilter model's saturation, vibrance and colour-contrast values into sliders at
 * construction time and hands the model back through GetModel.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class ColorFilterViewModel : BaseFilterViewModel
    {
        #region [  Fields  ]

        private ColorFilter _model;

        #endregion

        #region [  Properties  ]

        public SliderViewModel Saturation { get; set; }
        public SliderViewModel Vibrance { get; set; }
        public SliderViewModel ColorContrast { get; set; }

        #endregion

        #region [  c-tor  ]

        public ColorFilterViewModel(ColorFilter model)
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
        /// Called once from the constructor; the three properties stay null until it has run, and a
        /// null model makes the first line throw.
        /// </summary>
        private void Init()
        {
            Saturation = new SliderViewModel(_model.Saturation);
            Vibrance = new SliderViewModel(_model.Vibrance);
            ColorContrast = new SliderViewModel(_model.ColorContrast);
        }

        #endregion
    }
}
