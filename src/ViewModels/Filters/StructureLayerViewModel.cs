/*
 * Turns a structure layer model into five sliders, two for micro detail (MicroAmount,
 * MicroSoftness) and three for the main structure (Amount, Softness, Boost). They are created from
 * the model's values during construction, after the model is stored, because Init reads every
 * value from that field. GetModel returns the stored model for code working with the base filter
 * type.
 */
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    #region Data member

    public class StructureLayerViewModel : BaseFilterViewModel
    {
        private StructureLayer _model;

        #endregion Data member

        public StructureLayerViewModel(StructureLayer model)
        {
            _model = model;
            Init();
        }

        #region Public Properties

        public SliderViewModel MicroAmount { get; set; }

        public SliderViewModel MicroSoftness { get; set; }

        public SliderViewModel Amount { get; set; }

        public SliderViewModel Softness { get; set; }

        public SliderViewModel Boost { get; set; }
        #endregion Public Properties

        #region BaseFilter

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        #endregion BaseFilter

        #region Private Methods

        private void Init()
        {
            MicroAmount = new SliderViewModel(_model.MicroAmount);
            MicroSoftness = new SliderViewModel(_model.MicroSoftness);
            Amount = new SliderViewModel(_model.Amount);
            Boost = new SliderViewModel(_model.Boost);
            Softness = new SliderViewModel(_model.Softness);
        }
        #endregion Private Methods
    }
}
