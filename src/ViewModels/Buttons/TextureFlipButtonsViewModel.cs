/*
 * Groups a horizontal and a vertical flip checkbox for a texture, each wrapping its own effect
 * model and sending its own masking analytics event, plus an IsEnabled flag with change
 * notification.
 */
namespace Luminar.Filters.ViewModels.Buttons
{
	using Common.Infrastructure.Logics.Special;
	using Luminar.Filters.Interfaces;
	using Luminar.Filters.Models;
	using Luminar.Filters.ViewModels.Base;

	public class TextureFlipButtonsViewModel : BaseFilterItem
	{
		private IFilterItem _flipVertical;
		private IFilterItem _flipHorizontal;
		private bool _isEnabled;

		public bool IsEnabled
		{
			get => _isEnabled;
			set => SetProperty(ref _isEnabled, value);
		}

		public IFilterItem FlipVerticaly
		{
			get => _flipVertical;
			set => SetProperty(ref _flipVertical, value);
		}

		public IFilterItem FlipHorizontal
		{
			get => _flipHorizontal;
			set => SetProperty(ref _flipHorizontal, value);
		}

		public TextureFlipButtonsViewModel(EffectModel flipHEffect, EffectModel flipVEffect)
		{
			// Argument order matters: the first effect model feeds FlipHorizontal and the second
			// feeds FlipVerticaly.
			FlipHorizontal = new FlipCheckboxViewModel(flipHEffect, AnalyticsEventsEnum.FlipH_Maskings_Applied);
			FlipVerticaly = new FlipCheckboxViewModel(flipVEffect, AnalyticsEventsEnum.FlipV_Maskings_Applied);
		}
	}
}
