/*
 * Wraps a FoliageEnhancer model with two sliders, Hue and Amount. Init creates them from the
 * matching model values as soon as the constructor has stored the model, and GetModel returns that
 * stored model.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class FoliageEnhancerViewModel : BaseFilterViewModel
    {
        #region members
             private FoliageEnhancer _model;
        #endregion // members

        #region constructor

        public FoliageEnhancerViewModel(FoliageEnhancer model)
        {
            _model = model;

            // This call must follow the assignment above, since Init reads both values from
            // _model.
            Init();
        }

        #endregion // constructor

        #region  properties
        public SliderViewModel Hue { get; set; }
        public SliderViewModel Amount { get; set; }
        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        private void Init()
        {
            Hue = new SliderViewModel(_model.Hue);
            Amount = new SliderViewModel(_model.Amount);
        }
        #endregion
    }
}
