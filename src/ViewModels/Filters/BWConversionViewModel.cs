/*
 * Presents a BWConversion preset model to the panel as one SliderViewModel per adjustable value:
 * twelve per-colour saturation and luminance sliders plus the tonal ones. The base constructor
 * stores the model first, then Init reads it back through the _model cast and builds every slider
 * from the matching model member. GetModel returns that same model instance.
 */
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;
using System.Diagnostics;

namespace Luminar.Filters.ViewModels.Filters
{
    public class BWConversionViewModel : BaseFilterPresetViewModel
    {
        /// <summary>
        /// base(model) runs before Init, so _filterPresetModel already holds the model when Init
        /// reads through _model.
        /// </summary>
        public BWConversionViewModel(BWConversion model) : base(model)
        {
            this.Init();
        }

        /// <summary>
        /// The as cast yields null when the stored model is not a BWConversion, so every member
        /// access in Init would then throw.
        /// </summary>
        private BWConversion _model
        {
            // The debugger steps over this getter rather than into it.
            [DebuggerStepThrough]
            get
            {
                return _filterPresetModel as BWConversion;
            }
        }

        #region SliderViewModels
        /// <summary>
        /// These are assigned only in Init, one per model member of the same name, and stay null
        /// until Init has run.
        /// </summary>
        public SliderViewModel SaturationRed { get; set; }
        public SliderViewModel SaturationYellow { get; set; }
        public SliderViewModel SaturationGreen { get; set; }
        public SliderViewModel SaturationCyan { get; set; }
        public SliderViewModel SaturationBlue { get; set; }
        public SliderViewModel SaturationViolet { get; set; }
        public SliderViewModel LuminanceRed { get; set; }
        public SliderViewModel LuminanceYellow { get; set; }
        public SliderViewModel LuminanceGreen { get; set; }
        public SliderViewModel LuminanceCyan { get; set; }
        public SliderViewModel LuminanceBlue { get; set; }
        public SliderViewModel LuminanceViolet { get; set; }
        public SliderViewModel Exposure { get; set; }
        public SliderViewModel Contrast { get; set; }
        public SliderViewModel Highlights { get; set; }
        public SliderViewModel Shadows { get; set; }
        public SliderViewModel Whites { get; set; }
        public SliderViewModel Blacks { get; set; }
        public SliderViewModel Clarity { get; set; }
        public SliderViewModel Amount { get; set; }
        #endregion

        /// <summary>
        /// Returns the same BWConversion instance passed to the constructor, read back from the
        /// base class field.
        /// </summary>
        public override FilterModel GetModel()
        {
            return _model;
        }

        /// <summary>
        /// Always returns false to the base class for this filter.
        /// </summary>
        protected override bool IsPresetNamesTranslated()
        {
            return false;
        }

        /// <summary>
        /// A slider added to the region above needs its own line here, or it stays null.
        /// </summary>
        private void Init()
        {
            this.SaturationRed = new SliderViewModel(_model.SaturationRed);
            this.SaturationYellow = new SliderViewModel(_model.SaturationYellow);
            this.SaturationGreen = new SliderViewModel(_model.SaturationGreen);
            this.SaturationCyan = new SliderViewModel(_model.SaturationCyan);
            this.SaturationBlue = new SliderViewModel(_model.SaturationBlue);
            this.SaturationViolet = new SliderViewModel(_model.SaturationViolet);
            this.LuminanceRed = new SliderViewModel(_model.LuminanceRed);
            this.LuminanceYellow = new SliderViewModel(_model.LuminanceYellow);
            this.LuminanceGreen = new SliderViewModel(_model.LuminanceGreen);
            this.LuminanceCyan = new SliderViewModel(_model.LuminanceCyan);
            this.LuminanceBlue = new SliderViewModel(_model.LuminanceBlue);
            this.LuminanceViolet = new SliderViewModel(_model.LuminanceViolet);
            this.Exposure = new SliderViewModel(_model.Exposure);
            this.Contrast = new SliderViewModel(_model.Contrast);
            this.Highlights = new SliderViewModel(_model.Highlights);
            this.Shadows = new SliderViewModel(_model.Shadows);
            this.Whites = new SliderViewModel(_model.Whites);
            this.Blacks = new SliderViewModel(_model.Blacks);
            this.Clarity = new SliderViewModel(_model.Clarity);
            this.Amount = new SliderViewModel(_model.Amount);
        }
    }
}
