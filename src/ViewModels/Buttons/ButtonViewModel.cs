/*
 * Abstract base for a single command button with a caption and an optional automation id.
 * Subclasses supply the action and may override the can-execute check that the command consults.
 */
using Common.Core.Extensions;
using Luminar.Filters.ViewModels.Base;
using Prism.Commands;
using Prism.Events;
using Unity;

namespace Luminar.Filters.ViewModels.Buttons
{
    public abstract class ButtonViewModel : BaseFilterItem
    {
        #region Fields
        private DelegateCommand _buttonCommand;
	    private bool _isEnabled = true;
        #endregion

        protected ButtonViewModel(string buttonText, string automationId = null)
        {
            ButtonText = buttonText;
            AutomationId = automationId;
        }

	    #region Properties
        public string ButtonText { get; set; }
        public string AutomationId { get; }
        #endregion

        #region Commands
        protected abstract void ButtonCommandExecute();

        public DelegateCommand ButtonCommand
        {
            get
            {
                // Built once with both the execute and the can-execute delegate, so
                // RaiseButtonCanExecuteChanged acts on this same instance.
                return _buttonCommand ?? (_buttonCommand = new DelegateCommand(ButtonCommandExecute, ButtonCommandCanExecute));
            }

        }

        /// <summary>
        /// Defaults to always executable; an override whose answer can change needs
        /// RaiseButtonCanExecuteChanged to refresh bound controls.
        /// </summary>
        protected virtual bool ButtonCommandCanExecute()
		{
			return true;
		}
        #endregion
	    
	    public bool IsEnabled
	    {
		    get => _isEnabled;
		    set
		    {
			    // Raises the notification only on a real change. This flag is separate from
			    // ButtonCommandCanExecute and does not feed into it.
			    if (_isEnabled != value)
			    {
				    _isEnabled = value;
					RaisePropertyChanged(nameof(IsEnabled));
			    }
		    }
	    }

	    public void RaiseButtonCanExecuteChanged()
	    {
			ButtonCommand.RaiseCanExecuteChanged();
	    }
    }
}
