/*
 * Wraps a HueShift model with a single Hue slider, created by Init in the constructor. GetModel
 * returns the model that was passed in.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class HueShiftViewModel : BaseFilterViewModel
    {
        #region members
             private HueShift _model;
        #endregion // members

        #region constructor

        public HueShiftViewModel(HueShift model)
        {
            _model = model;

            Init();
        }

        #endregion // constructor

        #region  properties
             public SliderViewModel Hue { get; set; }
        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        private void Init()
        {
            // This is the only control the view model creates, and it is bound to the model's Hue
            // value.
            Hue = new SliderViewModel(_model.Hue);
        }
        #endregion
    }
}
