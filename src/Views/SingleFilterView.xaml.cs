/*
 * Panel for one filter, used through the filter-view interface, whose type is set from outside.
 * Its handlers pass menu events to the bound filter view model and do nothing if the data context
 * is not one. Opening the header menu requeries the paste-mask command, hovering a blend-mode
 * entry previews that mode, and closing the blend-mode menu sends a null preview.
 */
using Common.Infrastructure.Enums;
using Luminar.DAM.Infrastructure.ViewModels;
using Luminar.Filters.Interfaces;
using Luminar.Filters.ViewModels;
using MiplWrapper;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Luminar.Filters.Views
{
  public partial class SingleFilterView : UserControl, IFilterView
  {
    public FilterType FilterType { get; set; }

    public IHighlightable Data { get; private set; }

    public SingleFilterView()
    {
      this.InitializeComponent();
    }

    public void SetDataContext(IHighlightable dataContext)
    {
      DataContext = dataContext;
      Data = dataContext;
    }

    public void RaiseFilterSelected()
    {
    }

    /// <summary>
    /// A mask copied on another panel can be pasted here: ask again before the menu shows.
    /// </summary>
    private void OnHeaderMenuOpened(object sender, RoutedEventArgs e)
    {
      (DataContext as BaseFilterViewModel)?.PasteMaskCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// The hovered element's data context must be a MiplBlendMode; anything else reaches the
    /// command as null.
    /// </summary>
    private void OnBlendModeMouseEnter(object sender, MouseEventArgs e)
    {
      (DataContext as BaseFilterViewModel)?.PreviewBlendModeCommand.Execute((sender as FrameworkElement)?.DataContext as MiplBlendMode?);
    }

    private void OnBlendModeMenuClosed(object sender, RoutedEventArgs e)
    {
      (DataContext as BaseFilterViewModel)?.PreviewBlendModeCommand.Execute(null);
    }
  }
}
