/*
 * Wraps an HDRToneLayer model with four tone sliders, Highlights, Shadows, Whites and Blacks, each
 * built in Init from the same-named model value. HDRBasicViewModel exposes these same four names,
 * but here no other sliders are created.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class HDRToneLayerViewModel : BaseFilterViewModel
    {
        #region members
        private HDRToneLayer _model;
        #endregion // members

        #region constructor

        public HDRToneLayerViewModel(HDRToneLayer model)
        {
            _model = model;

            // Init runs last in the constructor so that it can read the stored _model.
            Init();
        }

        #endregion // constructor

        #region  properties

        public SliderViewModel Highlights { get; set; }
        public SliderViewModel Shadows { get; set; }
        public SliderViewModel Whites { get; set; }
        public SliderViewModel Blacks { get; set; }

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
            Whites = new SliderViewModel(_model.Whites);
            Blacks = new SliderViewModel(_model.Blacks);
        }
        #endregion
    }
}
