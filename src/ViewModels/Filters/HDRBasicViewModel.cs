/*
 * Maps an HDRBasic model onto ten sliders, one for each model value from Temperature through
 * Blacks. The constructor stores the model and calls Init, which creates every slider from the
 * model member of the same name. GetModel returns that model to callers of the base class.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class HDRBasicViewModel : BaseFilterViewModel
    {
        #region members
            private HDRBasic _model;
        #endregion // members
        #region constructor

        public HDRBasicViewModel(HDRBasic model)
        {
            _model = model;

            // Init needs _model to be set; if the model is null, creating the first slider throws
            // a NullReferenceException.
            Init();
        }

        #endregion // constructor

        #region  properties
        
        public SliderViewModel Temperature { get; set; }
        public SliderViewModel Tint { get; set; }
        public SliderViewModel Exposure { get; set; }
        public SliderViewModel Contrast { get; set; }
        public SliderViewModel Clarity { get; set; }
        public SliderViewModel SmartTone { get; set; }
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
        /// <summary>
        /// Sliders are created in the same order as the properties are declared, Temperature first
        /// and Blacks last, and each property takes the same-named model value.
        /// </summary>
        private void Init()
        {
            Temperature = new SliderViewModel(_model.Temperature);
            Tint = new SliderViewModel(_model.Tint);
            Exposure = new SliderViewModel(_model.Exposure);
            Contrast = new SliderViewModel(_model.Contrast);
            Clarity = new SliderViewModel(_model.Clarity);
            SmartTone = new SliderViewModel(_model.SmartTone);
            Highlights = new SliderViewModel(_model.Highlights);
            Shadows = new SliderViewModel(_model.Shadows);
            Whites = new SliderViewModel(_model.Whites);
            Blacks = new SliderViewModel(_model.Blacks);
        }
        #endregion
    }
}
