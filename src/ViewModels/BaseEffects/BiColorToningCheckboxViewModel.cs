using Luminar.Filters.Models;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    /// <summary>
    /// The on/off toggle of one toning colour; a check box of its own type so the view can draw it
    /// apart.
    /// </summary>
    public class BiColorToningCheckboxViewModel : CheckboxViewModel
    {
        #region [  c-tor  ]

        public BiColorToningCheckboxViewModel(EffectModel model) : base(model)
        {
        }

        #endregion
    }
}
