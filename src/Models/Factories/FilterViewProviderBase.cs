/*
 * Pools SingleFilterView shells for one kind of filter so that their content controls are reused
 * rather than rebuilt. Subclasses supply the inner control and the view model. Create binds a new
 * view model to the shell at the cursor and grows the pool when it runs out. Reset unbinds the
 * shells used since the last reset and moves the cursor back to the start. Shells below the cursor
 * stay bound until Reset runs, because Create only hands out the shell at the cursor.
 */
using System.Collections.Generic;
using System.Windows;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.ViewModels;
using Luminar.Filters.Views;
using Luminar.Filters.Interfaces;
using Common.Infrastructure.Enums;
using System.Windows.Controls.Primitives;
using Luminar.Filters.Views.Filters;

namespace Luminar.Filters.Models.Factories
{
    public abstract class FilterViewProviderBase
    {
        protected List<SingleFilterView> CreatedViews { get; }
        /// <summary>
        /// Cursor into CreatedViews: shells before it are bound to a view model, and the shell at
        /// it is the next one handed out.
        /// </summary>
        protected int LastUnusedIndex { get; set; } = 0;

        protected abstract FrameworkElement CreateView();
        protected abstract BaseFilterViewModel CreateViewModel(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory);

        protected FilterViewProviderBase()
        {
            CreatedViews = new List<SingleFilterView>();

            // One shell is built in the constructor, so the first Create for this provider reuses
            // it instead of building one.
            SingleFilterView view = new SingleFilterView();
            view.FilterViewContent.Content = CreateView();
            CreatedViews.Add(view);
        }

        public IFilterView Create(IFilterDTO filter, FiltersGroupModel parent, IImageDocument document, IRenderManager renderManager, ILayout activeLayout, System.Action<ILayout> activeLayoutChangedCallback, IEffectsFactory effectsFactory)
        {
            BaseFilterViewModel viewModel = CreateViewModel(filter, parent, document, renderManager, effectsFactory);
            viewModel.ActiveModeLayoutChanged = activeLayoutChangedCallback;
            viewModel.OnCurrentActiveLayoutChanged(activeLayout);
            // The pool is exhausted, so one shell is added. Example: with the one pre-built shell,
            // the second Create sees index 1 equal to count 1 and appends, so the list grows to 2.
            if (LastUnusedIndex == CreatedViews.Count)
            {
                SingleFilterView view = new SingleFilterView();
                view.FilterViewContent.Content = CreateView();
                CreatedViews.Add(view);
            }

            SingleFilterView singleFilterView = CreatedViews[LastUnusedIndex];
            FrameworkElement contentView = singleFilterView.FilterViewContent.Content as FrameworkElement;
            // If the inner content is not a FrameworkElement, neither the shell nor the content
            // gets the view model, but the slot is still used up.
            if (contentView != null)
            {
                singleFilterView.SetDataContext(viewModel);
                contentView.DataContext = viewModel;
            }
            singleFilterView.FilterType = filter.FilterType;
            LastUnusedIndex++;
            return singleFilterView;
        }

        public virtual void Reset()
        {
            for (int i = 0; i < LastUnusedIndex; i++)
            {
                FrameworkElement element = CreatedViews[i].FilterViewContent.Content as FrameworkElement;
                if (element != null)
                    ResetViewDataContext(element);
            }
            LastUnusedIndex = 0;
        }

        /// <summary>
        /// Disposes the model behind the element's view model when that model implements
        /// IDisposable, then clears the DataContext so the pooled control no longer refers to it.
        /// </summary>
        protected virtual void ResetViewDataContext(FrameworkElement element)
        {
            DevelopView developView = element as DevelopView;
            if (developView != null)
            {
                // Checks the develop view's AdjustRadioButton, so a reused view starts in that
                // state.
                developView.AdjustRadioButton.IsChecked = true;
            }

            ((element.DataContext as BaseFilterViewModel)?.GetModel() as System.IDisposable)?.Dispose();
            element.DataContext = null;
        }

    }
}
