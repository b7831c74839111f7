/*
 * Wraps a Microstructure model with Amount and Softness sliders, but only when the model is
 * non-null and has at least one entry in Effects. Otherwise both properties stay null, and
 * GetModel returns the model as given, which may be null.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class MicrostructureViewModel : BaseFilterViewModel
    {
        #region members
        private Microstructure _model;
        #endregion // members

        #region constructor

        public MicrostructureViewModel(Microstructure model)
        {
            _model = model;

            // The null test comes first, so a null model returns here without reading Effects. A
            // model whose Effects.Count is 0 also returns early and skips Init.
            if (model == null || model.Effects.Count == 0)
            {
                return;
            }

            Init();
        }

        #endregion // constructor

        #region  properties

        public SliderViewModel Amount { get; set; }
        public SliderViewModel Softness { get; set; }

        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        private void Init()
        {
            Amount = new SliderViewModel(_model.Amount);
            Softness = new SliderViewModel(_model.Softness);
        }
        #endregion
    }
}
