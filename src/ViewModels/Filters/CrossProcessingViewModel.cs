/*
 * Builds the cross-processing panel: a dropdown for the effect type, whose choices come from the
 * base class's expanded effect data, and a slider for the amount. Both are bound to values of the
 * stored model.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;
using System.Collections.Generic;

namespace Luminar.Filters.ViewModels.Filters
{
    public class CrossProcessingViewModel : BaseFilterViewModel
    {
        #region [  Fields  ]

        private CrossProcessing _model;

        #endregion

        #region [  Properties  ]

        public ComboboxViewModel EffectType { get; set; }
        public SliderViewModel Amount { get; set; }

        #endregion

        #region [  c-tor  ]

        public CrossProcessingViewModel(CrossProcessing model)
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

        private void Init()
        {
            // The as cast yields null when the data stored under EffectType is not a List<string>,
            // and that null is passed on to the combobox.
            var EffectList = GetExpandedEffectData(nameof(EffectType)) as List<string>;
            EffectType = new ComboboxViewModel(_model.EffectType, EffectList);
            Amount = new SliderViewModel(_model.Amount);
        }
        #endregion
    }
}
