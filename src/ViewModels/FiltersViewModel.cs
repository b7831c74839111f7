/*
 * Supplies the adjustments panel's content to BaseFiltersGroupViewModel. The constructor keeps the
 * container and subscribes to colour-picker commands. GetDefaultFiltersViews supplies the fixed
 * head of the list, and InitFilters rebuilds the filter panels from a filters group.
 */
using System.Collections.Generic;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Files;
using Common.Filters.Interfaces;
using Common.Infrastructure.ApplicationEnvironment;
using Luminar.Core.Containers;
using Luminar.Filters.Interfaces;
using Luminar.Filters.Models;
using Luminar.Filters.Views;
using Unity;

namespace Luminar.Filters.ViewModels
{
    /// <summary>
    /// The adjustments panel: the workspaces row, then one panel per filter of the current layer.
    /// </summary>
    public class FiltersViewModel : BaseFiltersGroupViewModel
    {
        #region [  Fields  ]

        private readonly LuminarContainer _container;

        #endregion

        #region [  c-tor  ]

        public FiltersViewModel(LuminarContainer container, IFiltersFactory filtersFactory, IEffectsFactory effectsFactory)
            : base(container, filtersFactory, effectsFactory)
        {
            _container = container;
            SubscribeToColorPickerCommands();
        }

        #endregion

        #region [  Methods  ]

        protected override List<IFilterView> GetDefaultFiltersViews()
        {
            // Each call builds a fresh model and view model, over the IWorkspacesList resolved
            // from the global IOContainer rather than from the injected container.
            var workspacesModel = new WorkspacesModel(_container, IOContainer.Instance.Resolve<IWorkspacesList>());
            return new List<IFilterView>
            {
                new WorkspacesView { DataContext = new WorkspacesViewModel(_container, workspacesModel) }
            };
        }

        protected override void InitFilters(IFiltersGroupDTO filtersGroup, ILayer currentLayer)
        {
            // Only the group's filter list is passed on; the current layer argument is not used
            // here.
            ReinitFilters(filtersGroup.Filters);
        }

        #endregion
    }
}
