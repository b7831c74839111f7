/*
 * Radius slider that hands its effect model to SliderViewModel and adds no behavior.
 */
namespace Luminar.Filters.ViewModels.BaseEffects
{
	using Common.Filters.Interfaces;

	public class RadiusSliderViewModel : SliderViewModel
	{
		public RadiusSliderViewModel(ISliderEffectModel model)
			: base(model)
		{
		}
	}
}
