/*
 * Both default members return null unless an implementing type overrides them.
 */
namespace Luminar.Filters.Interfaces
{
	public interface IFilterItem
	{
		virtual string GetParamName() => null;
		virtual string GetName() => null;
	}
}
