/*
 * Wraps a photo filter model for the UI, building three sliders and one combobox from the model's
 * values when the view model is constructed. The combobox options come from the base class lookup
 * keyed by the PreserveLuminosity property name. GetModel hands the same model back to code that
 * works through the base filter type.
 */
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;
using System.Collections.Generic;

namespace Luminar.Filters.ViewModels.Filters
{
    public class PhotoFilterViewModel : BaseFilterViewModel
    {
        private PhotoFilter _model;

        public PhotoFilterViewModel(PhotoFilter model)
        {
            _model = model;
            Init();
        }

        #region Public Properties

        public SliderViewModel Amount { get; set; }

        public SliderViewModel Hue { get; set; }

        public SliderViewModel Saturation { get; set; }

        public ComboboxViewModel PreserveLuminosity { get; set; }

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
            Amount = new SliderViewModel(_model.Amount);
            Hue = new SliderViewModel(_model.Hue);
            Saturation = new SliderViewModel(_model.Saturation);

            // The as cast yields null when the lookup returns anything other than a List<string>,
            // and that null is passed to the combobox unchanged.
            List<string> expandedValues =
                GetExpandedEffectData(nameof(PhotoFilter.PreserveLuminosity)) as List<string>;
            PreserveLuminosity = new ComboboxViewModel(_model.PreserveLuminosity, expandedValues);
        }

        #endregion
    }
}
