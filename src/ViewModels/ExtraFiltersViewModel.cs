using System;
using Common.MVVM;
using Luminar.Core.Containers;
using Luminar.Filters.Factories;
using Luminar.Filters.Interfaces;
using Luminar.Filters.Models;
using Prism.Commands;

namespace Luminar.Filters.ViewModels
{
    /// <summary>
    /// The one filter panel opened outside the list: the current layer's lens correction. While it
    /// is open the layer's other filters are switched off for it; it closes when ExtraFilterModel
    /// says so (new document, other layer, filters group changed, history step).
    /// </summary>
    public class ExtraFiltersViewModel : ObservableItem
    {
        #region [  Fields  ]

        private readonly LuminarContainer _container;
        private readonly FiltersGroupModel _filtersGroupModel;
        private readonly ExtraFiltersFactory _extraFiltersFactory;

        /// <summary>
        /// Held here because it subscribes to the aggregator without keeping itself alive.
        /// </summary>
        private readonly ExtraFilterModel _extraFilterModel;

        private BaseFilterViewModel _filterViewModel;
        private DelegateCommand _showLensCorrectionCommand;
        private DelegateCommand _closeCommand;

        #endregion

        #region [  Properties  ]

        /// <summary>
        /// The open panel's view model, or null when none is open.
        /// </summary>
        public BaseFilterViewModel FilterViewModel
        {
            get => _filterViewModel;
            private set
            {
                _filterViewModel = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(IsOpen));
            }
        }

        public bool IsOpen => _filterViewModel != null;

        public DelegateCommand ShowLensCorrectionCommand => _showLensCorrectionCommand ?? (_showLensCorrectionCommand = new DelegateCommand(ShowLensCorrectionCommandExecute, ShowLensCorrectionCommandCanExecute));

        public DelegateCommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(Close));

        #endregion

        #region [  c-tor  ]

        public ExtraFiltersViewModel(LuminarContainer container, FiltersGroupModel filtersGroupModel, IFiltersFactory filtersFactory, ExtraFiltersFactory extraFiltersFactory)
        {
            _container = container;
            _filtersGroupModel = filtersGroupModel;
            _extraFiltersFactory = extraFiltersFactory;

            _extraFilterModel = new ExtraFilterModel();
            _extraFilterModel.ExtraFilterClose = Close;
        }

        #endregion

        #region [  Methods  ]

        public BaseFilterViewModel GetFilterViewModel()
        {
            return _filterViewModel;
        }

        /// <summary>
        /// The list was rebuilt from new DTOs: the open panel follows the layer's lens correction
        /// DTO, or closes when the layer has none any more.
        /// </summary>
        public void OnReinitFiltersGroup()
        {
            ShowLensCorrectionCommand.RaiseCanExecuteChanged();

            if (_filterViewModel == null)
            {
                return;
            }

            var filter = _filtersGroupModel.GetLensCorrectionFilter();
            if (filter == null)
            {
                Close();
                return;
            }

            _filterViewModel.GetModel().SetDTO(filter);
            _filterViewModel.UpdateFilter();
        }

        private bool ShowLensCorrectionCommandCanExecute()
        {
            return _filtersGroupModel.GetCurrentLayer() != null && _filtersGroupModel.IsCanContainLensCorrectionFilter();
        }

        private void ShowLensCorrectionCommandExecute()
        {
            try
            {
                var filter = _filtersGroupModel.GetOrCreateLensCorrectionFilter();
                if (filter == null)
                {
                    return;
                }

                FilterViewModel = _extraFiltersFactory.GetFilter(_filtersGroupModel, filter, _container.CurrentImageDocument, _container.RenderManager);
                _filtersGroupModel.SetAllFilterDisableForExtraFilter();
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void Close()
        {
            if (_filterViewModel == null)
            {
                return;
            }

            FilterViewModel = null;
            _filtersGroupModel.SetAllFilterEnableForExtraFilter();
        }

        #endregion
    }
}
