/*
 * Drives the sun rays filter panel: thirteen sliders built from the model, a start-painting
 * toggle, and a command that switches the model's painting mode. IsStartPaintChecked is set from
 * the model at construction and recomputed whenever the active layout changes, so it stays on only
 * while this filter's DTO is the active layout and the model is in sun-rays mode. Events from a
 * shared event aggregator, delivered on the UI thread, clear the flag when the current layer
 * changes or when the user navigates to any view other than Develop.
 */
using Common.Core.Events.DocumentEvents;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.Navigation;
using Common.Infrastructure.Logics;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;
using Prism.Commands;
using Prism.Events;

namespace Luminar.Filters.ViewModels.Filters
{
    public class SunLightRaysViewModel : BaseFilterViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private SunLightRays _model;

        #region Data member
        private bool? _isStartPaintChecked;
        #endregion Data member

        #region Constructor

        public SunLightRaysViewModel(SunLightRays model)
        {
            _model = model;
            // The aggregator comes from a static container rather than the constructor, and it
            // must be set before Init, which subscribes through it.
            _eventAggregator = EventContainer.EventInstance.EventAggregator;
            Init();
        }

        #endregion Constructor
        #region Public Properties

        public SliderViewModel X { get; set; }
        public SliderViewModel Y { get; set; }
        public SliderViewModel Amount { get; set; }
        public SliderViewModel Look { get; set; }
        public SliderViewModel Number { get; set; }
        public SliderViewModel Length { get; set; }
        public SliderViewModel SunraysWarmth { get; set; }
        public SliderViewModel Radius { get; set; }
        public SliderViewModel GlowRadius { get; set; }
        public SliderViewModel GlowAmount { get; set; }
        public SliderViewModel SunWarmth { get; set; }
        public SliderViewModel Penetrarion { get; set; }
        public SliderViewModel Randomize { get; set; }

        #endregion Public Properties

        #region BaseFilter

        public override Models.FilterModel GetModel() => _model;

        #endregion BaseFilter

        #region Bindable Properties

        public bool? IsStartPaintChecked
        {
            get => _isStartPaintChecked;
            set
            {
                // There is no equality check, so every set raises PropertyChanged, even when the
                // value is unchanged.
                _isStartPaintChecked = value;
                RaisePropertyChanged(nameof(IsStartPaintChecked));
            }
        }

        #endregion Bindable Properties

        #region ICommands

        private DelegateCommand _startPaintingCommand;
        /// <summary>
        /// The command is created on first access and reused afterwards.
        /// </summary>
        public DelegateCommand StartPaintingCommand => _startPaintingCommand ??
                                                       (_startPaintingCommand = new DelegateCommand(StartPaintingCommandExecute));
        #endregion ICommands

        #region Callbacks
        
        public override void OnCurrentActiveLayoutChanged(ILayout layout)
        {
            base.OnCurrentActiveLayoutChanged(layout);
            IFilterDTO dto = GetModel().GetDTO();
            // Interface operands compare by reference, so the flag is true only when the active
            // layout is this filter's own DTO object and sun-rays mode is on; any other layout
            // turns it off.
            IsStartPaintChecked = layout == dto && _model.IsSunRaysMode;
        }

        #endregion Callbacks

        #region Private Methods
        
        private void Init()
        {
            X = new SliderViewModel(_model.X);
            Y = new SliderViewModel(_model.Y);
            Amount = new SliderViewModel(_model.Amount);
            Look = new SliderViewModel(_model.Look);
            Number = new SliderViewModel(_model.Number);
            Length = new SliderViewModel(_model.Length);
            SunraysWarmth = new SliderViewModel(_model.SunraysWarmth);
            Radius = new SliderViewModel(_model.Radius);
            GlowRadius = new SliderViewModel(_model.GlowRadius);
            GlowAmount = new SliderViewModel(_model.GlowAmount);
            SunWarmth = new SliderViewModel(_model.SunWarmth);
            Penetrarion = new SliderViewModel(_model.Penetrarion);
            Randomize = new SliderViewModel(_model.Randomize);
            IsStartPaintChecked = _model.IsSunRaysMode;
            // Handlers run on the UI thread, so they can set the bound flag directly.
            _eventAggregator.GetEvent<CurrentLayerChanged>().Subscribe(OnCurrentLayerChanged, ThreadOption.UIThread);
            _eventAggregator.GetEvent<NavigationToModuleEvent>().Subscribe(OnNavigationToModuleChanged, ThreadOption.UIThread);
        }
        
        private void StartPaintingCommandExecute()
        {
            // Toggling comes before SetActiveModeLayoutToCurrent, so any state that call reads
            // already reflects the new mode.
            _model.TogglePainting();
            SetActiveModeLayoutToCurrent();
        }
        
        private void OnCurrentLayerChanged(ILayer layer)
        {
            // Any layer change unchecks the toggle, whichever layer it is, without touching the
            // model's mode.
            IsStartPaintChecked = false;
        }

        private void OnNavigationToModuleChanged(NavigationToViewEnum view)
        {
            // Only Develop keeps the flag; every other view clears it.
            if (view != NavigationToViewEnum.Develop)
            {
                IsStartPaintChecked = false;
            }
        }

        #endregion Private Methods
    }
}
