/*
 * Checkbox for a flip effect that sends its analytics event once per distinct value before passing
 * the update to the base checkbox.
 */
namespace Luminar.Filters.ViewModels.Buttons
{
	using Common.Infrastructure.Extensions;
	using Common.Infrastructure.Logics.Special;
	using Common.Infrastructure.ImageProcessing.Layers;
	using Common.Web.Helpers;
	using Luminar.Filters.Models;
	using Luminar.Filters.ViewModels.BaseEffects;

	internal class FlipCheckboxViewModel : CheckboxViewModel
	{
		private readonly AnalyticsEventsEnum _analyticsEvent;
		private double? _lastValue;

		public FlipCheckboxViewModel(EffectModel model, AnalyticsEventsEnum analyticsEvent, LayerInfo? layerInfo = default)
			: base(model, layerInfo)
		{
			_analyticsEvent = analyticsEvent;
		}

		protected override void UpdateValueCommandExecute(double? update)
		{
			// Values within 1e-05 of the last reported one count as unchanged, so repeating 1.0
			// sends one event while switching to 0 sends another.
			if (!update.IsCloseTo(_lastValue, 1e-05))
			{
				_lastValue = update;
				Analytics.Send(_analyticsEvent);
			}

			base.UpdateValueCommandExecute(update);
		}
	}
}
