/*
 * Builds the slider and checkbox view models for a Develop filter from the model's own effect
 * values, so edits go straight into the model. Which controls exist depends on the current layer:
 * every layer gets the tone sliders, image layers also get geometry, lens and vignetting controls,
 * and raw image layers also get the auto lens and chromatic aberration toggles and a profile
 * loader built from the image's EXIF camera name and model. Slider drag start and end reach the
 * model through a command. Toggle changes are written to history by a handler that labels them Yes
 * or No.
 */
using System;
using Luminar.Filters.ViewModels.BaseEffects;
using Prism.Commands;
using Common.Filters.Interfaces;
using Common.Infrastructure.Enums;
using Common.Localizer.Helpers;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class DevelopViewModel : WhiteBalanceContainerViewModel
    {
        /// <summary>
        /// Cast with `as`, so this is null if the base holds another filter type; Init dereferences
        /// it without a check, so the constructor must receive a Develop.
        /// </summary>
        private Develop _model => _filterPresetModel as Develop;
        private ProfileLoaderViewModel _profileLoaderViewModel;
        private DelegateCommand<bool?> _sliderManipulationCommand;

        public DevelopViewModel(Develop model) : base(model)
        {
            // Runs after the base constructor, so the base model field is set when Init reads
            // `_model`.
            Init();
        }
        public override FilterModel GetModel()
        {
            return _model;
        }

        #region properties
        public bool IsImageLayer { get; set; }
        public bool IsRaw { get; set; }
        public SliderViewModel Exposure { get; set; }
        public SliderViewModel Contrast { get; set; }
        public SliderViewModel Clarity { get; set; }
        public SliderViewModel SmartTone { get; set; }
        public SliderViewModel Highlights { get; set; }
        public SliderViewModel Shadows { get; set; }
        public SliderViewModel Whites { get; set; }
        public SliderViewModel Blacks { get; set; }
            
        public SliderViewModel Vertical { get; set; }
        public SliderViewModel Horizontal { get; set; }
        public SliderViewModel Rotate { get; set; }
        public SliderViewModel Scale { get; set; }
        public SliderViewModel Aspect { get; set; }
        public SliderViewModel OffsetX { get; set; }
        public SliderViewModel OffsetY { get; set; }
            
        public CheckboxViewModel LensDistortion { get; set; }
        public CheckboxViewModel ChromaticAberration { get; set; }
        public CheckboxViewModel Defringe { get; set; }
        public SliderViewModel Distortion { get; set; }
        public SliderViewModel ChromaticAberrationR { get; set; }
        public SliderViewModel ChromaticAberrationB { get; set; }
            
        public SliderViewModel AmountDeVignetting { get; set; }
        public SliderViewModel Midpoint { get; set; }
        public ProfileLoaderViewModel ProfileLoaderViewModel
        {
            get => _profileLoaderViewModel;
            set
            {
                if(_profileLoaderViewModel != value)
                {
                    _profileLoaderViewModel = value;
                    RaisePropertyChanged(nameof(ProfileLoaderViewModel));
                }
            }
        }

        /// <summary>
        /// Created on first access and then reused, so bindings always see the same command
        /// instance.
        /// </summary>
        public DelegateCommand<bool?> SliderManipulationCommand => _sliderManipulationCommand ?? (_sliderManipulationCommand = new DelegateCommand<bool?>(SliderManipulationCommandExecute));

        #endregion //properties

        #region private

        private void Init()
        {
            ShowButtonBrush = false;
            ShowButtonFilter = false;
            
            // Controls skipped below for a layer type stay null, so the view must hide them by
            // these flags rather than binding them.
            IsImageLayer = _model.GetCurrentLayer().LayerType == LayerTypeEnum.ImageLayer;
            IsRaw = _model.GetCurrentLayer().IsRaw;

            if (IsImageLayer)
            {
                Vertical = new SliderViewModel(_model.Vertical);
                Horizontal = new SliderViewModel(_model.Horizontal);
                Rotate = new SliderViewModel(_model.Rotate);
                Scale = new SliderViewModel(_model.Scale);
                Aspect = new SliderViewModel(_model.Aspect);
                OffsetX = new SliderViewModel(_model.OffsetX);
                OffsetY = new SliderViewModel(_model.OffsetY);
                Distortion = new SliderViewModel(_model.Distortion);
                ChromaticAberrationR = new SliderViewModel(_model.ChromaticAberrationR);
                ChromaticAberrationB = new SliderViewModel(_model.ChromaticAberrationB);
                
                // A non-raw image layer gets Defringe but no LensDistortion, ChromaticAberration
                // or profile loader.
                if (IsRaw)
                {
                    LensDistortion = new CheckboxViewModel(_model.AutoLensCorrectionOn) {WriteToHistory = CustomHistoryStepHandler};
                    ChromaticAberration = new CheckboxViewModel(_model.ChromaticAberrationOn) {WriteToHistory = CustomHistoryStepHandler};
                    // Any missing link in the chain gives null EXIF data, and the profile loader
                    // then gets null camera name and model.
                    var exifData = _model?.GetFiltersGroupModel()?.GetCurrentLayer()?.ImageSource?.GetExifData();
                    // Sets the field directly, so no property change is raised; the view reads the
                    // value after construction.
                    _profileLoaderViewModel = new ProfileLoaderViewModel(_model.Profile, exifData?.CameraName, exifData?.CameraModel);
                }
                Defringe = new CheckboxViewModel(_model.DefringeOn){WriteToHistory = CustomHistoryStepHandler};

                AmountDeVignetting = new SliderViewModel(_model.AmountDeVignetting);
                Midpoint = new SliderViewModel(_model.Midpoint);
            }

            Exposure = new SliderViewModel(_model.Exposure);
            Contrast = new SliderViewModel(_model.Contrast);
            Clarity = new SliderViewModel(_model.Clarity);
            Highlights = new SliderViewModel(_model.Highlights);
            Shadows = new SliderViewModel(_model.Shadows);
            Whites = new SliderViewModel(_model.Whites);
            Blacks = new SliderViewModel(_model.Blacks);
            SetBlendMenuItemType();
        }

        /// <summary>
        /// A null argument is ignored; true or false is passed on to the model unchanged.
        /// </summary>
        private void SliderManipulationCommandExecute(bool? isManipulate)
        {
            if (isManipulate != null) _model.SliderManipulationChanged(isManipulate.Value);
        }

        /// <summary>
        /// Used as the WriteToHistory callback of the three toggles; a null effect adds no step.
        /// </summary>
        private void CustomHistoryStepHandler(IValueEffectModel<double> effectModel)
        {
            try
            {
                if (effectModel != null)
                {
                    var effectName = $"{_model.Name}: {((IEffectModel)effectModel).Name.Translate()}";
                    // A toggle counts as on when its value is within 0.01 of 1: a value of 1.0
                    // gives Yes, 0.995 gives Yes, and 0.0 gives No.
                    var effectValue = Math.Abs(effectModel.Value - 1)<0.01 ? "Yes".Translate() : "No".Translate();
                    _model.AddHistoryStep(effectName, effectValue);
                }
            }
            catch (OperationCanceledException) { } // Cancel point OperationCanceledException
        }
        #endregion //private
    }
}
