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
      var point = e.GetPosition(container);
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
        ((CurveDataViewModel)container.DataContext).ContainerMouseMoveCommand.Execute(e.GetPosition(container));
      }
    }

    private void OnCurveMouseUp(object sender, MouseButtonEventArgs e)
    {
      var container = (FrameworkElement)sender;
      if (container.IsMouseCaptured)
      {
        container.ReleaseMouseCapture();
        ((CurveDataViewModel)container.DataContext).KnotMouseUpCommand.Execute(e.GetPosition(container));
      }
    }
  }
}
