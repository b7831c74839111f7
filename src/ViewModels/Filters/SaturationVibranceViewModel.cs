/*
 * Turns a saturation/vibrance model into two sliders, Saturation and Vibrance, created in the
 * constructor once the model is stored, since Init reads from that field; GetModel returns the
 * stored model so code using the base filter type reaches the same instance.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class SaturationVibranceViewModel : BaseFilterViewModel
    {
        #region Data member

        private SaturationVibrance _model;

        #endregion Data member

        #region Public Properties

        public SliderViewModel Saturation { get; set; }

        public SliderViewModel Vibrance { get; set; }

        #endregion Public Properties

        public SaturationVibranceViewModel(SaturationVibrance model)
        {
            _model = model;
            Init();
        }

        #region Public Methods

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        #endregion Public Methods

        #region Private Methods

        private void Init()
        {
            Saturation = new SliderViewModel(_model.Saturation);
            Vibrance = new SliderViewModel(_model.Vibrance);
        }

        #endregion Private Methods
    }
}
