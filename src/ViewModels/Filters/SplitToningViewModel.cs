/*
 * Presents a split toning model as six sliders: an overall Amount, hue and saturation for
 * highlights, hue and saturation for shadows, and Balance. The constructor stores the model before
 * calling Init, which reads every slider value from that field. GetModel returns the stored model,
 * so code holding the base filter type works on the same instance the sliders were built from.
 */
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class SplitToningViewModel : BaseFilterViewModel
    {
        private SplitToning _model;

        public SplitToningViewModel(SplitToning model)
        {
            _model = model;
            Init();
        }

        #region Public Properties

        public SliderViewModel Amount { get; set; }

        public SliderViewModel HighlightsHue { get; set; }

        public SliderViewModel HighlightsSaturation { get; set; }

        public SliderViewModel ShadowsHue { get; set; }

        public SliderViewModel ShadowsSaturation { get; set; }

        public SliderViewModel Balance { get; set; }

        #endregion Public Properties

        #region BaseFilter

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        #endregion BaseFilter

        #region PrivateMethods

        private void Init()
        {
            Amount = new SliderViewModel(_model.Amount);
            HighlightsHue = new SliderViewModel(_model.HighlightsHue);
            HighlightsSaturation = new SliderViewModel(_model.HighlightsSaturation);
            ShadowsHue = new SliderViewModel(_model.ShadowsHue);
            ShadowsSaturation = new SliderViewModel(_model.ShadowsSaturation);
            Balance = new SliderViewModel(_model.Balance);
        }

        #endregion
    }
}
