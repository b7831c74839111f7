/*
 * Top/bottom lighting panel: the constructor stores the filter model and wraps its Top and Bottom
 * effects in one slider view model each, and the base class reads the stored model through
 * GetModel.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class TopBottomLightingViewModel : BaseFilterViewModel
    {
        #region [  Fields  ]

        private TopBottomLighting _model;

        #endregion

        #region [  Properties  ]

        public SliderViewModel Top { get; set; }
        public SliderViewModel Bottom { get; set; }

        #endregion

        #region [  c-tor  ]

        public TopBottomLightingViewModel(TopBottomLighting model)
        {
            _model = model;
            // Must run after _model is assigned, because it reads the model's effects.
            Init();
        }

        #endregion

        #region [  Methods  ]

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        private void Init()
        {
            Top = new SliderViewModel(_model.Top);
            Bottom = new SliderViewModel(_model.Bottom);
        }

        #endregion
    }
}
