/*
 * Filter panel view model whose collapse state changes at once: SetIsCollapsedAsync only sets
 * IsCollapsed and returns a completed task.
 */
using System.Threading.Tasks;
using Common.Brush.ViewModels;
using Common.Core.Interfaces.Instruments;
using Common.Infrastructure.Interfaces.Managers;
using Common.RadialGradient.ViewModels;
using Common.UI.ViewModels.BrushSettings;
using Luminar.Filters.Models;
using Common.Infrastructure.ImageProcessing;

namespace Luminar.Filters.ViewModels.Filters
{
    public class OverlayFilterViewModel: FilterViewModel
    {
	    /// <summary>
	    /// Always false, whatever IsCollapsed holds.
	    /// </summary>
	    public override bool IsCollapsedWithAnimationCompleted => false;

        public OverlayFilterViewModel(FilterModel filterModel,
            PaintBrushSettingsViewModel settingsViewModel,
            RadialSettingsViewModel radialSettingsViewModel,
            INavigationManager navigationManager,
            IInstrumentCollapser collapser,
			BaseBrushSettingsViewModel linearSettingsViewModel,
            BaseBrushSettingsViewModel horizonSettingsViewModel,
	        IImageComposerStorage composerStorage) : base(filterModel, settingsViewModel, radialSettingsViewModel, navigationManager, collapser, linearSettingsViewModel, horizonSettingsViewModel, composerStorage)
        {
        }

        protected override Task SetIsCollapsedAsync(bool isCollapsed)
        {
            // Sets the flag synchronously. The base implementation is not called, so any work it
            // does on collapse or expand is skipped for this panel.
            IsCollapsed = isCollapsed;
            return Task.CompletedTask;
        }
    }
}
