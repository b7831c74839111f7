/*
 * Layer-properties panel used through the filter-view interface with the fixed Layers filter type;
 * SetDataContext binds the given data and keeps it as Data, and raising selection does nothing.
 */
using Common.Infrastructure.Enums;
using Luminar.DAM.Infrastructure.ViewModels;
using Luminar.Filters.Interfaces;
using System.Windows.Controls;

namespace Luminar.Filters.Views
{
  public partial class LayerPropertiesView : UserControl, IFilterView
  {
    public FilterType FilterType
    {
      get => FilterType.Layers;
    }

    public IHighlightable Data { get; private set; }

    public LayerPropertiesView()
    {
      this.InitializeComponent();
    }

    public void SetDataContext(IHighlightable dataContext)
    {
      DataContext = dataContext;
      Data = dataContext;
    }

    public void RaiseFilterSelected()
    { }
  }
}
