/*
 * Exposes the Clarity model's single Amount value as a slider and returns the model through
 * GetModel so the base filter view model can reach it.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class ClarityViewModel : BaseFilterViewModel
    {
        #region [  Fields  ]

        private Clarity _model;

        #endregion

        #region [  Properties  ]

        public SliderViewModel Amount { get; set; }

        #endregion

        #region [  c-tor  ]

        public ClarityViewModel(Clarity model)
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
        /// Runs from the constructor after _model is set; a null model throws here.
        /// </summary>
        private void Init()
        {
            Amount = new SliderViewModel(_model.Amount);
        }

        #endregion
    }
}
