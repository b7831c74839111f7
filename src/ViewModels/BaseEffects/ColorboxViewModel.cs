using Luminar.Filters.Models;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    /// <summary>
    /// A numeric box for one hue, saturation or lightness value. Its commit writes no history
    /// step: the colour's owner sets all three boxes and then adds one step for the colour.
    /// </summary>
    public class ColorboxViewModel : BaseEffectViewModel
    {
        #region [  c-tor  ]

        public ColorboxViewModel(EffectModel model) : base(model)
        {
        }

        #endregion

        #region [  Methods  ]

        protected override void UpdateValueCommandExecute(double? update)
        {
            if (update == null)
            {
                return;
            }

            _model.UpdateValue(update.Value, false);
        }

        #endregion
    }
}
