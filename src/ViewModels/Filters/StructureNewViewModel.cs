/*
 * Holds a structure model and returns it from GetModel; the view model builds no sliders or other
 * control view models of its own and has no Init step.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class StructureNewViewModel : BaseFilterViewModel
    {
        #region Data member

        private StructureNew _model;

        #endregion Data member

        #region Constructor

        public StructureNewViewModel(StructureNew model)
        {
            _model = model;
        }

        #endregion Constructor

        #region BaseFilter

        public override Models.FilterModel GetModel() => _model;

        #endregion BaseFilter
    }
}
