/*
 * Exposes the single Boost value of a DynamicContrast model as a SliderViewModel built during
 * construction, and returns the wrapped model through GetModel.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class DynamicContrastViewModel : BaseFilterViewModel
    {
        #region members
            private DynamicContrast _model;
        #endregion // members

        #region constructor

        public DynamicContrastViewModel(DynamicContrast model)
        {
            _model = model;

            // Runs after _model is set because Init dereferences it; a null model would throw a
            // NullReferenceException here.
            Init();
        }

        #endregion // constructor

        #region  properties

        public SliderViewModel Boost { get; set; }

        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        private void Init()
        {
            Boost = new SliderViewModel(_model.Boost);
        }
        #endregion
    }
}
