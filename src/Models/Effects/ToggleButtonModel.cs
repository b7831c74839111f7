/*
 * Adds no behavior; it only passes the parent filter and effect DTO to EffectModel.
 */
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Effects
{
	public class ToggleButtonModel : EffectModel
	{
		public ToggleButtonModel(IFilterModel filter, IEffectDTO effect) : base(filter, effect)
		{
		}		
	}
}
