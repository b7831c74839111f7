/*
 * Presents an Exposure model's ExposureEffect value as one slider created in the constructor, and
 * returns the model from GetModel.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class ExposureViewModel : BaseFilterViewModel
    {
        #region members
            private Exposure _model;
        #endregion // members

        #region constructor

        public ExposureViewModel(Exposure model)
        {
            _model = model;

            Init();
        }

        #endregion // constructor

        #region  properties

        /// <summary>
        /// This property shares its name with the model type Exposure, but it is bound to
        /// _model.ExposureEffect, not to a member called Exposure.
        /// </summary>
        public SliderViewModel Exposure { get; set; }

        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        private void Init()
        {
            Exposure = new SliderViewModel(_model.ExposureEffect);
        }
        #endregion
    }
}
