/*
 * Shows the adjustable gradient filter as eight sliders: four for the top half and four for the
 * bottom. Each slider is built once from the matching effect of the model handed to the
 * constructor. A toggle places the gradient's orientation on the image. A
 * SetOrientationModeSwitcherModel, built from the model's current layer and DTO, reports whether
 * that mode is on. SetOrientationCommand starts the mode, and both the switcher's switched-off
 * event and active-layout changes clear the toggle again.
 */
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;
using Common.Filters.Models;
using Prism.Commands;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class AdjustableGradientViewModel : BaseFilterViewModel
    {
        /// <summary>
        /// The filter model passed in at construction; it is never reassigned, and GetModel returns
        /// it.
        /// </summary>
        private readonly AdjustableGradient _model;
        private SetOrientationModeSwitcherModel _setOrientationModeSwitcher;
        private DelegateCommand _startSetOrientationCommand = null;
        /// <summary>
        /// Backs the orientation toggle; it is nullable, though the code here only ever assigns
        /// true or false.
        /// </summary>
        private bool? _isStartSetOrientationChecked;

        public AdjustableGradientViewModel(AdjustableGradient model)
        {
            _model = model;
            Init();
        }

        public SliderViewModel TopExposure { get; set; }
        public SliderViewModel TopContrast { get; set; }
        public SliderViewModel TopVibrance { get; set; }
        public SliderViewModel TopWarmth { get; set; }

        public SliderViewModel BottomExposure { get; set; }
        public SliderViewModel BottomContrast { get; set; }
        public SliderViewModel BottomVibrance { get; set; }
        public SliderViewModel BottomWarmth { get; set; }

        public override FilterModel GetModel()
        {
            return _model;
        }

        public bool? IsStartSetOrientationChecked
        {
            get => _isStartSetOrientationChecked;
            set
            {
                _isStartSetOrientationChecked = value;
                RaisePropertyChanged(nameof(IsStartSetOrientationChecked));
            }
        }

        /// <summary>
        /// Created on first read and cached, so every binding gets the same command instance.
        /// </summary>
        public DelegateCommand SetOrientationCommand => _startSetOrientationCommand ?? (_startSetOrientationCommand = new DelegateCommand(StartSetOrientationExecute));

        public override void OnCurrentActiveLayoutChanged(ILayout layout)
        {
            base.OnCurrentActiveLayoutChanged(layout);

            IFilterDTO filterDto = GetModel().GetDTO();
            // The toggle stays checked only when the newly active layout is this filter's own DTO
            // and the switcher still reports the mode as on. The comparison is by reference, since
            // both operands are interface types. Switching to any other layout clears the toggle.
            IsStartSetOrientationChecked = (layout == filterDto) && (_setOrientationModeSwitcher.IsSetOrientationMode);
        }

        private void Init()
        {
            TopExposure = new SliderViewModel(_model.TopExposure);
            TopContrast = new SliderViewModel(_model.TopContrast);
            TopVibrance = new SliderViewModel(_model.TopVibrance);
            TopWarmth = new SliderViewModel(_model.TopWarmth);

            BottomExposure = new SliderViewModel(_model.BottomExposure);
            BottomContrast = new SliderViewModel(_model.BottomContrast);
            BottomVibrance = new SliderViewModel(_model.BottomVibrance);
            BottomWarmth = new SliderViewModel(_model.BottomWarmth);

            // The switcher is created before its state is copied and its event hooked, so the
            // toggle starts out matching the mode's current state.
            _setOrientationModeSwitcher = new SetOrientationModeSwitcherModel(_model.GetCurrentLayer(), _model.GetDTO());
            IsStartSetOrientationChecked = _setOrientationModeSwitcher.IsSetOrientationMode;
            // Once the switcher reports that the mode ended, the toggle is unchecked, which keeps
            // the view in step with it.
            _setOrientationModeSwitcher.SetOrientationModeSwitchedOff += OnSetOrientationModeSwitchedOff;
        }

        private void OnSetOrientationModeSwitchedOff()
        {
            IsStartSetOrientationChecked = false;
        }

        private void StartSetOrientationExecute()
        {
            // The layer and DTO are read again on each call rather than reused from construction.
            _setOrientationModeSwitcher.SetOrientation(_model.GetCurrentLayer(), _model.GetDTO());
            SetActiveModeLayoutToCurrent();
        }
    }
}
