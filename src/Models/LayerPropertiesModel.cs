/*
 * Passes a layer's amount slider through to the filters group it was built with. Previews and
 * committed updates go straight to that group, and the current amount is read back from it, so
 * this model keeps no amount of its own.
 */
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.Models
{
    public class LayerPropertiesModel
    {
        FiltersGroupModel _filtersGroup;

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerPropertiesModel"/> class.
        /// </summary>
        /// <param name="filtersGroup">The layer properties will monitore this filters group.</param>
        public LayerPropertiesModel(FiltersGroupModel filtersGroup)
        {
            _filtersGroup = filtersGroup;
        }

        internal void PreviewUpdateAmount(double value)
        {
            _filtersGroup.PreviewUpdateFiltersAmount(value);
        }

        internal void UpdateAmount(double value)
        {
            // A cancelled update is caught and dropped, so the caller gets no exception and cannot
            // tell that the cancellation happened. Other exceptions still reach the caller.
            try
            {
                _filtersGroup.UpdateFiltersAmount(value);
            }
            catch (System.OperationCanceledException)
            {
                // Do nothing
            }
        }

        internal double GetCurrentFiltersAmount()
        {
            return _filtersGroup.GetFiltersAmount();
        }
    }
}
