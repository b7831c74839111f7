/*
 * Radio group of two or three buttons whose texts and actions come from the constructor. A
 * button's action runs only when its command executes while that button is checked.
 */
namespace Luminar.Filters.ViewModels.Buttons
{
	using System;

	public class TripleRadioButtonsViewModel : BaseTripleRadioButtonsViewModel
	{
		private readonly Action _firstButtonAction;
		private readonly Action _secondButtonAction;
		private readonly Action _thirdButtonAction;

		public override string FirstButtonText { get; }
		public override string SecondButtonText { get; }
		public override string ThirdButtonText { get; }
		public override bool HasThirdButton { get; }

		public TripleRadioButtonsViewModel(string firstButtonText, string secondButtonText, Action firstButtonAction,
			Action secondButtonAction)
		{
			FirstButtonText = firstButtonText;
			SecondButtonText = secondButtonText;
			_firstButtonAction = firstButtonAction;
			_secondButtonAction = secondButtonAction;

			// The first button starts selected; the two-button form leaves ThirdButtonText null
			// and HasThirdButton false.
			FirstButtonChecked = true;
			SecondButtonChecked = false;
		}
		
		/// <summary>
		/// Chains to the two-button constructor, so the first button still starts checked, then
		/// adds the third button.
		/// </summary>
		public TripleRadioButtonsViewModel(string firstButtonText, string secondButtonText, string thirdButtonText, 
			Action firstButtonAction, Action secondButtonAction, Action thirdButtonAction) 
			: this (firstButtonText, secondButtonText, firstButtonAction, secondButtonAction)
		{
			ThirdButtonText = thirdButtonText;
			_thirdButtonAction = thirdButtonAction;
			ThirdButtonChecked = false;
			HasThirdButton = true;
		}

		protected override void FirstButtonCommandExecute()
		{
			// A null or false state skips the action, so a command arriving while the button is
			// unchecked or indeterminate does nothing.
			if (FirstButtonChecked.HasValue)
			{
				if (FirstButtonChecked.Value)
				{
					_firstButtonAction?.Invoke();
				}
			}
		}

		protected override void SecondButtonCommandExecute()
		{
			if (SecondButtonChecked.HasValue)
			{
				if (SecondButtonChecked.Value)
				{
					_secondButtonAction?.Invoke();
				}
			}
		}
		
		protected override void ThirdButtonCommandExecute()
		{
			if (ThirdButtonChecked.HasValue)
			{
				if (ThirdButtonChecked.Value)
				{
					_thirdButtonAction?.Invoke();
				}
			}
		}
	}
}
