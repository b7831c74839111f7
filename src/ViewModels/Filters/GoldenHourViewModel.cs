/*
 * Gives a GoldenHour model's Amount and Saturation values one SliderViewModel each, built in the
 * constructor through Init. GetModel returns the wrapped model for the base filter view model.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class GoldenHourViewModel : BaseFilterViewModel
    {
        #region members
             private GoldenHour _model;
        #endregion // members

        #region constructor

        public GoldenHourViewModel(GoldenHour model)
        {
            _model = model;

            // Both sliders are created here, so for a non-null model neither property is null
            // after construction.
            Init();
        }

        #endregion // constructor

        #region  properties
       
        public SliderViewModel Amount { get; set; }
        public SliderViewModel Saturation { get; set; }

        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        private void Init()
        {
            Amount = new SliderViewModel(_model.Amount);
            Saturation = new SliderViewModel(_model.Saturation);
        }
        #endregion
    }
}
