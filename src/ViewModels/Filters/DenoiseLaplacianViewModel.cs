/*
 * Holds a DenoiseLaplacian model and returns it from GetModel; it builds no sliders, so this view
 * model offers the panel no controls of its own.
 */
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class DenoiseLaplacianViewModel : BaseFilterViewModel
    {
        #region [  Fields  ]

        private DenoiseLaplacian _model;

        #endregion

        #region [  c-tor  ]

        public DenoiseLaplacianViewModel(DenoiseLaplacian model)
        {
            _model = model;
        }

        #endregion

        #region [  Methods  ]

        public override Models.FilterModel GetModel()
        {
            return _model;
        }
        #endregion

    }
}
