/*
 * Instrument slider that passes its effect model straight to SliderViewModel and adds no behavior.
 */
namespace Luminar.Filters.ViewModels.BaseEffects
{
	using Common.Filters.Interfaces;

	public class InstrumentSliderViewModel : SliderViewModel
	{
		public InstrumentSliderViewModel(ISliderEffectModel model)
			: base(model)
		{
		}
	}
}
