/*
 * Filter panel view model that turns masking (brush mode) on or off depending on whether its
 * Amount effect has been changed. While the panel is expanded it listens to document loads,
 * right-panel view changes, tab changes, filter updates and Amount value changes. Any of the first
 * three collapses the panel, and the last two re-evaluate masking. The subscriptions are added in
 * ExpandFinished and removed in FinishCollapseAsync, so they exist only between those two calls.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Common.Brush.ViewModels;
using Common.Core.Document;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Instruments;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Interfaces;
using Common.Infrastructure.Interfaces.Managers;
using Common.Infrastructure.Interfaces.Models;
using Common.RadialGradient.ViewModels;
using Common.UI.ViewModels.BrushSettings;
using Luminar.Filters.Models;

using Common.Infrastructure.ImageProcessing;
using Luminar.Filters.Models.Filters;
using DevelopFilterModel = Luminar.Filters.Models.Filters.DevelopFilterModel;
using Common.Infrastructure.Logics;
using Luminar.Filters.Models.Effects;
using Common.Infrastructure.Common.Extensions;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
	public class BokehFilterViewModel: FilterViewModel
	{
		private readonly IDocumentStateReporter _documentStateReporter;
		private readonly IRightPanelStateReporter _rightPanelStateReporter;
		private readonly IToolsFiltersTabStateNotifier _toolsFiltersTabStateNotifier;

		private readonly EffectModel _amountEffect;

		private readonly FilterModel _model;

		public BokehFilterViewModel(FilterModel filterModel,
			PaintBrushSettingsViewModel settingsViewModel, 
			RadialSettingsViewModel radialSettingsViewModel,
			INavigationManager navigationManager,
			IInstrumentCollapser collapser,
			BaseBrushSettingsViewModel linearSettingsViewModel,
			IDocumentStateReporter documentStateReporter,
			IRightPanelStateReporter rightPanelStateReporter,
			IToolsFiltersTabStateNotifier toolsFiltersTabStateNotifier,
			BaseBrushSettingsViewModel horizonSettingsViewModel,
			IImageComposerStorage composerStorage) 
			: base(filterModel, settingsViewModel, radialSettingsViewModel, navigationManager, collapser, linearSettingsViewModel,horizonSettingsViewModel, composerStorage)
		{
			_documentStateReporter = documentStateReporter;
			_rightPanelStateReporter = rightPanelStateReporter;
			_toolsFiltersTabStateNotifier = toolsFiltersTabStateNotifier;
			_model = filterModel;
			// Looked up once by name; everything below expects the model to hold an effect called
			// Amount.
			_amountEffect = _model.GetEffect("Amount");
		}

		protected override void ExpandFinished()
		{
			base.ExpandFinished();
			// Runs before the handlers are attached, so the current Amount state is applied as
			// soon as expansion finishes.
			EnableMasking();
			// Each subscription here has a matching removal in FinishCollapseAsync. Adding one
			// without the other would leave a handler attached after collapse, and it would be
			// attached twice after the next expand.
			_documentStateReporter.NewLoadStarted += OnDocumentLoadStarted;
			_rightPanelStateReporter.CurrentViewChanged += OnCurrentViewChanged;
			_toolsFiltersTabStateNotifier.TabChanged += OnTabChanged;
			_model.FilterUpdated += OnFilterUpdated;
			_amountEffect.ValueChanged += OnEffectValueChanged;
		}

	    protected override Task FinishCollapseAsync()
	    {
		    // Handlers are detached before the base finishes collapsing, so no event can re-enable
		    // masking during the collapse.
		    _documentStateReporter.NewLoadStarted -= OnDocumentLoadStarted;
		    _rightPanelStateReporter.CurrentViewChanged -= OnCurrentViewChanged;
		    _toolsFiltersTabStateNotifier.TabChanged -= OnTabChanged;
		    _model.FilterUpdated -= OnFilterUpdated;
		    _amountEffect.ValueChanged -= OnEffectValueChanged;

		    return base.FinishCollapseAsync();
	    }

		protected override void EnableMasking()
		{
		    // A collapsed panel never changes brush mode.
		    if (IsCollapsed)
		    {
			    return;
		    }

	        // While Amount still holds its unchanged value, brush mode is left instead of enabled.
	        // The returned task is not awaited.
	        if (!_amountEffect.IsValueChanged)
	        {
	            NavigationManager.ExitBrushModeAsync();
	            return;
	        }

	        // Masking is enabled only while the Filter module is current, so a change made while
	        // another module is shown leaves navigation alone.
	        if (NavigationManager.IsCurrentModule(NavigationToViewEnum.Filter))
	        {
	            base.EnableMasking();
		    }
		}
		private void OnCurrentViewChanged(IView view)
		{
			// Any change of the right-panel view closes this panel; the collapse is started
			// without awaiting it.
			CollapseAsync(false).DontAwaitLogError();
		}

		private void OnDocumentLoadStarted(Task<IImageDocument> task)
		{
			CollapseAsync(false).DontAwaitLogError();
		}

		private void OnTabChanged()
		{
			CollapseAsync(false).DontAwaitLogError();
		}

		private void OnEffectValueChanged()
		{
			EnableMasking();
		}

		private void OnFilterUpdated()
		{
			EnableMasking();
		}
	}
}
