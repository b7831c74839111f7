/*
 * Filter panel view model whose item list depends on the current layer. Items is recomputed on
 * each read. With no layer it returns a shared empty collection; otherwise it builds the list for
 * that layer once and caches it by LayerInfo. UpdateLayerInfo switches the layer on both this view
 * model and the model, then tells bindings to read Items again.
 */
using Common.Brush.ViewModels;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Instruments;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.ImageProcessing.Layers;
using Common.Infrastructure.Interfaces;
using Common.Infrastructure.Interfaces.Managers;
using Common.Infrastructure.Interfaces.Models;
using Common.RadialGradient.ViewModels;
using Common.UI.ViewModels.BrushSettings;
using Luminar.Filters.Interfaces;
using Luminar.Filters.Models;
using Common.Infrastructure.ImageProcessing;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Linq;

namespace Luminar.Filters.ViewModels.Filters
{
	public class LayerDependedFilterViewModel : FilterViewModel
	{
		private readonly FilterModel _filterModel;
		private LayerInfo? _layerInfo;

        public override ObservableCollection<IFilterItem> Items => GetItems();
		private readonly ObservableCollection<IFilterItem> _empty = new ObservableCollection<IFilterItem>();

		/// <summary>
		/// Entries are never removed here, so returning to a layer seen before brings back its
		/// earlier item instances rather than a fresh list.
		/// </summary>
		private readonly ConcurrentDictionary<LayerInfo, ObservableCollection<IFilterItem>> _itemsCache =
			new ConcurrentDictionary<LayerInfo, ObservableCollection<IFilterItem>>();

		public LayerDependedFilterViewModel(FilterModel filterModel,
			PaintBrushSettingsViewModel settingsViewModel, RadialSettingsViewModel radialSettingsViewModel,
			INavigationManager navigationManager, IInstrumentCollapser collapser,
			BaseBrushSettingsViewModel linearSettingsViewModel,
			BaseBrushSettingsViewModel horizonSettingsViewModel,
			LayerInfo? layerInfo, IImageComposerStorage composerStorage)
			: base(filterModel, settingsViewModel, radialSettingsViewModel, navigationManager, collapser,
				linearSettingsViewModel, horizonSettingsViewModel, composerStorage)
		{
			_layerInfo = layerInfo;
			_filterModel = filterModel;
		}

		public void UpdateLayerInfo(LayerInfo layerInfo)
		{
			_layerInfo = layerInfo;
			_filterModel.UpdateLayerInfo(layerInfo);
			// Items has no backing field to set, so without this notification bindings would keep
			// showing the old layer's list.
			RaisePropertyChanged(nameof(Items));
		}

		private ObservableCollection<IFilterItem> GetItems()
		{
			return _layerInfo.HasValue 
				? _itemsCache.GetOrAdd(_layerInfo.Value, CreateItems) 
				: _empty;
		}

		private ObservableCollection<IFilterItem> CreateItems(LayerInfo layerInfo)
		{
			// Keeps only the items visible for this layer. Runs once per distinct layer, the first
			// time that layer is requested.
			var items = CreateItems()
				.Where(x => x.GetIsVisible(layerInfo))
				.ToArray();

			// True when only expanders, margins or nulls remain; All also gives true for an empty
			// array.
			var isNullOrMargin = items.All(x => x == null || x is ExpandableFilterItemViewModel || x is MarginItemViewModel);

			if (isNullOrMargin)
			{
				// In that case the first expander's children are shown directly, dropping the
				// wrapper. With no expander the filtered list is returned as it is.
				var expander = (ExpandableFilterItemViewModel)items.FirstOrDefault(y => y is ExpandableFilterItemViewModel);
				if (expander != null)
				{
					return expander.Items.ToObservableCollection();
				}
			}

			return items.ToObservableCollection();
		}
	}
}
