/*
 * Builds the UI state for an OrtonEffect model: a combobox for OrtonType and five sliders, Amount,
 * Softness, Brightness, Contrast and Saturation. Init runs in the constructor, takes the combobox
 * choices from the base class's expanded effect data under the key "OrtonType", and creates each
 * slider from the same-named model value.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;
using System.Collections.Generic;

namespace Luminar.Filters.ViewModels.Filters
{
    public class OrtonEffectViewModel : BaseFilterViewModel
    {
        #region members
             private OrtonEffect _model;
       #endregion // members

        #region constructor

        public OrtonEffectViewModel(OrtonEffect model)
        {
            _model = model;

            Init();
        }

        #endregion // constructor

        #region  properties

        public ComboboxViewModel OrtonType { get; set; }
        public SliderViewModel Amount { get; set; }
        public SliderViewModel Softness { get; set; }
        public SliderViewModel Brightness { get; set; }
        public SliderViewModel Contrast { get; set; }
        public SliderViewModel Saturation { get; set; }

        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        private void Init()
        {
            // If the fetched data is not a List<string>, the as cast gives null instead of
            // throwing, and that null is passed on to the combobox constructor below.
            var ortonTypes = GetExpandedEffectData("OrtonType") as List<string>;
            OrtonType = new ComboboxViewModel(_model.OrtonType, ortonTypes);
            Amount = new SliderViewModel(_model.Amount);
            Softness = new SliderViewModel(_model.Softness);
            Brightness = new SliderViewModel(_model.Brightness);
            Contrast = new SliderViewModel(_model.Contrast);
            Saturation = new SliderViewModel(_model.Saturation);
        }
        #endregion
    }
}
