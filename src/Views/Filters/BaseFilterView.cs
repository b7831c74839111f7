/*
 * An abstract base for filter panel controls that takes one instrument and uses it both as the
 * binding DataContext and as the Data property.
 */
using Luminar.Filters.Interfaces;
using System.Windows.Controls;
using Luminar.DAM.Infrastructure.ViewModels.Instruments;

namespace Luminar.Filters.Views.Filters
{
    public abstract class BaseFilterView : UserControl, IFilterView
    {
        public IInstrument Data { get; }

        protected BaseFilterView(IInstrument dataContext)
        {
            DataContext = dataContext;
            Data = dataContext;
        }
    }
}
