/*
 * Runs the dodge-and-burn panel: an Amount slider plus a command that toggles the model's painting
 * mode, with IsStartPaintChecked mirroring whether painting shows as on. Through the Prism event
 * aggregator, it clears that flag whenever the current layer changes or navigation leaves the main
 * view. On a layout change, it shows painting as on only when the new layout is this filter's own
 * and the model is in dodge-burn mode.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.Navigation;
using Common.Infrastructure.Logics;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;
using Prism.Commands;
using Prism.Events;
using System.Windows.Media.Imaging;
using CurrentLayerChanged = Common.Core.Events.DocumentEvents.CurrentLayerChanged;

namespace Luminar.Filters.ViewModels.Filters
{
    public class DodgeBurnViewModel : BaseFilterViewModel
    {
        #region [  Fields  ]

        private readonly IEventAggregator _eventAggregator;
        private DodgeBurn _model;
        /// <summary>
        /// Nullable, yet every assignment in this class stores true or false.
        /// </summary>
        private bool? _isStartPaintChecked;
        private DelegateCommand _startPaintingCommand;

        #endregion

        #region [  Properties  ]

        public SliderViewModel Amount { get; set; }
        public bool? IsStartPaintChecked
        {
            get => _isStartPaintChecked;
            set
            {
                _isStartPaintChecked = value;
                RaisePropertyChanged(nameof(IsStartPaintChecked));
            }
        }
        public DelegateCommand StartPaintingCommand
        {
            // Created on first read and then reused, so every binding gets the same command
            // instance.
            get { return _startPaintingCommand ?? (_startPaintingCommand = new DelegateCommand(StartPaintingCommandExecute)); }
        }

        /// <summary>
        /// Always reports null and discards any assigned value.
        /// </summary>
        public override BitmapSource ImageMask
        {
            get => null;
            set { }
        }

        #endregion

        #region [  c-tor  ]

        public DodgeBurnViewModel(DodgeBurn model)
        {
            _model = model;
            _eventAggregator = EventContainer.EventInstance.EventAggregator;
            Init();
        }

        #endregion

        #region [  Methods  ]

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        private void Init()
        {
            Amount = new SliderViewModel(_model.Amount);
            ShowButtonBrush = false;
            // Starts from the model's current mode, so a panel rebuilt while painting is active
            // shows as checked.
            IsStartPaintChecked = _model.IsDodgeBurnMode;

            // Both handlers run on the UI thread because they set a property that raises change
            // notifications.
            _eventAggregator.GetEvent<CurrentLayerChanged>().Subscribe(OnCurrentLayerChanged, ThreadOption.UIThread);
            _eventAggregator.GetEvent<NavigationToModuleEvent>().Subscribe(OnNavigationToModuleChanged, ThreadOption.UIThread);
        }

        public override void OnCurrentActiveLayoutChanged(ILayout layout)
        {
            base.OnCurrentActiveLayoutChanged(layout);
            var filterDto = GetModel().GetDTO();
            // Compares the new layout with the model's DTO; e.g. switching to another layout shows
            // painting off even while the model is still in dodge-burn mode.
            IsStartPaintChecked = layout == filterDto && _model.IsDodgeBurnMode;
        }

        private void StartPaintingCommandExecute()
        {
            // Toggles the model's painting state first and then makes this filter's layout the
            // current one for the active mode.
            _model.TogglePainting();
            SetActiveModeLayoutToCurrent();
        }

        private void OnCurrentLayerChanged(ILayer layer)
        {
            IsStartPaintChecked = false;
        }

        private void OnNavigationToModuleChanged(NavigationToViewEnum view)
        {
            // Leaving for any view other than the main view turns the indicator off; returning to
            // the main view leaves it unchanged.
            if (view != NavigationToViewEnum.MainView)
            {
                IsStartPaintChecked = false;
            }
        }
        #endregion
    }
}
