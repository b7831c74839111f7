/*
 * Exposes the three values of a Grain model, Amount, Size and Roughness, as sliders. The
 * constructor stores the model first and then runs Init, which builds each slider from the
 * matching model value. GetModel returns the stored model.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class GrainViewModel : BaseFilterViewModel
    {
        #region members
             private Grain _model;
        #endregion // members

        #region constructor

        public GrainViewModel(Grain model)
        {
            _model = model;

            Init();
        }

        #endregion // constructor

        #region  properties

        public SliderViewModel Amount { get; set; }
        public SliderViewModel Size { get; set; }
        public SliderViewModel Roughness { get; set; }

        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        /// <summary>
        /// Each slider is built from the model member of the same name.
        /// </summary>
        private void Init()
        {
            Amount = new SliderViewModel(_model.Amount);
            Size = new SliderViewModel(_model.Size);
            Roughness = new SliderViewModel(_model.Roughness);
        }
        #endregion
    }
}
