/*
 * Wraps a sharpening model in four sliders, Amount, Radius, Masking and Dehalo, each built from
 * the matching model value during construction. The model field must be assigned before Init runs
 * because every slider reads from it, and GetModel returns that model to callers holding the base
 * filter type.
 */
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class SharpeningViewModel : BaseFilterViewModel
    {
        #region Data member

        private Sharpening _model;

        #endregion Data member

        public SharpeningViewModel(Sharpening model)
        {
            _model = model;
            Init();
        }

        #region Public Properties

        public SliderViewModel Amount { get; set; }

        public SliderViewModel Radius { get; set; }

        public SliderViewModel Masking { get; set; }

        public SliderViewModel Dehalo { get; set; }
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
            Amount = new SliderViewModel(_model.Amount);
            Radius = new SliderViewModel(_model.Radius);
            Masking = new SliderViewModel(_model.Masking);
            Dehalo = new SliderViewModel(_model.Dehalo);
        }

        #endregion Private Methods
    }
}
