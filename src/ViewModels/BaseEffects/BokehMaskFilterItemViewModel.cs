/*
 * Three-button focus mask tool that maps Focus, Defocus and Restore onto brush modes of a shared
 * paint brush settings model, reporting each choice to analytics. SetCurrentBrushMode syncs the
 * checked buttons from an existing mode. Turning IsEnabled off calls the brush settings'
 * OnNavigateFrom.
 */
using Common.Localizer.Helpers;

namespace Luminar.Filters.ViewModels.BaseEffects
{
	using Common.Brush.ViewModels;
	using Common.Infrastructure.Logics.Special;
	using Common.UI.Enums;
	using Common.Web.Helpers;
	using Luminar.Filters.ViewModels.Buttons;
    using MiplWrapper;

    public class BokehMaskFilterItemViewModel : BaseTripleRadioButtonsViewModel
	{
		private bool _isEnabled;

		public PaintBrushSettingsViewModel BrushSettingsViewModel { get; }

		public bool IsEnabled
		{
			get => _isEnabled;
			set
			{
				// The equality check makes OnNavigateFrom and the notification fire only on a real
				// transition; setting false twice calls OnNavigateFrom once.
				if (_isEnabled != value)
				{
					_isEnabled = value;
					if (!_isEnabled)
					{
						BrushSettingsViewModel.OnNavigateFrom();
					}

					RaisePropertyChanged(nameof(IsEnabled));
				}
			}
		}

		public override string FirstButtonText { get; } = "Focus".Translate();
		public override string SecondButtonText { get; } = "Defocus".Translate();
		public override string ThirdButtonText { get; } = "Restore".Translate();
		public override bool HasThirdButton { get; } = true;

		public BokehMaskFilterItemViewModel(PaintBrushSettingsViewModel brushSettingsViewModel)
		{
			BrushSettingsViewModel = brushSettingsViewModel;
		}

		protected override void FirstButtonCommandExecute()
		{
			BrushSettingsViewModel.SetBrushMode(BrushModeEnum.Focus);
			Analytics.Send(AnalyticsEventsEnum.FilterManager_BasicFilters_Focus_Tools_Set_to, "Focus");
		}

		protected override void SecondButtonCommandExecute()
		{
			// The Defocus button selects Blur mode, and analytics records the button label rather
			// than the mode name.
			BrushSettingsViewModel.SetBrushMode(BrushModeEnum.Blur);
			Analytics.Send(AnalyticsEventsEnum.FilterManager_BasicFilters_Focus_Tools_Set_to, "Defocus");
		}

		protected override void ThirdButtonCommandExecute()
		{
			BrushSettingsViewModel.SetBrushMode(BrushModeEnum.Restore);
			Analytics.Send(AnalyticsEventsEnum.FilterManager_BasicFilters_Focus_Tools_Set_to, "Restore");
		}

		/// <summary>
		/// Only the button matching the mode becomes checked; a mode other than these three leaves
		/// all three unchecked.
		/// </summary>
		public void SetCurrentBrushMode(BrushModeEnum selectedBrushMode)
		{
			FirstButtonChecked = selectedBrushMode == BrushModeEnum.Focus;
			SecondButtonChecked = selectedBrushMode == BrushModeEnum.Blur;
			ThirdButtonChecked = selectedBrushMode == BrushModeEnum.Restore;
		}
	}
}
