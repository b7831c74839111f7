namespace Luminar.Filters.Interfaces
{
    /// <summary>
    ///     Интерфейс представлений текстуры в выпадающем списке.
    /// </summary>
    public interface ITextureItem
    {
        /// <summary>
        /// FullName identifies the texture, Name is what is shown, and Category is used for
        /// grouping.
        /// </summary>
        string FullName { get; }

        string Name { get; }

        string Category { get; }

        bool IsCustom { get; }
    }
}
