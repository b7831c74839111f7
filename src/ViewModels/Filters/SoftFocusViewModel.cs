/*
 * Builds the soft focus controls from its model: a type combobox whose options come from the base
 * class lookup keyed by the SoftFocusType property name, plus Amount and Brightness sliders.
 * GetModel returns the model passed in.
 */
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;
using System.Collections.Generic;

namespace Luminar.Filters.ViewModels.Filters
{
    public class SoftFocusViewModel : BaseFilterViewModel
    {
        private SoftFocus _model;

        public SoftFocusViewModel(SoftFocus model)
        {
            _model = model;
            Init();
        }

        #region Public Properties

        public ComboboxViewModel SoftFocusType { get; set; }

        public SliderViewModel Amount { get; set; }

        public SliderViewModel Brightness { get; set; }

        #endregion Public Properties

        #region BaseFilter

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        #endregion BaseFilter

        #region PrivateMethods

        private void Init()
        {
            // If the lookup result is not a List<string>, the as cast passes null to the combobox.
            List<string> expandedValues =
                GetExpandedEffectData(nameof(SoftFocus.SoftFocusType)) as List<string>;
            SoftFocusType = new ComboboxViewModel(_model.SoftFocusType, expandedValues);
            Amount = new SliderViewModel(_model.Amount);
            Brightness = new SliderViewModel(_model.Brightness);
        }

        #endregion
    }
}
