/*
 * Wraps a Dramatic filter model for the UI by giving each of its five adjustable values its own
 * SliderViewModel. The constructor stores the model and then calls Init, so all five sliders exist
 * once construction returns. GetModel hands the same model object back to callers of the base
 * class.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class DramaticViewModel : BaseFilterViewModel
    {
        #region members
             private Models.Filters.Dramatic _model;
        #endregion // members

        #region constructor

        public DramaticViewModel(Models.Filters.Dramatic model)
        {
            _model = model;

            // Init reads _model, so the field must be assigned before this call; a null model
            // throws here.
            Init();
        }

        #endregion // constructor

        #region  properties

        public SliderViewModel Amount { get; set; }
        public SliderViewModel Contrast { get; set; }
        public SliderViewModel LocalContrast { get; set; }
        public SliderViewModel Brightness { get; set; }
        public SliderViewModel Saturation { get; set; }

        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        private void Init()
        {
            Amount = new SliderViewModel(_model.Amount);
            Contrast = new SliderViewModel(_model.Contrast);
            LocalContrast = new SliderViewModel(_model.LocalContrast);
            Brightness = new SliderViewModel(_model.Brightness);
            Saturation = new SliderViewModel(_model.Saturation);
                
        }
        #endregion
    }
}
