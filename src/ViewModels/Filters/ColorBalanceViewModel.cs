/*
 * Presents the ColorBalance model as nine sliders, one for each pairing of a tonal range (shadows,
 * midtones, highlights) with a red, green or blue value. The constructor stores the model and then
 * calls Init, which reads the nine values from it; GetModel returns that same stored model.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class ColorBalanceViewModel : BaseFilterViewModel
    {
        #region [  Fields  ]

        /// <summary>
        /// Assigned only in the constructor; Init and GetModel both depend on it being set first.
        /// </summary>
        private ColorBalance _model;

        #endregion

        #region [  Properties  ]

        public SliderViewModel ShadowsRed { get; set; }
        public SliderViewModel ShadowsGreen { get; set; }
        public SliderViewModel ShadowsBlue { get; set; }
        public SliderViewModel MidtonesRed { get; set; }
        public SliderViewModel MidtonesGreen { get; set; }
        public SliderViewModel MidtonesBlue { get; set; }
        public SliderViewModel HighlightsRed { get; set; }
        public SliderViewModel HighlightsGreen { get; set; }
        public SliderViewModel HighlightsBlue { get; set; }

        #endregion

        #region [  c-tor  ]

        public ColorBalanceViewModel(ColorBalance model)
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
        /// Order follows the properties: each range's red, green and blue before the next range. A
        /// null model throws on the first read.
        /// </summary>
        private void Init()
        {
            ShadowsRed = new SliderViewModel(_model.ShadowsRed);
            ShadowsGreen = new SliderViewModel(_model.ShadowsGreen);
            ShadowsBlue = new SliderViewModel(_model.ShadowsBlue);
            MidtonesRed = new SliderViewModel(_model.MidtonesRed);
            MidtonesGreen = new SliderViewModel(_model.MidtonesGreen);
            MidtonesBlue = new SliderViewModel(_model.MidtonesBlue);
            HighlightsRed = new SliderViewModel(_model.HighlightsRed);
            HighlightsGreen = new SliderViewModel(_model.HighlightsGreen);
            HighlightsBlue = new SliderViewModel(_model.HighlightsBlue);
        }

        #endregion
    }
}
