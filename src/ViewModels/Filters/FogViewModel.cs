/*
 * Builds the UI state for a Fog model: a combobox for FogType and a slider for Amount, both made
 * in Init during construction. The combobox's choices come from the base class's expanded effect
 * data under the key "FogType".
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;
using System.Collections.Generic;

namespace Luminar.Filters.ViewModels.Filters
{
    public class FogViewModel : BaseFilterViewModel
    {
        #region members
             private Fog _model;
        #endregion // members

        #region constructor

        public FogViewModel(Fog model)
        {
            _model = model;

            Init();
        }

        #endregion // constructor

        #region  properties

        public ComboboxViewModel FogType { get; set; }
        public SliderViewModel Amount { get; set; }

        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        private void Init()
        {
            // The as cast gives null instead of throwing when the data is not a List<string>, and
            // that null is then passed to the combobox.
            var fogTypes = GetExpandedEffectData("FogType") as List<string>;
            FogType = new ComboboxViewModel(_model.FogType, fogTypes);
            Amount = new SliderViewModel(_model.Amount);
        }
        #endregion
    }
}
