/*
 * Abstract base for a toggle-style button whose caption is fixed at construction. Subclasses
 * decide what the check command does, and IsChecked and IsEnabled are change-notifying flags that
 * the command and the view can read or set.
 */
using Common.Core.Extensions;
using Luminar.Filters.ViewModels.Base;
using Prism.Commands;
using Prism.Events;
using Unity;

namespace Luminar.Filters.ViewModels.Buttons
{
    public abstract class CheckButtonViewModel : BaseFilterItem
    {
        #region Fields

        private DelegateCommand _checkCommand;
        private bool? _isChecked;
	    private bool _isEnabled = true;
	    #endregion

	    #region Constructors

		protected CheckButtonViewModel(string buttonText)
        {
            ButtonText = buttonText;
        }

        #endregion

        #region Properties
        public string ButtonText { get; }

        #endregion

        #region Commands

        public DelegateCommand CheckCommand
        {
            get
            {
                // Created on first read and reused; it has no can-execute delegate, so it can run
                // whatever IsEnabled holds.
                return _checkCommand ?? (_checkCommand = new DelegateCommand(CheckCommandExecute));
            }
        }

        public bool? IsChecked
        {
            get
            {
                return _isChecked;
            }

            set
            {
                // Null counts as its own state, so a move between null and false also raises the
                // notification.
                if (_isChecked != value)
                {
                    _isChecked = value;
                    RaisePropertyChanged(nameof(IsChecked));
                }
            }
        }

        protected abstract void CheckCommandExecute();

	    public bool IsEnabled
	    {
		    get => _isEnabled;
		    set
		    {
			    if (_isEnabled != value)
			    {
				    _isEnabled = value;
				    RaisePropertyChanged(nameof(IsEnabled));
			    }
		    }
	    }

		#endregion
	}
}
