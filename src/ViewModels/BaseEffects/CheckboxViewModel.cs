using Luminar.Filters.Models;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    /// <summary>
    /// A check box over a 0/1 effect: checking commits 1, unchecking 0, through the toggle's
    /// commit (and its WriteToHistory handler when one is set).
    /// </summary>
    public class CheckboxViewModel : ToggleButtonViewModel
    {
        #region [  Properties  ]

        public bool IsChecked
        {
            get => Value > 0.5;
            set => UpdateValueCommandExecute(value ? 1d : 0d);
        }

        #endregion

        #region [  c-tor  ]

        public CheckboxViewModel(EffectModel model) : base(model)
        {
        }

        #endregion

        #region [  Methods  ]

        protected override void OnModelValueChanged()
        {
            base.OnModelValueChanged();
            RaisePropertyChanged(nameof(IsChecked));
        }

        #endregion
    }
}
