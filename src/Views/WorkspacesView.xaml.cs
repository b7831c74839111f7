/*
 * Workspaces panel used through the filter-view interface with the fixed WorkSpaceShadow type;
 * Data casts the current DataContext, so reading it throws when the context is set to something
 * other than an IHighlightable.
 */
using Common.Infrastructure.Enums;
using Luminar.DAM.Infrastructure.ViewModels;
using Luminar.Filters.Interfaces;
using System.Windows.Controls;

namespace Luminar.Filters.Views
{
  public partial class WorkspacesView : UserControl, IFilterView
  {
    public FilterType FilterType => FilterType.WorkSpaceShadow;

    public IHighlightable Data => (IHighlightable)DataContext;

    public WorkspacesView()
    {
      this.InitializeComponent();
    }

    public void RaiseFilterSelected()
    {
    }
  }
}
