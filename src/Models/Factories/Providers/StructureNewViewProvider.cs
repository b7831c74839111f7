/*
 * Overrides FilterViewProviderBase's two factory hooks to pair StructureNewView with
 * StructureNewViewModel.
 */
using System.Windows;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels;
using Luminar.Filters.ViewModels.Filters;
using Luminar.Filters.Views.Filters;

namespace Luminar.Filters.Models.Factories.Providers
{
	public class StructureNewViewProvider : FilterViewProviderBase
	{
		protected override FrameworkElement CreateView()
		{
			return new StructureNewView();
		}

		/// <summary>
		/// Each call builds a new StructureNew model from the parent group, filter DTO, document
		/// and effects factory, then wraps it in the view model.
		/// </summary>
		protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent,
			IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
		{
			return new StructureNewViewModel(new StructureNew(parent, filter, document, effectsFactory));
		}
	}
}
