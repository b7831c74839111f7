using System.Windows;
using System.Windows.Input;
using Common.Infrastructure.MenuItems;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.Views
{
  /// <summary>
  /// Passes the pointer to the effect controls' view models: hovering a menu entry previews it,
  /// closing the LUT menu previews the committed LUT again, and pressing, dragging and releasing
  /// on a curve edits its knots.
  /// </summary>
  public partial class EffectTemplates : ResourceDictionary
  {
    public EffectTemplates()
    {
      this.InitializeComponent();
    }

    private void OnMenuItemMouseEnter(object sender, MouseEventArgs e)
    {
      ((sender as FrameworkElement)?.DataContext as MenuSelectableItem)?.PreviewCommand?.Execute(null);
    }

    private void OnLutMenuClosed(object sender, RoutedEventArgs e)
    {
      ((sender as FrameworkElement)?.DataContext as LutLoaderViewModel)?.DropDownCloseCommand?.Execute();
    }

    private void OnCurveMouseDown(object sender, MouseButtonEventArgs e)
    {
      var container = (FrameworkElement)sender;
      var curve = (CurveDataViewModel)container.DataContext;
      var point = GetKnotPoint(container, e);
      if (e.ClickCount == 2)
      {
        curve.KnotMouseDoubleClickCommand.Execute(point);
        return;
      }

      curve.ContainerMouseDownCommand.Execute(point);
      container.CaptureMouse();
    }

    private void OnCurveMouseMove(object sender, MouseEventArgs e)
    {
      var container = (FrameworkElement)sender;
      if (container.IsMouseCaptured)
      {
        ((CurveDataViewModel)container.DataContext).ContainerMouseMoveCommand.Execute(GetKnotPoint(container, e));
      }
    }

    private void OnCurveMouseUp(object sender, MouseButtonEventArgs e)
    {
      var container = (FrameworkElement)sender;
      if (container.IsMouseCaptured)
      {
        container.ReleaseMouseCapture();
        ((CurveDataViewModel)container.DataContext).KnotMouseUpCommand.Execute(GetKnotPoint(container, e));
      }
    }

    /// <summary>
    /// The pointer in the knots' 0..1 units with Y pointing up, as CurveDataViewModel hit-tests
    /// and CurveDataModel stores them.
    /// </summary>
    private static Point GetKnotPoint(FrameworkElement container, MouseEventArgs e)
    {
      var point = e.GetPosition(container);
      return new Point(point.X / container.ActualWidth, 1 - point.Y / container.ActualHeight);
    }
  }
}
