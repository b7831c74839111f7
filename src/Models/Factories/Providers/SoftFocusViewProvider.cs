/*
 * Overrides FilterViewProviderBase's two factory hooks to pair SoftFocusView with
 * SoftFocusViewModel.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels;
using Luminar.Filters.ViewModels.Filters;
using Luminar.Filters.Views.Filters;
using System.Windows;

namespace Luminar.Filters.Models.Factories.Providers
{
	public class SoftFocusViewProvider : FilterViewProviderBase
	{
		protected override FrameworkElement CreateView()
		{
			return new SoftFocusView();
		}

		/// <summary>
		/// Each call builds a new SoftFocus model from the parent group, filter DTO, document and
		/// effects factory, then wraps it in the view model.
		/// </summary>
		protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent,
			IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
		{
			return new SoftFocusViewModel(new SoftFocus(parent, filter, document, effectsFactory));
		}
	}
}
