/*
 * Supplies the pair used by the pooled view base. CreateView builds an AdjustableGradientView once
 * for each pooled shell, and CreateViewModel wraps a new AdjustableGradient model in its view
 * model on every Create call.
 */
using System.Windows;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels;
using Luminar.Filters.ViewModels.Filters;
using Luminar.Filters.Views.Filters;
using Common.Infrastructure.Enums;

namespace Luminar.Filters.Models.Factories.Providers
{
    public class AdjustableGradientViewProvider : FilterViewProviderBase
    {
        protected override FrameworkElement CreateView()
        {
            return new AdjustableGradientView();
        }

        protected override BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory)
        {
            // The render manager is accepted but not passed on.
            return new AdjustableGradientViewModel(new AdjustableGradient(parent, filter, document, effectsFactory));
        }
    }
}
