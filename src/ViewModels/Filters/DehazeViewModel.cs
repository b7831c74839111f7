/*
 * Exposes the Dehaze model's Amount value as a slider, built once in the constructor, and returns
 * the model through GetModel.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class DehazeViewModel : BaseFilterViewModel
    {
        #region [  Fields  ]

        private Dehaze _model;

        #endregion

        #region [  Properties  ]

        public SliderViewModel Amount { get; set; }

        #endregion

        #region [  c-tor  ]

        public DehazeViewModel(Dehaze model)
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
        /// Depends on _model having been assigned just before; a null model throws here.
        /// </summary>
        private void Init()
        {
            Amount = new SliderViewModel(_model.Amount);
        }

        #endregion
    }
}
