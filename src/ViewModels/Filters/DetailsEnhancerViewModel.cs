/*
 * Exposes the DetailsEnhancer model's small, medium and large detail, highlight-protection and
 * masking values as sliders and returns the model through GetModel.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class DetailsEnhancerViewModel : BaseFilterViewModel
    {
        #region [  Fields  ]

        private DetailsEnhancer _model;

        #endregion

        #region [  Properties  ]

        public SliderViewModel SmallDetails { get; set; }
        public SliderViewModel MediumDetails { get; set; }
        public SliderViewModel LargeDetails { get; set; }
        public SliderViewModel HighlightsProtection { get; set; }
        public SliderViewModel Masking { get; set; }

        #endregion

        #region [  c-tor  ]

        public DetailsEnhancerViewModel(DetailsEnhancer model)
        {
            _model = model;

            // Sliders are built only for a non-null model whose Effects collection has entries.
            // Otherwise every slider property stays null, while _model is still stored, even when
            // null, and GetModel returns it.
            if (model != null && model.Effects.Count != 0)
            {
                Init();
            }
        }

        #endregion

        #region [  Methods  ]

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        private void Init()
        {
            SmallDetails = new SliderViewModel(_model.SmallDetails);
            MediumDetails = new SliderViewModel(_model.MediumDetails);
            LargeDetails = new SliderViewModel(_model.LargeDetails);
            HighlightsProtection = new SliderViewModel(_model.HighlightsProtection);
            Masking = new SliderViewModel(_model.Masking);
        }

        #endregion
    }
}
