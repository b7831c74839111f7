/*
 * Lets the user reorder filters by dragging items in the list. A mouse press remembers the item
 * under the pointer and a start point. Moving with the left button held at least the system
 * vertical drag distance starts a move drag carrying that item. A drop sends the dragged item and
 * the item under the pointer to the view model's move command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Common.MVVM.DataModels;
using Luminar.Filters.ViewModels;

namespace Luminar.Filters.Views
{
  public partial class FiltersView : UserControl
  {
    private Point? _dragStart;
    private object _dragItem;

    public FiltersView()
    {
      this.InitializeComponent();
    }

    private void OnFiltersMouseDown(object sender, MouseButtonEventArgs e)
    {
      _dragItem = (ItemsControl.ContainerFromElement(FiltersList, (DependencyObject)e.OriginalSource) as ListBoxItem)?.Content;
      // A press on an interactive control leaves no start point, so using a slider or button never
      // starts a drag.
      _dragStart = IsInControl(e.OriginalSource as DependencyObject) ? (Point?)null : e.GetPosition(FiltersList);
    }

    private void OnFiltersMouseMove(object sender, MouseEventArgs e)
    {
      if (_dragStart == null || e.LeftButton != MouseButtonState.Pressed || _dragItem == null)
      {
        return;
      }

      if (Math.Abs(e.GetPosition(FiltersList).Y - _dragStart.Value.Y) >= SystemParameters.MinimumVerticalDragDistance)
      {
        // Cleared before the drag begins, so later moves cannot start a second drag.
        _dragStart = null;
        DragDrop.DoDragDrop(FiltersList, new DataObject(typeof(object), _dragItem), DragDropEffects.Move);
      }
    }

    private void OnFiltersDrop(object sender, DragEventArgs e)
    {
      var over = ItemsControl.ContainerFromElement(FiltersList, (DependencyObject)e.OriginalSource) as ListBoxItem;
      var parameters = new ItemsReorderCommandParameters { Item = e.Data.GetData(typeof(object)), MovedOver = over?.Content };
      (DataContext as BaseFiltersGroupViewModel)?.MoveFilterCommand.Execute(parameters);
    }

    private static bool IsInControl(DependencyObject element)
    {
      // Walks up to the enclosing list item, stepping through non-visual elements by their logical
      // parent.
      for (; element != null && !(element is ListBoxItem); element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element))
      {
        if (element is RangeBase || element is ButtonBase || element is TextBoxBase || element is ComboBox || element is Canvas)
        {
          return true;
        }
      }

      return false;
    }
  }
}
