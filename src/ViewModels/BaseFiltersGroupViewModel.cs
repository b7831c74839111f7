/*
 * Base view model for one layer's list of filter views, kept in the Filters collection that the
 * panel binds to. A FiltersGroupModel created in the constructor raises events, and the handlers
 * react to them. When the group changes for the current layer, the handlers fetch the document's
 * filter service and let the subclass rebuild the list. Later events update single filter view
 * models in place, found by filter ID. The commands for the popup menu (reset, delete, collapse,
 * expand, save a look) and for drag reordering send work either to that model or to the filter
 * service. The color picker toggle is wired through the shared command mediator only when a
 * subclass asks for it.
 */
namespace Luminar.Filters.ViewModels
{
    using Luminar.Core.Containers;
    using Luminar.CreateNewUserPresetDialog.ViewModels;
    using Luminar.Filters.Factories;
    using Luminar.Filters.Interfaces;
    using Luminar.Filters.Models;
    using Luminar.Filters.ViewModels.Filters;
    using Luminar.Filters.Views;
    using Prism.Commands;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using Common.Core.Interfaces;
    using Common.Core.Interfaces.Filters;
    using Common.Core.Services;
    using Common.Filters.Interfaces;
    using Common.Infrastructure.Common.Collections;
    using Common.Infrastructure.Enums;
    using Common.Infrastructure.Extensions;
    using Common.Infrastructure.Logics.Loggers;
    using Common.Infrastructure.Logics;
    using Common.Infrastructure.MenuItems;
    using Common.Infrastructure.Mediators;
    using Common.Localizer.Helpers;
    using Common.MVVM.DataModels;
    using Common.MVVM;
    using Common.Filters;
    using Unity;

    public abstract class BaseFiltersGroupViewModel : ObservableItem
    {
        private readonly LuminarContainer _container;
        private readonly IFiltersFactory _filtersFactory;
        /// <summary>
        /// Raises LayoutSelectionActiveChanged, which is mirrored into IsLayoutSelectionActive.
        /// </summary>
        private LayoutSelectionModel _layoutSelection;
        private bool _isLayoutSelectionActive;

        /// <summary>
        /// Set only in OnFiltersGroupChanged, so it stays null until the first group change for the
        /// current layer. IsCanAddFilter, reordering and Delete All all depend on it.
        /// </summary>
        private FiltersService _filterService;
        /// <summary>
        /// Resolved in OnFiltersGroupChanged alongside the filter service, so a look saved before
        /// then is shown with a null presets service.
        /// </summary>
        private IPresetsService _presetsService;
        private CreateNewUserPresetViewModel _newPresetViewModel;

        private IFilterView _selectedFilter;
        private ExtraFiltersViewModel _extraFiltersViewModel;
        private ObservableCollection<ICommonMenuItem> _popupMenuFilter;
        private DelegateCommand<ItemsReorderCommandParameters> _moveFilterCommand;
        private DelegateCommand _resetAllFiltersCommand;
        private DelegateCommand _deleteAllFiltersCommand;
        private DelegateCommand _createNewPresetCommand;
        private DelegateCommand _addFiltersCommand;
        private DelegateCommand _collapseAllFiltersCommand;
        private DelegateCommand _expandAllFiltersCommand;
        private LayerPropertiesView _layerPropertiesView;
        /// <summary>
        /// Last layout reported by a filter view through OnActiveModeLayoutChanged.
        /// CreateFilterView uses it as the layer when no current layer is passed.
        /// </summary>
        private ILayout _activeModeLayout;
        /// <summary>
        /// Mirrors the filters panel visibility reported by the model, and is passed back to the
        /// model when filters are added.
        /// </summary>
        private bool _addFiltersIsChecked;

        protected readonly IEffectsFactory _effectsFactory;
        protected readonly FiltersGroupModel _filtersGroupModel;

        /// <summary>
        /// Supplies the leading views of every rebuild. CreateFilterViews appends the real filter
        /// views to the returned list, so the list must not be one that is kept and reused.
        /// </summary>
        protected abstract List<IFilterView> GetDefaultFiltersViews();
        /// <summary>
        /// Called from OnFiltersGroupChanged after the filter service and presets service are set,
        /// and before a filter is selected.
        /// </summary>
        protected abstract void InitFilters(IFiltersGroupDTO filtersGroup, ILayer currentLayer);

        /// <summary>
        /// One LayerPropertiesView instance is created on first access and reused across rebuilds;
        /// only its data context is replaced.
        /// </summary>
        public LayerPropertiesView LayerPropertiesView => GetLayerPropertiesView();

        private ICommonCommandMediatorContainer _mediator;

        public bool IsLayoutSelectionActive
        {
            get => _isLayoutSelectionActive;
            set
            {
                _isLayoutSelectionActive = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// False while no filter service has been taken from a group change or no document is open;
        /// otherwise the service decides for the current document.
        /// </summary>
        public bool IsCanAddFilter => (_filterService != null && _container.CurrentImageDocument != null && _filterService.CanAddFilter(_container.CurrentImageDocument));

        /// <summary>
        /// Each command is created on first access and cached. InitFilterPopup touches most of them
        /// during construction.
        /// </summary>
        public DelegateCommand<ItemsReorderCommandParameters> MoveFilterCommand => _moveFilterCommand ?? (_moveFilterCommand = new DelegateCommand<ItemsReorderCommandParameters>(MoveFilterCommandExecute));

        public DelegateCommand AddFiltersCommand => _addFiltersCommand ?? (_addFiltersCommand = new DelegateCommand(AddFiltersCommandExecute));

        /// <summary>
        /// CanExecute is re-evaluated only when OnFiltersGroupChanged raises
        /// RaiseCanExecuteChanged, not when Filters changes on its own.
        /// </summary>
        public DelegateCommand ResetAllFiltersCommand => _resetAllFiltersCommand ?? (_resetAllFiltersCommand = new DelegateCommand(ResetAllFiltersCommandExecute, ResetAllFiltersCommandCanExecute));

        public DelegateCommand DeleteAllFiltersCommand => _deleteAllFiltersCommand ?? (_deleteAllFiltersCommand = new DelegateCommand(DeleteAllFiltersCommandExecute, DeleteAllFiltersCommandCanExecute));

        public DelegateCommand ShowCreateNewPresetWindowCommand => _createNewPresetCommand ?? (_createNewPresetCommand = new DelegateCommand(CreateNewPresetCommandExecute, CreateNewPresetCommandCanExecute));

        public DelegateCommand CollapseAllFiltersCommand => _collapseAllFiltersCommand ?? (_collapseAllFiltersCommand = new DelegateCommand(CollapseAllCommandExecute));

        public DelegateCommand ExpandAllFiltersCommand => _expandAllFiltersCommand ?? (_expandAllFiltersCommand = new DelegateCommand(ExpandAllCommandExecute));

        public ExtraFiltersViewModel ExtraFiltersViewModel
        {
            get => _extraFiltersViewModel;
            set
            {
                if (_extraFiltersViewModel != value)
                {
                    _extraFiltersViewModel = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Holds default views, filter views and possibly the layer properties view. Handlers tell
        /// them apart by the type of Data or DataContext.
        /// </summary>
        public RangeObservableCollection<IFilterView> Filters { get; }

        /// <summary>
        /// Raises both SelectedFilter and SelectedFilterType because the latter is derived. It then
        /// notifies the newly selected view; clearing to null only raises the property changes.
        /// </summary>
        public IFilterView SelectedFilter
        {
            get => _selectedFilter;
            set
            {
                if (_selectedFilter != value)
                {
                    _selectedFilter = value;
                    RaisePropertyChanged(nameof(SelectedFilter));
                    RaisePropertyChanged(nameof(SelectedFilterType));
                    _selectedFilter?.RaiseFilterSelected();
                }
            }
        }

        /// <summary>
        /// Invalid when nothing is selected, which ReinitFilters treats as having no selection to
        /// preserve.
        /// </summary>
        public FilterType SelectedFilterType => SelectedFilter?.FilterType ?? FilterType.Invalid;

        public ObservableCollection<ICommonMenuItem> PopupMenuFilter
        {
            get => _popupMenuFilter;
            set
            {
                _popupMenuFilter = value;
                RaisePropertyChanged();
            }
        }

        public bool AddFiltersIsChecked
        {
            get => _addFiltersIsChecked;
            set
            {
                if (_addFiltersIsChecked != value)
                {
                    _addFiltersIsChecked = value;
                    RaisePropertyChanged(nameof(AddFiltersIsChecked));
                }
            }
        }

        /// <summary>
        /// The group model is bound to whatever document is current at construction time. Filters
        /// must exist before Init, since event handlers and command predicates read it.
        /// </summary>
        protected BaseFiltersGroupViewModel(LuminarContainer container, IFiltersFactory filtersFactory, IEffectsFactory effectsFactory)
        {
            _container = container;
            _filtersFactory = filtersFactory;
            _effectsFactory = effectsFactory;

            Filters = new RangeObservableCollection<IFilterView>();

            _filtersGroupModel = new FiltersGroupModel(container.CurrentImageDocument);

            Init();
        }

        private void Init()
        {
            // Creating the popup first forces the lazy commands to exist before any model event
            // can arrive.
            InitFilterPopup();
            _filtersGroupModel.FiltersGroupChanged += OnFiltersGroupChanged;
            _filtersGroupModel.FilterUpdated += OnFilterUpdated;
            _filtersGroupModel.FiltersAmountChanged += OnFiltersAmountChanged;
            _filtersGroupModel.EffectUpdated += OnEffectUpdated;
            _filtersGroupModel.FilterMaskChanged += OnFilterMaskChanged;
            // Model events for creating a preset and for resetting all filters run the same code
            // as the menu commands.
            _filtersGroupModel.CreateNewPreset += CreateNewPresetCommandExecute;
            _filtersGroupModel.CollapseAll += OnCollapseAll;
            _filtersGroupModel.ExpandAll += OnExpandAll;
            _filtersGroupModel.CurrentFilterChanged += OnCurrentFilterChanged;
            _filtersGroupModel.ResetAll += ResetAllFiltersCommandExecute;
            _filtersGroupModel.FiltersPanelVisibilityChanged += OnFiltersPanelVisibilityChanged;

            _layoutSelection = new LayoutSelectionModel();
            _layoutSelection.LayoutSelectionActiveChanged += OnLayoutSelectionActiveChanged;

            _newPresetViewModel = new CreateNewUserPresetViewModel();

            var extraFiltersFactory = new ExtraFiltersFactory(_effectsFactory);
            ExtraFiltersViewModel = new ExtraFiltersViewModel(_container, _filtersGroupModel, _filtersFactory, extraFiltersFactory);

            // Fetched here so that SubscribeToColorPickerCommands, which needs it, can be called
            // by a subclass any time after construction.
            _mediator =  CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>();
        }

        /// <summary>
        /// Overwrites the mediator's color picker action and predicate, so the group that calls
        /// this last handles the picker command.
        /// </summary>
        protected void SubscribeToColorPickerCommands()
        {
            _mediator.ToolsCommands.ColorPicker.ActionExecute = TogglePickerMode;
            _mediator.ToolsCommands.ColorPicker.FunctionCanExecute = GetCanTogglePickerMode;
        }

        private void InitFilterPopup()
        {
            // Each entry runs one of the cached commands, so enabling follows each command's
            // CanExecute.
            PopupMenuFilter = new ObservableCollection<ICommonMenuItem>
            {
                new MenuSelectableItem(TranslatorExtension.Translate("Reset All"), ResetAllFiltersCommand),
                new MenuSelectableItem(TranslatorExtension.Translate("Delete All"), DeleteAllFiltersCommand),

                new MenuSeparator(),

                new MenuSelectableItem(TranslatorExtension.Translate("Collapse All"), CollapseAllFiltersCommand),
                new MenuSelectableItem(TranslatorExtension.Translate("Expand All"), ExpandAllFiltersCommand),

                new MenuSeparator(),

                new MenuSelectableItem(TranslatorExtension.Translate("Save Luminar Look..."), ShowCreateNewPresetWindowCommand),
            };
        }

        private void OnFiltersPanelVisibilityChanged(bool isVisible)
        {
            AddFiltersIsChecked = isVisible;
        }

        private void AddFiltersCommandExecute()
        {
            _filtersGroupModel.AddFilters(AddFiltersIsChecked);
        }

        private void CreateNewPresetCommandExecute()
        {
            _newPresetViewModel.ShowWindow(_container.CurrentImageDocument, _presetsService);
        }

        /// <summary>
        /// A look can be saved only with an open document and at least one item whose Data is a
        /// BaseFilterViewModel. Default views and the layer properties entry alone do not count.
        /// </summary>
        private bool CreateNewPresetCommandCanExecute()
        {
            return _container?.CurrentImageDocument != null && Filters.Any(x => x.Data is BaseFilterViewModel);
        }

        private bool ResetAllFiltersCommandCanExecute()
        {
            return Filters.Any(x => x.Data is BaseFilterViewModel);
        }

        private bool DeleteAllFiltersCommandCanExecute()
        {
            return Filters.Any(x => x.Data is BaseFilterViewModel);
        }

        /// <summary>
        /// Reorders through the filter service by passing the DTOs of the dragged filter and of the
        /// target. Cancellation of the operation is swallowed.
        /// </summary>
        private void MoveFilterCommandExecute(ItemsReorderCommandParameters parameters)
        {
            try
            {
                if (!(parameters?.Item is IFilterView item))
                {
                    return;
                }

                if (!(item.Data is BaseFilterViewModel movedFilter))
                {
                    return;
                }

                // A null MovedOver means the item was dropped past the end, so the last item is
                // used as the target. If that item's Data is not a BaseFilterViewModel, nothing is
                // reordered.
                if (!((parameters.MovedOver as IFilterView ?? Filters.Last()).Data is BaseFilterViewModel movedOverFilter))
                {
                    return;
                }

                // Needs _filterService to be set, which happens only after a group change for the
                // current layer.
                _filterService.ReorderFilter(_container.CurrentImageDocument, movedFilter.GetModel().GetDTO(), movedOverFilter.GetModel().GetDTO());
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Ignores group changes for any layer other than the current one. The order matters: the
        /// service is refreshed before IsCanAddFilter is re-raised and before the subclass
        /// rebuilds. Filters must be rebuilt before selection and layout syncing can find the new
        /// view models. The command states are refreshed last, so they see the new list.
        /// </summary>
        protected virtual void OnFiltersGroupChanged(uint idLayer, IFiltersGroupDTO filtersGroup, IFilterDTO scrollToFilter)
        {
            var currentLayer = _container.CurrentImageDocument?.CurrentLayer;
            if (currentLayer == null || currentLayer.ID != idLayer)
            {
                return;
            }

            _filterService = _container.CurrentImageDocument?.FiltersService;

            RaisePropertyChanged(nameof(IsCanAddFilter));

            _presetsService = Common.Infrastructure.ApplicationEnvironment.IOContainer.Instance.Resolve<IPresetsService>();

            InitFilters(filtersGroup, currentLayer);
            SelectFilter(scrollToFilter);

            var currentFilter = _container.CurrentImageDocument?.CurrentFilter;
            OnCurrentFilterChanged(currentFilter);

            ShowCreateNewPresetWindowCommand.RaiseCanExecuteChanged();
            ResetAllFiltersCommand.RaiseCanExecuteChanged();
            DeleteAllFiltersCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Matches by DTO reference. If no item holds that exact DTO, the selection is left as it
        /// was rather than reset. A null target selects the default instead.
        /// </summary>
        private void SelectFilter(IFilterDTO scrollToFilter)
        {
            if (scrollToFilter != null)
            {
                foreach (var filter in Filters)
                {
                    if (filter.Data is BaseFilterViewModel filterViewModel && filterViewModel.GetModel().GetDTO() == scrollToFilter)
                    {
                        SelectedFilter = filter;
                        return;
                    }
                }
            }
            else
            {
                SelectDefaultFilter();
            }
        }

        protected virtual void SelectDefaultFilter()
        {
            // Default is the first item, whether or not it is a real filter; an empty list clears
            // the selection.
            SelectedFilter = Filters.FirstOrDefault();
        }

        /// <summary>
        /// Rebuilds Filters from DTOs while keeping the selected filter expanded when the list
        /// shape has not changed.
        /// </summary>
        protected void ReinitFilters(IEnumerable<IFilterDTO> filters, ILayer currentLayer = null)
        {
            var wrappedFilterType = SelectedFilterType;

            // This query is lazy. It is evaluated only at SequenceEqual, before Replace, so it
            // still reads the old items.
            var filterTypes = Filters.Select(x => x.FilterType);

            // The factory is reset before new views are requested from it.
            _filtersFactory.Reset();

            var filterViews = GenerateFilterViews(filters, currentLayer).ToList();

            if (wrappedFilterType != FilterType.Invalid)
            {
                // Example: the old types are Develop, Structure, layer properties, and Structure
                // is selected. If the new types come in the same order, the first new Structure
                // view gets IsFilterWrapped set to false. Any change in count or order skips this.
                if (filterTypes.SequenceEqual(filterViews.Select(x => x.FilterType)))
                {
                    if (filterViews.FirstOrDefault(x => x.FilterType == wrappedFilterType)?.Data is BaseFilterViewModel viewModel)
                    {
                        viewModel.IsFilterWrapped = false;
                    }
                }
            }

            // The extra filters view model and the masks are refreshed only after the new items
            // are in place, since both read Filters.
            Filters.Replace(filterViews);

            ExtraFiltersViewModel.OnReinitFiltersGroup();

            UpdateFiltersMask();
        }

        /// <summary>
        /// Failures are logged, not thrown. If creating the views fails, the result is empty. If
        /// adding the layer properties fails, the result holds the filter views without that entry.
        /// </summary>
        protected virtual IEnumerable<IFilterView> GenerateFilterViews(IEnumerable<IFilterDTO> filters, ILayer currentLayer = null)
        {
            var filtersViewModels = new List<IFilterView>();

            try
            {
                filtersViewModels.AddRange(CreateFilterViews(filters, currentLayer));

                SetLayerPropertiesIfNeed(filters, filtersViewModels);
            }
            catch (Exception e)
            {
                Log.Warning(e);
            }

            return filtersViewModels;
        }

        /// <summary>
        /// Appends the shared layer properties view, always last, only when at least one filter is
        /// not hidden. Each call gives it a new view model seeded with the current group amount.
        /// </summary>
        private void SetLayerPropertiesIfNeed(IEnumerable<IFilterDTO> filters, List<IFilterView> list)
        {
            if (filters.Any(x => !x.IsHidden))
            {
                var layerPropertiesViewModel = new LayerPropertiesViewModel(_filtersGroupModel);
                layerPropertiesViewModel.SetAmount(_filtersGroupModel.GetFiltersAmount());

                LayerPropertiesView.SetDataContext(layerPropertiesViewModel);

                list.Add(LayerPropertiesView);
            }
        }

        /// <summary>
        /// Hidden filters are skipped, and filters for which the factory returns no view are
        /// dropped.
        /// </summary>
        protected List<IFilterView> CreateFilterViews(IEnumerable<IFilterDTO> filters, ILayer currentLayer = null)
        {
            var filtersViewModels = GetDefaultFiltersViews();

            foreach (var filter in filters.Where(x => !x.IsHidden))
            {
                var filterView = CreateFilterView(filter, currentLayer);
                filtersViewModels.AddIfNotNull(filterView);
            }

            return filtersViewModels;
        }

        /// <summary>
        /// The explicit layer wins; otherwise the last reported active layout is passed as the
        /// layer.
        /// </summary>
        private IFilterView CreateFilterView(IFilterDTO filter, ILayer currentLayer = null)
        {
            return _filtersFactory.GetView(_filtersGroupModel,
                filter,
                _container.CurrentImageDocument,
                _container.RenderManager,
                currentLayer ?? _activeModeLayout,
                OnActiveModeLayoutChanged);
        }

        private void OnLayoutSelectionActiveChanged(bool isLayoutSelectionActive)
        {
            IsLayoutSelectionActive = isLayoutSelectionActive;
        }

        /// <summary>
        /// Searches from the end because the layer properties entry is appended last. It stops at
        /// the first match, so only one entry is updated.
        /// </summary>
        private void OnFiltersAmountChanged(double amount)
        {
            for (var i = Filters.Count - 1; i > -1; i--)
            {
                if (Filters[i].Data is LayerPropertiesViewModel layerPropertiesViewModel)
                {
                    layerPropertiesViewModel.SetAmount(amount);
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the view model by filter ID, which includes the extra filters entry and sub-filter
        /// IDs. It stores the new DTO before refreshing so the refresh reads current data. Unknown
        /// IDs are ignored.
        /// </summary>
        protected virtual void OnFilterUpdated(IFilterDTO filter)
        {
            if (filter == null)
            {
                return;
            }

            var filterViewModel = GetFilterViewModel(filter.ID);

            if (filterViewModel is null)
            {
                return;
            }

            filterViewModel.GetModel().SetDTO(filter);
            filterViewModel.UpdateFilter();
        }

        /// <summary>
        /// A null effect just refreshes the filter. Otherwise the effect model whose ParamName and
        /// EffectName both match gets the new visual value; with several matches the last one wins.
        /// The filter model is told about the effect even when no effect model matched.
        /// </summary>
        protected virtual void OnEffectUpdated(uint idLayer, uint idFilter, IEffectDTO effect)
        {
            if (_filtersGroupModel == null)
            {
                return;
            }

            var filterViewModel = GetFilterViewModel(idFilter);
            if (filterViewModel is null)
            {
                return;
            }

            if (effect != null)
            {
                IEffectModel effectModel = null;

                var model = filterViewModel.GetModel();
                foreach (var modelEffect in model.Effects)
                {
                    if (modelEffect.ParamName == effect.ParamName && modelEffect.EffectName == effect.EffectName)
                    {
                        effectModel = modelEffect;
                    }
                }

                effectModel?.SetVisualValue(effect.Value);
                model.UpdateEffect(effect);
            }

            filterViewModel.UpdateFilter();
        }

        /// <summary>
        /// The extra filters view model is checked before the main list, so its ID takes
        /// precedence.
        /// </summary>
        private BaseFilterViewModel GetFilterViewModel(uint idFilter)
        {
            if (_filtersGroupModel is null)
            {
                return null;
            }

            var extraFiltersVM = ExtraFiltersViewModel.GetFilterViewModel();
            if (extraFiltersVM?.GetModel().GetDTO().ID == idFilter)
            {
                return extraFiltersVM;
            }

            return GetFilterById(idFilter);
        }

        /// <summary>
        /// Returns the first view model whose DTO ID matches, or whose DTO has a sub-filter with
        /// that ID. In the second case the parent filter's view model is returned. Items with a
        /// null DTO are skipped.
        /// </summary>
        private BaseFilterViewModel GetFilterById(uint idFilter)
        {
            foreach (var element in Filters)
            {
                if (element.Data is BaseFilterViewModel filterViewModel)
                {
                    var dto = filterViewModel.GetModel().GetDTO();
                    if (dto != null)
                    {
                        if (dto.ID != idFilter)
                        {
                            if (dto.SubFilters == null || !dto.SubFilters.Any(subFilter => subFilter.ID == idFilter))
                            {
                                continue;
                            }
                        }

                        return filterViewModel;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the mask on the filter view model with that ID. When there is none, the ID is tried
        /// as a brush filter held by some filter instead.
        /// </summary>
        protected virtual void OnFilterMaskChanged(uint idFilter, BitmapSource image)
        {
            if (_filtersGroupModel == null)
            {
                return;
            }

            var filterViewModel = GetFilterById(idFilter);
            if (filterViewModel != null)
            {
                filterViewModel.ImageMask = image;
                filterViewModel.UpdateFilter();

                return;
            }

            UpdateDodgeBurnFilterMask(idFilter);
        }

        /// <summary>
        /// Refreshes the first view model whose brush filter has the given ID, and returns whether
        /// one was found. OnFilterMaskChanged ignores this result.
        /// </summary>
        protected virtual bool UpdateDodgeBurnFilterMask(uint idFilter)
        {
            foreach (var element in Filters)
            {
                if (element.Data is BaseFilterViewModel filterViewModel)
                {
                    var filterDTO = filterViewModel.GetModel().GetBrushFilter();
                    if (filterDTO?.ID == idFilter)
                    {
                        filterViewModel.UpdateFilter();

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Marks only the view model whose DTO is the same reference as the selected filter. Every
        /// view model, including unmatched ones, receives the selected filter as SelectedLayout.
        /// </summary>
        private void OnCurrentFilterChanged(IFilterDTO selectedFilter)
        {
            foreach (var element in Filters)
            {
                if (element.Data is BaseFilterViewModel filterViewModel)
                {
                    filterViewModel.IsSelectedLayout = filterViewModel.GetModel().GetDTO() == selectedFilter;
                    filterViewModel.SelectedLayout = selectedFilter;
                }
            }
        }

        /// <summary>
        /// Reads DataContext of SingleFilterView items rather than Data. Other kinds of view keep
        /// whatever mask they had.
        /// </summary>
        private void UpdateFiltersMask()
        {
            foreach (var filterItem in Filters.OfType<SingleFilterView>())
            {
                if (filterItem.DataContext is BaseFilterViewModel viewModel)
                {
                    viewModel.ImageMask = viewModel.GetModel().GetDTO()?.ImageMask;
                }
            }
        }

        private void OnCollapseAll()
        {
            foreach (var element in Filters.OfType<SingleFilterView>())
            {
                if (element.DataContext is BaseFilterViewModel filterViewModel)
                {
                    filterViewModel.SetIsFilterWrapped(true);
                }
            }
        }

        private void OnExpandAll()
        {
            foreach (var element in Filters.OfType<SingleFilterView>())
            {
                if (element.DataContext is BaseFilterViewModel filterViewModel)
                {
                    filterViewModel.SetIsFilterWrapped(false);
                }
            }
        }

        /// <summary>
        /// Does nothing without a current layer. Each filter model is batch reset first, then the
        /// whole group is reset under the layer's name; cancellation of that call is swallowed.
        /// </summary>
        internal void ResetAllFiltersCommandExecute()
        {
            var layer = _container.CurrentImageDocument?.CurrentLayer;
            if (layer is null)
            {
                return;
            }

            foreach (var element in Filters.OfType<SingleFilterView>())
            {
                if (element.DataContext is BaseFilterViewModel filterViewModel)
                {
                    filterViewModel.GetModel().BatchReset();
                }
            }

            try
            {
                _filtersGroupModel.ResetAllFilters(layer.Name);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Does nothing when there is no current layer or no filter service yet. The document's
        /// cancellation token is passed on, and cancellation is swallowed.
        /// </summary>
        internal void DeleteAllFiltersCommandExecute()
        {
            try
            {
                var layer = _container.CurrentImageDocument?.CurrentLayer;
                if (layer != null)
                {
                    _filterService?.DeleteAllFilters(_container.CurrentImageDocument, layer, _container.CurrentImageDocument.CancellationToken);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void CollapseAllCommandExecute()
        {
            OnCollapseAll();
        }

        private void ExpandAllCommandExecute()
        {
            OnExpandAll();
        }

        /// <summary>
        /// Needs a develop view model in Filters; without one the toggle does nothing. When the
        /// picker view is open, the picker is unchecked and navigation returns to the image view.
        /// Otherwise the picker is checked, the model is told which filter drives the picker, and
        /// navigation goes to the picker view.
        /// </summary>
        private void TogglePickerMode()
        {
            var developFilter = Filters.FirstOrDefault(f => IsDevelopViewModel(f.Data))?.Data as BaseFilterViewModel;
            if (developFilter is null)
            {
                return;
            }

            var isShowPickerChecked = NavigationManager.Instance.IsCurrentModule(NavigationToViewEnum.ColorPickerView);
            SetIsShowPickerChecked(developFilter, !isShowPickerChecked);
            if (!isShowPickerChecked)
            {
                _filtersGroupModel.RaisePickerFilterChanged(developFilter.GetModel().GetDTO());
            }
            var viewToNavigate = isShowPickerChecked ? NavigationToViewEnum.ImageView : NavigationToViewEnum.ColorPickerView;
            NavigationManager.Instance.NavigateToModule(viewToNavigate);
        }

        /// <summary>
        /// Toggling is allowed only while the image view or the color picker view is current.
        /// </summary>
        private bool GetCanTogglePickerMode()
        {
            var currentNavigationMode = NavigationManager.Instance.GetCurrentModule();
            return currentNavigationMode == NavigationToViewEnum.ImageView || currentNavigationMode == NavigationToViewEnum.ColorPickerView;
        }

        /// <summary>
        /// Overridable so a subclass can decide which item's Data counts as the develop filter for
        /// the picker.
        /// </summary>
        protected virtual bool IsDevelopViewModel(object dataContext)
        {
            return dataContext is DevelopViewModel;
        }

        /// <summary>
        /// Default only sets the flag on a DevelopViewModel; other view models are left unchanged
        /// unless a subclass overrides this.
        /// </summary>
        protected virtual void SetIsShowPickerChecked(BaseFilterViewModel vm, bool isShowPickerChecked)
        {
            if (vm is DevelopViewModel developViewModel)
            {
                developViewModel.IsShowPickerChecked = isShowPickerChecked;
            }
        }

        /// <summary>
        /// Stores the layout for later CreateFilterView calls and passes it to every filter view
        /// model currently in the list.
        /// </summary>
        private void OnActiveModeLayoutChanged(ILayout filterDTO)
        {
            _activeModeLayout = filterDTO;

            foreach (var element in Filters)
            {
                if (element.Data is BaseFilterViewModel filterViewModel)
                {
                    filterViewModel.OnCurrentActiveLayoutChanged(filterDTO);
                }
            }
        }

        private LayerPropertiesView GetLayerPropertiesView()
        {
            return _layerPropertiesView ?? (_layerPropertiesView = new LayerPropertiesView());
        }
    }
}
