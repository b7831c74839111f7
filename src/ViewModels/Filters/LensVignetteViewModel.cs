/*
 * Holds a LensVignette model and returns it from GetModel; the constructor only stores the model
 * and creates no slider or other control.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class LensVignetteViewModel : BaseFilterViewModel
    {
        private LensVignette _model;
        public LensVignetteViewModel(LensVignette model)
        {
            _model = model;
        }

        public override FilterModel GetModel()
        {
            return _model;
        }
    }
}
