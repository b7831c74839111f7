/*
 * Wraps a structure model in Amount, Softness and Boost sliders, created from the matching model
 * values once the constructor has stored the model, since Init reads them from that field.
 * GetModel returns the stored model, so base filter code acts on the same instance.
 */
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class StructureViewModel : BaseFilterViewModel
    {
        #region Data member

        private Structure _model;

        #endregion Data member

        public StructureViewModel(Structure model)
        {
            _model = model;
            Init();
        }

        #region Public Properties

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
            Amount = new SliderViewModel(_model.Amount);
            Softness = new SliderViewModel(_model.Softness);
            Boost = new SliderViewModel(_model.Boost);
        }
        #endregion Private Methods
    }
}
