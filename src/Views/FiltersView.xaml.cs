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

    public FiltersView()
    {
      this.InitializeComponent();
    }

    private void OnFiltersMouseDown(object sender, MouseButtonEventArgs e)
    {
      _dragStart = IsInSlider(e.OriginalSource as DependencyObject) ? (Point?)null : e.GetPosition(FiltersList);
    }

    private void OnFiltersMouseMove(object sender, MouseEventArgs e)
    {
      if (_dragStart == null || e.LeftButton != MouseButtonState.Pressed || FiltersList.SelectedItem == null)
      {
        return;
      }

      if (Math.Abs(e.GetPosition(FiltersList).Y - _dragStart.Value.Y) >= SystemParameters.MinimumVerticalDragDistance)
      {
        _dragStart = null;
        DragDrop.DoDragDrop(FiltersList, new DataObject(typeof(object), FiltersList.SelectedItem), DragDropEffects.Move);
      }
    }

    private void OnFiltersDrop(object sender, DragEventArgs e)
    {
      var over = ItemsControl.ContainerFromElement(FiltersList, (DependencyObject)e.OriginalSource) as ListBoxItem;
      var parameters = new ItemsReorderCommandParameters { Item = e.Data.GetData(typeof(object)), MovedOver = over?.Content };
      (DataContext as BaseFiltersGroupViewModel)?.MoveFilterCommand.Execute(parameters);
    }

    private static bool IsInSlider(DependencyObject element)
    {
      for (; element != null && !(element is ListBoxItem); element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element))
      {
        if (element is RangeBase)
        {
          return true;
        }
      }

      return false;
    }
  }
}
