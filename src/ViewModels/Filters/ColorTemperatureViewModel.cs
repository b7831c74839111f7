/*
 * Reuses the white-balance container view model unchanged, passing the ColorTemperature model
 * straight to its base constructor.
 */
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class ColorTemperatureViewModel : WhiteBalanceContainerViewModel
    {
        #region [  c-tor  ]

        public ColorTemperatureViewModel(ColorTemperature model) : base(model)
        {
        }

        #endregion
    }
}
