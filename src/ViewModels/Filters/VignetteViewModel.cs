/*
 * Vignette panel: the constructor stores the filter model and gives each of its five effects
 * (amount, size, roundness, feather and inner brightness) its own slider view model, and the base
 * class reads the stored model through GetModel.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class VignetteViewModel : BaseFilterViewModel
    {
        #region [  Fields  ]

        private Vignette _model;

        #endregion

        #region [  Properties  ]

        public SliderViewModel Amount { get; set; }
        public SliderViewModel Size { get; set; }
        public SliderViewModel Roundness { get; set; }
        public SliderViewModel Feather { get; set; }
        public SliderViewModel InnerBrightness { get; set; }

        #endregion

        #region [  c-tor  ]

        public VignetteViewModel(Vignette model)
        {
            _model = model;
            // Must run after _model is assigned, because each slider reads one of that model's
            // effects.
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
            // Each slider subscribes to its own effect's events, so every effect is watched by
            // just one slider here.
            Amount = new SliderViewModel(_model.Amount);
            Size = new SliderViewModel(_model.Size);
            Roundness = new SliderViewModel(_model.Roundness);
            Feather = new SliderViewModel(_model.Feather);
            InnerBrightness = new SliderViewModel(_model.InnerBrightness);
        }

        #endregion
    }
}
