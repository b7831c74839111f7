/*
 * Check button over an effect model that treats the value as on or off, writing 0 or 10 and
 * keeping IsChecked in step with the model's value.
 */
namespace Luminar.Filters.ViewModels.Buttons
{
	using Common.Infrastructure.Extensions;
	using Luminar.Filters.Models;

	public class ToggleButtonViewModel : CheckButtonViewModel
	{
		private const double CheckButtonValue = 10;
		private readonly EffectModel _effectModel;

		public ToggleButtonViewModel(EffectModel effectModel)
			: base(effectModel.Name)
		{
			_effectModel = effectModel;
			// Subscribing keeps IsChecked current when the value changes elsewhere; Reinit then
			// sets the initial state.
			effectModel.ValueChanged += UpdateIsChecked;
			Reinit();
		}

		protected override void CheckCommandExecute()
		{
			_effectModel.UpdateValue(_effectModel.Value.ToBool() ? 0d : CheckButtonValue, true, false);
			UpdateIsChecked();
		}

		public void Reinit() => UpdateIsChecked();

		private void UpdateIsChecked() => IsChecked = _effectModel.Value.ToBool();
	}
}
