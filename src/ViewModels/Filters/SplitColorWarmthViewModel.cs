/*
 * Wraps a split color warmth model in WarmColors and CoolColors sliders, built from the model's
 * values in the constructor after the model is stored; GetModel returns the same instance, so base
 * filter code and this view model share it.
 */
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class SplitColorWarmthViewModel : BaseFilterViewModel
    {
        private SplitColorWarmth _model;

        public SplitColorWarmthViewModel(SplitColorWarmth model)
        {
            _model = model;
            Init();
        }

        #region Public Properties

        public SliderViewModel WarmColors { get; set; }

        public SliderViewModel CoolColors { get; set; }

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
            WarmColors = new SliderViewModel(_model.WarmColors);
            CoolColors = new SliderViewModel(_model.CoolColors);
        }

        #endregion
    }
}
