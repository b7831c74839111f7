/*
 * Margin sizes held as the members' integer values: 12 inside a block, 20 between blocks and 26
 * for the last item.
 */
namespace Luminar.Filters.ViewModels
{
    public enum MarginItemsEnum
    {
        InsideBlockSize = 12,
        BetweenBlockSize = 20,
        LastItemSize = 26,
    }
}
