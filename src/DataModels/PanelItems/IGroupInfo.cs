/*
 * Describes a group through an identifier, a hint text and two string colours for its gradient.
 */
namespace Luminar.Filters.DataModels.PanelItems
{
    public interface IGroupInfo
    {
        string Identifier { get; }

        string Hint { get; }

        string StartGradientColor { get; }

        string EndGradientColor { get; }
    }
}
