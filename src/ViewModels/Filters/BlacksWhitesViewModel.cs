/*
 * Shows the blacks and whites filter as two sliders, one for whites and one for blacks. Init
 * creates each slider once from the matching effect of the constructor's model, and GetModel
 * returns that model.
 */
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class BlacksWhitesViewModel : BaseFilterViewModel
    {
        private BlacksWhites _model;

        public BlacksWhitesViewModel(BlacksWhites model)
        {
            _model = model;
            Init();
        }

        public SliderViewModel Whites { get; set; }
        public SliderViewModel Blacks { get; set; }

        public override FilterModel GetModel()
        {
            return _model;
        }

        private void Init()
        {
            Whites = new SliderViewModel(_model.Whites);
            Blacks = new SliderViewModel(_model.Blacks);
        }
    }
}
