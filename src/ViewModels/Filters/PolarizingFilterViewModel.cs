/*
 * Exposes a polarizing filter model through a single Amount slider, created in the constructor
 * from the model's Amount value; GetModel returns the model passed in, so this view model and any
 * other holder share one instance.
 */
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class PolarizingFilterViewModel : BaseFilterViewModel
    {
        private PolarizingFilter _model;

        public PolarizingFilterViewModel(PolarizingFilter model)
        {
            _model = model;
            Init();
        }

        #region Public Properties

        public SliderViewModel Amount { get; set; }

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
        }

        #endregion
    }
}
