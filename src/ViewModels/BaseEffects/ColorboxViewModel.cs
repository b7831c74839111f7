using Luminar.Filters.Models;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    /// <summary>
    /// A numeric box for one hue, saturation or lightness value. Its commit writes a history step;
    /// SetValue writes none: the colour's owner sets all three boxes and then adds one step for the
    /// colour.
    /// </summary>
    public class ColorboxViewModel : BaseEffectViewModel
    {
        #region [  c-tor  ]

        public ColorboxViewModel(EffectModel model) : base(model)
        {
        }

        #endregion

        #region [  Methods  ]

        public void SetValue(double value)
        {
            _model.UpdateValue(value, false);
        }

        #endregion
    }
}
