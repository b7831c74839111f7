using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;
using Prism.Commands;

namespace Luminar.Filters.ViewModels.Filters
{
    /// <summary>
    /// White balance panel: temperature and tint sliders, the model's presets through the base
    /// class and a toggle for the white-balance picker.
    /// </summary>
    public class WhiteBalanceContainerViewModel : BaseFilterPresetViewModel
    {
        #region [  Fields  ]

        private readonly WhiteBalanceContainer _model;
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
            _model = model;
            Temperature = new SliderViewModel(_model.Temperature);
            Tint = new SliderViewModel(_model.Tint);
            IsShowPickerChecked = _model.IsPickerMode;
        }

        #endregion

        #region [  Methods  ]

        public override FilterModel GetModel()
        {
            return _model;
        }

        private void ShowPickerCommandExecute()
        {
            _model.ToggleShowPicker();
            IsShowPickerChecked = _model.IsPickerMode;
        }

        #endregion
    }
}
