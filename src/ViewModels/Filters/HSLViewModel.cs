/*
 * Exposes an HSL model as twenty-four sliders arranged as a grid: three adjustments, Hue,
 * Saturation and Luminance, times eight colour bands, Red, Orange, Yellow, Green, Aqua, Blue,
 * Purple and Magenta. The constructor stores the model and runs Init, which builds every slider
 * from the model member with the identical name, so each property name matches its model source.
 * GetModel returns the stored model.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;


namespace Luminar.Filters.ViewModels.Filters
{ 
    public class HSLViewModel : BaseFilterViewModel
    {
        #region members
             private HSL _model;
        #endregion // members

        #region constructor

        public HSLViewModel(HSL model)
        {
            _model = model;

            Init();
        }

        #endregion // constructor

        #region  properties

        /// <summary>
        /// Hue group: one slider per colour band, declared in the same band order that the
        /// saturation and luminance groups below use.
        /// </summary>
        public SliderViewModel HueRed { get; set; }
        public SliderViewModel HueOrange { get; set; }
        public SliderViewModel HueYellow { get; set; }
        public SliderViewModel HueGreen { get; set; }
        public SliderViewModel HueAqua { get; set; }
        public SliderViewModel HueBlue { get; set; }
        public SliderViewModel HuePurple { get; set; }
        public SliderViewModel HueMagenta { get; set; }

        /// <summary>
        /// Saturation group: eight bands in the same order as the hue group.
        /// </summary>
        public SliderViewModel SaturationRed { get; set; }
        public SliderViewModel SaturationOrange { get; set; }
        public SliderViewModel SaturationYellow { get; set; }
        public SliderViewModel SaturationGreen { get; set; }
        public SliderViewModel SaturationAqua { get; set; }
        public SliderViewModel SaturationBlue { get; set; }
        public SliderViewModel SaturationPurple { get; set; }
        public SliderViewModel SaturationMagenta { get; set; }

        /// <summary>
        /// Luminance group, which completes the 3 x 8 = 24 sliders.
        /// </summary>
        public SliderViewModel LuminanceRed { get; set; }
        public SliderViewModel LuminanceOrange { get; set; }
        public SliderViewModel LuminanceYellow { get; set; }
        public SliderViewModel LuminanceGreen { get; set; }
        public SliderViewModel LuminanceAqua { get; set; }
        public SliderViewModel LuminanceBlue { get; set; }
        public SliderViewModel LuminancePurple { get; set; }
        public SliderViewModel LuminanceMagenta { get; set; }

        #endregion // properties

        public override FilterModel GetModel()
        {
            return _model;
        }

        #region  private

        /// <summary>
        /// Init fills the properties group by group. Adding a colour band means adding a property
        /// and a matching line in each of the three blocks here, which gives three sliders per
        /// band.
        /// </summary>
        private void Init()
        {
            HueRed = new SliderViewModel(_model.HueRed);
            HueOrange = new SliderViewModel(_model.HueOrange);
            HueYellow = new SliderViewModel(_model.HueYellow);
            HueGreen = new SliderViewModel(_model.HueGreen);
            HueAqua = new SliderViewModel(_model.HueAqua);
            HueBlue = new SliderViewModel(_model.HueBlue);
            HuePurple = new SliderViewModel(_model.HuePurple);
            HueMagenta = new SliderViewModel(_model.HueMagenta);

            // Each line pairs a property with the model member of the same name. All of them share
            // the SliderViewModel type, so binding a slider to the wrong band would still compile.
            SaturationRed = new SliderViewModel(_model.SaturationRed);
            SaturationOrange = new SliderViewModel(_model.SaturationOrange);
            SaturationYellow = new SliderViewModel(_model.SaturationYellow);
            SaturationGreen = new SliderViewModel(_model.SaturationGreen);
            SaturationAqua = new SliderViewModel(_model.SaturationAqua);
            SaturationBlue = new SliderViewModel(_model.SaturationBlue);
            SaturationPurple = new SliderViewModel(_model.SaturationPurple);
            SaturationMagenta = new SliderViewModel(_model.SaturationMagenta);

            // Luminance sliders come last, again from Red through Magenta.
            LuminanceRed = new SliderViewModel(_model.LuminanceRed);
            LuminanceOrange = new SliderViewModel(_model.LuminanceOrange);
            LuminanceYellow = new SliderViewModel(_model.LuminanceYellow);
            LuminanceGreen = new SliderViewModel(_model.LuminanceGreen);
            LuminanceAqua = new SliderViewModel(_model.LuminanceAqua);
            LuminanceBlue = new SliderViewModel(_model.LuminanceBlue);
            LuminancePurple = new SliderViewModel(_model.LuminancePurple);
            LuminanceMagenta = new SliderViewModel(_model.LuminanceMagenta);
        }
        #endregion
    }
}
