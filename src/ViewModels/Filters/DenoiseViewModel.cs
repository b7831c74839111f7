/*
 * Builds sliders for the Denoise model's luminosity, colour and boost values at construction time
 * and returns the model through GetModel.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class DenoiseViewModel : BaseFilterViewModel
    {
        #region [  Fields  ]

        private Denoise _model;

        #endregion

        #region [  Properties  ]

        public SliderViewModel Luminosity { get; set; }
        public SliderViewModel Color { get; set; }
        public SliderViewModel Boost { get; set; }

        #endregion

        #region [  c-tor  ]

        public DenoiseViewModel(Denoise model)
        {
            _model = model;
            Init();
        }

        #endregion

        #region [  Methods  ]

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        /// <summary>
        /// Called only from the constructor, once _model is set; the three slider properties remain
        /// null before that, and a null model throws on the first read.
        /// </summary>
        private void Init()
        {  
            Luminosity = new SliderViewModel(_model.Luminosity);
            Color = new SliderViewModel(_model.Color);
            Boost = new SliderViewModel(_model.Boost);
        }
        #endregion
    }
}
