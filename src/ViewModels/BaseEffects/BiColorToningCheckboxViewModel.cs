using Luminar.Filters.Models;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    /// <summary>
    /// The on/off toggle of one toning colour; the view draws it as any other check box.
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
