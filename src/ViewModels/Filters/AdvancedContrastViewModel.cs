/*
 * Shows the advanced contrast filter as three pairs of sliders, for highlights, midtones and
 * shadows, each pair holding a strength and a balance value. Init creates each slider once from
 * the matching effect of the model given to the constructor, and GetModel returns that same model.
 */
using Luminar.Filters.Models;
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class AdvancedContrastViewModel : BaseFilterViewModel
    {
        private AdvancedContrast _model;

        public AdvancedContrastViewModel(AdvancedContrast model)
        {
            _model = model;
            Init();
        }

        public SliderViewModel Highlights { get; set; }
        public SliderViewModel BalanceHighlights { get; set; }

        public SliderViewModel Midtones { get; set; }
        public SliderViewModel BalanceMidtones { get; set; }

        public SliderViewModel Shadows { get; set; }
        public SliderViewModel BalanceShadows { get; set; }

        public override FilterModel GetModel()
        {
            return _model;
        }

        /// <summary>
        /// Runs only from the constructor, after _model is set, because each slider is built from
        /// one of its effects.
        /// </summary>
        private void Init()
        {
            Highlights = new SliderViewModel(_model.Highlights);
            BalanceHighlights = new SliderViewModel(_model.BalanceHighlights);

            Midtones = new SliderViewModel(_model.Midtones);
            BalanceMidtones = new SliderViewModel(_model.BalanceMidtones);

            Shadows = new SliderViewModel(_model.Shadows);
            BalanceShadows = new SliderViewModel(_model.BalanceShadows);
        }
    }
}
