/*
 * Shows the vividness and warmth filter as two sliders, each built once in Init from the matching
 * effect of the constructor's model. GetModel returns that model unchanged.
 */
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class BrillianceWarmthViewModel : BaseFilterViewModel
    {
        private BrillianceWarmth _model;

        public BrillianceWarmthViewModel(BrillianceWarmth model)
        {
            _model = model;
            Init();
        }

        public SliderViewModel Vividness { get; set; }
        public SliderViewModel Warmth { get; set; }

        public override FilterModel GetModel()
        {
            return _model;
        }

        private void Init()
        {
            Vividness = new SliderViewModel(_model.Vividness);
            Warmth = new SliderViewModel(_model.Warmth);
        }
    }
}
