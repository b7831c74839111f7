/*
 * Exposes the Highlights and Shadows values of a HighlightsShadows model as two sliders, built
 * during construction through Init, and hands the model back from GetModel.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class HighlightsShadowsViewModel : BaseFilterViewModel
    {
        #region members
             private HighlightsShadows _model;
        #endregion // members

        #region constructor

        public HighlightsShadowsViewModel(HighlightsShadows model)
        {
            _model = model;

            // Init dereferences _model, so it runs only after the model is stored; a null model
            // throws here.
            Init();
        }

        #endregion // constructor

        #region  properties

        public SliderViewModel Highlights { get; set; }
        public SliderViewModel Shadows { get; set; }

        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        private void Init()
        {
            Highlights = new SliderViewModel(_model.Highlights);
            Shadows = new SliderViewModel(_model.Shadows);
        }
        #endregion
    }
}
