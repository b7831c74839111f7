/*
 * Builds Amount, Smooth and Boost sliders from a denoise model during construction, so the
 * properties are set before any binding reads them; GetModel returns that same model instance to
 * code working through the base filter type.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class QuickDenoiseViewModel : BaseFilterViewModel
    {
        private QuickDenoise _model;

        public QuickDenoiseViewModel(QuickDenoise model)
        {
            _model = model;
            Init();
        }

        #region BaseFilter

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        #endregion BaseFilter

        #region Public Properties

        public SliderViewModel Amount { get; set; }

        public SliderViewModel Smooth { get; set; }

        public SliderViewModel Boost { get; set; }

        #endregion Public Properties

        #region Private methods

        private void Init()
        {
            Amount = new SliderViewModel(_model.Amount);
            Smooth = new SliderViewModel(_model.Smooth);
            Boost = new SliderViewModel(_model.Boost);
        }

        #endregion Private methods
    }
}
