/*
 * White balance panel built on the preset base class. Temperature and Tint sliders wrap the
 * model's two effects. The picker toggle's checked state comes from two places: the model's picker
 * mode when the panel is built, and afterwards the host's navigation events. The command only asks
 * the model to toggle; the checked flag follows when the host reports the resulting view.
 */
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.Navigation;
using Common.Infrastructure.Logics;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;
using Prism.Commands;
using Prism.Events;

namespace Luminar.Filters.ViewModels.Filters
{
    /// <summary>
    /// White balance panel: temperature and tint sliders, the model's presets through the base
    /// class and a toggle for the white-balance picker that follows the host's navigation.
    /// </summary>
    public class WhiteBalanceContainerViewModel : BaseFilterPresetViewModel
    {
        #region [  Fields  ]

        /// <summary>
        /// Reads the base class's preset model on each access; because it uses an as cast, it gives
        /// null for any other model type.
        /// </summary>
        private WhiteBalanceContainer _model => _filterPresetModel as WhiteBalanceContainer;
        private bool _isShowPickerChecked;
        private DelegateCommand _showPickerCommand;

        #endregion

        #region [  Properties  ]

        public SliderViewModel Temperature { get; set; }

        public SliderViewModel Tint { get; set; }

        public bool IsShowPickerChecked
        {
            get => _isShowPickerChecked;
            set => SetProperty(ref _isShowPickerChecked, value);
        }

        public DelegateCommand ShowPickerCommand => _showPickerCommand ?? (_showPickerCommand = new DelegateCommand(ShowPickerCommandExecute));

        #endregion

        #region [  c-tor  ]

        public WhiteBalanceContainerViewModel(WhiteBalanceContainer model) : base(model)
        {
            Temperature = new SliderViewModel(_model.Temperature);
            Tint = new SliderViewModel(_model.Tint);
            // Starts in step with the model's picker mode, before any navigation event has
            // arrived.
            IsShowPickerChecked = _model.IsPickerMode;
            // Handlers run on the UI thread, so they can set the bound flag directly.
            EventContainer.EventInstance.EventAggregator.GetEvent<NavigationToModuleEvent>().Subscribe(OnNavigationToModuleChanged, ThreadOption.UIThread);
        }

        #endregion

        #region [  Methods  ]

        public override FilterModel GetModel()
        {
            return _model;
        }

        private void ShowPickerCommandExecute()
        {
            // Leaves IsShowPickerChecked unchanged; OnNavigationToModuleChanged sets it once the
            // host reports the view.
            _model.ToggleShowPicker();
        }

        private void OnNavigationToModuleChanged(NavigationToViewEnum view)
        {
            // Only the WBSelect view checks the toggle; navigation to any other view unchecks it.
            IsShowPickerChecked = view == NavigationToViewEnum.WBSelect;
        }

        #endregion
    }
}
