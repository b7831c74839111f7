#region

using Luminar.DAM.Infrastructure.ViewModels.Instruments;
using Luminar.Filters.Edits;
using Common.Core.Interfaces.Instruments;
using Common.Infrastructure.ImageProcessing.Layers.Edits;

#endregion

namespace Luminar.Filters.Interfaces
{
    /// <summary>
    ///     Фабрика визуальных представлений фильтров для различных возможных
    ///     случаев их применения.
    /// </summary>
    public interface IFilterViewFactory
    {
        /// <param name="viewModel">
        ///     Вью-модель фильтра.
        /// </param>
        IFilterView GetFilterView(IInstrument viewModel);

        /// <param name="viewModel">
        ///     Вью-модель фильтра.
        /// </param>
        IEditFilterView GetEditView(IInstrument viewModel);

        /// <summary>
        /// Creates the tool view model for an edit, linked to a collapser and the edits manager.
        /// </summary>
        IInstrument CreateToolViewModel(IEditModel editModel, IInstrumentCollapser collapser, IEditsManager editManager);
    }
}
