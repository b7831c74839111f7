/*
 * Exposes a soft glow model as four sliders, Amount, Smoothness, Brightness and Warmth, each
 * created from the matching model value when the view model is constructed. Init depends on the
 * model field being set first, and GetModel returns that same model to code using the base filter
 * type.
 */
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class SoftGlowViewModel : BaseFilterViewModel
    {
        private SoftGlow _model;

        public SoftGlowViewModel(SoftGlow model)
        {
            _model = model;
            Init();
        }

        #region Public Properties

        public SliderViewModel Amount { get; set; }

        public SliderViewModel Smoothness { get; set; }

        public SliderViewModel Brightness { get; set; }

        public SliderViewModel Warmth { get; set; }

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
            Smoothness = new SliderViewModel(_model.Smoothness);
            Brightness = new SliderViewModel(_model.Brightness);
            Warmth = new SliderViewModel(_model.Warmth);
        }

        #endregion
    }
}
