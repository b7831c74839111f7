using Luminar.Filters.Models;
using Prism.Commands;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    /// <summary>
    /// A numeric box for one hue, saturation or lightness value. UpdateValueCommand writes no
    /// history step: the colour's owner sets all three boxes and then adds one step for the colour.
    /// A direct edit of the box commits through CommitCommand, with a step.
    /// </summary>
    public class ColorboxViewModel : BaseEffectViewModel
    {
        #region [  Fields  ]

        private DelegateCommand<double?> _commitCommand;

        #endregion

        #region [  Properties  ]

        public DelegateCommand<double?> CommitCommand => _commitCommand ?? (_commitCommand = new DelegateCommand<double?>(update => base.UpdateValueCommandExecute(update)));

        #endregion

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
