/*
 * Filter panel view model that is accessible only while the current layer of the current image
 * composer is the base layer. It listens to layer changes and composer changes on the composer
 * storage and recomputes the flag on each.
 */
using Common.Brush.ViewModels;
using Common.Core.Interfaces.Instruments;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.ImageProcessing.Composer;
using Common.Infrastructure.ImageProcessing.Layers;
using Common.Infrastructure.Interfaces;
using Common.Infrastructure.Interfaces.Managers;
using Common.Infrastructure.Interfaces.Models;
using Common.RadialGradient.ViewModels;
using Common.UI.ViewModels.BrushSettings;
using Luminar.Filters.Models;
using Common.Infrastructure.Events.EventArgs;
using Common.Infrastructure.ImageProcessing;

namespace Luminar.Filters.ViewModels.Filters
{
	public class SunRaysFilterViewModel : FilterViewModel
	{
		private readonly IImageComposerStorage _composerStorage;
		/// <summary>
		/// Starts false, so the filter is not accessible until a change event reports a base layer.
		/// </summary>
		private bool _isBaseLayer;

		#region Property

		/// <summary>
		/// Both must hold: being on the base layer does not make up for a false base result.
		/// </summary>
		public override bool IsAccessible => base.IsAccessible && _isBaseLayer;

		#endregion

		public SunRaysFilterViewModel(FilterModel filterModel,
			PaintBrushSettingsViewModel settingsViewModel,
			RadialSettingsViewModel radialSettingsViewModel,
			INavigationManager navigationManager,
			IInstrumentCollapser collapser,
			BaseBrushSettingsViewModel linearSettingsViewModel,
			BaseBrushSettingsViewModel horizonSettingsViewModel,
			IImageComposerStorage imageComposerStorage)
			: base(filterModel,
				settingsViewModel,
				radialSettingsViewModel,
				navigationManager,
				collapser,
				linearSettingsViewModel,
				horizonSettingsViewModel,
				imageComposerStorage)
		{
			_composerStorage = imageComposerStorage;
			// Subscribed for the lifetime of the instance; this class never removes these
			// handlers.
			_composerStorage.CurrentLayerChanged += OnCurrentLayerChanged;
			_composerStorage.ComposerChanged += OnComposerChanged;
		}

		private void OnCurrentLayerChanged(CurrentLayerChangedEventArgs obj)
		{
			ChangeFilterAccessible();
		}

		private void OnComposerChanged(IImageComposer composer)
		{
			ChangeFilterAccessible();
		}

		private void ChangeFilterAccessible()
		{
			var currentLayer = _composerStorage.CurrentImageComposer?.CurrentLayer;
			// With no composer or no current layer, the previous flag is kept and no notification
			// is raised.
			if (currentLayer != null)
			{
				_isBaseLayer = currentLayer.IsBaseLayer;
				RaisePropertyChanged(nameof(IsAccessible));
			}
		}
	}
}
