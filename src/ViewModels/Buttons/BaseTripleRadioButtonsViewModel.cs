/*
 * Abstract view model for a group of up to three selectable buttons. Subclasses supply the
 * captions, say whether a third button exists, and define what each button's command does. This
 * base builds one command per button on first use and holds a nullable checked flag for each
 * button. Nothing here ties the three flags together, so keeping only one button checked is left
 * to the subclass commands or to callers of SetButtonsState.
 */
using Prism.Commands;
using Prism.Events;
using Common.Core.Extensions;
using Luminar.Filters.ViewModels.Base;
using Unity;
using System.Runtime.CompilerServices;

namespace Luminar.Filters.ViewModels.Buttons
{
    public abstract class BaseTripleRadioButtonsViewModel : BaseFilterItem
    {
        #region Fields

        /// <summary>
        /// Nullable, so a button can be neither checked nor unchecked; each flag stays null until
        /// something sets it.
        /// </summary>
        private bool? _firstButtonChecked;
        private bool? _secondButtonChecked;
        private bool? _thirdButtonChecked;
        private DelegateCommand _firstButtonCommand;
        private DelegateCommand _secondButtonCommand;
        private DelegateCommand _thirdButtonCommand;

        #endregion

        #region Properties

        public abstract string FirstButtonText { get; }

        public abstract string SecondButtonText { get; }

        public abstract string ThirdButtonText { get; }

        public abstract bool HasThirdButton { get; }

        #endregion

        #region Commands

        public DelegateCommand FirstButtonCommand
        {
            get
            {
                // Created on the first read and reused after that, so every binding gets the same
                // command instance.
                return _firstButtonCommand ?? (_firstButtonCommand = new DelegateCommand(FirstButtonCommandExecute));
            }
        }

        protected abstract void FirstButtonCommandExecute();

        public DelegateCommand SecondButtonCommand
        {
            get
            {
                return _secondButtonCommand ?? (_secondButtonCommand = new DelegateCommand(SecondButtonCommandExecute));
            }
        }

        protected abstract void SecondButtonCommandExecute();

        public DelegateCommand ThirdButtonCommand
        {
            get
            {
                return _thirdButtonCommand ?? (_thirdButtonCommand = new DelegateCommand(ThirdButtonCommandExecute));
            }
        }

        protected abstract void ThirdButtonCommandExecute();

        #endregion

        #region Properties

        public bool? FirstButtonChecked
        {
            get
            {
                return _firstButtonChecked;
            }

            set
            {
                SetProperty(ref _firstButtonChecked, value);
            }
        }

        public bool? SecondButtonChecked
        {
            get
            {
                return _secondButtonChecked;
            }

            set
            {
                SetProperty(ref _secondButtonChecked, value);
            }
        }

        public bool? ThirdButtonChecked
        {
            get
            {
                return _thirdButtonChecked;
            }

            set
            {
                SetProperty(ref _thirdButtonChecked, value);
            }
        }


        /// <summary>
        /// Only marks the first button as checked; the second and third flags keep whatever values
        /// they already have.
        /// </summary>
        public void UpdateButtonsState()
        {
            FirstButtonChecked = true;
        }

        /// <summary>
        /// Puts the first two buttons in opposite states: false gives First=false and Second=true.
        /// The third flag is not touched.
        /// </summary>
        public void SetButtonsState(bool isFirstChecked)
        {
            FirstButtonChecked = isFirstChecked;
            SecondButtonChecked = !isFirstChecked;
        }

        #endregion
    }
}
