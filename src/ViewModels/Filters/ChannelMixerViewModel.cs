/*
 * Wraps a ChannelMixer filter model so a panel can show its twelve values as sliders. The
 * constructor stores the model and then calls Init, which reads every value from it, and GetModel
 * hands that same model back to the base filter view model. The slider properties stay null until
 * Init has run.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class ChannelMixerViewModel : BaseFilterViewModel
    {
        #region [  Fields  ]

        /// <summary>
        /// Assigned only in the constructor and returned unchanged by GetModel; Init reads every
        /// slider source from it, so it must be set before Init runs.
        /// </summary>
        private ChannelMixer _model;

        #endregion

        #region [  Properties  ]

        public SliderViewModel RedRed { get; set; }
        public SliderViewModel RedGreen { get; set; }
        public SliderViewModel RedBlue { get; set; }
        public SliderViewModel RedConstant { get; set; }
        public SliderViewModel GreenRed { get; set; }
        public SliderViewModel GreenGreen { get; set; }
        public SliderViewModel GreenBlue { get; set; }
        public SliderViewModel GreenConstant { get; set; }
        public SliderViewModel BlueRed { get; set; }
        public SliderViewModel BlueGreen { get; set; }
        public SliderViewModel BlueBlue { get; set; }
        public SliderViewModel BlueConstant { get; set; }

        #endregion

        #region [  c-tor  ]

        public ChannelMixerViewModel(ChannelMixer model)
        {
            _model = model;
            Init();
        }

        #endregion

        #region [  Methods  ]

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        /// <summary>
        /// Creates one slider per model value, grouped by the first colour word of each name: three
        /// colour values and then a constant for red, green and blue in turn. A null model makes
        /// the first line throw.
        /// </summary>
        private void Init()
        {
            RedRed = new SliderViewModel(_model.RedRed);
            RedGreen = new SliderViewModel(_model.RedGreen);
            RedBlue = new SliderViewModel(_model.RedBlue);
            RedConstant = new SliderViewModel(_model.RedConstant);
            GreenRed = new SliderViewModel(_model.GreenRed);
            GreenGreen = new SliderViewModel(_model.GreenGreen);
            GreenBlue = new SliderViewModel(_model.GreenBlue);
            GreenConstant = new SliderViewModel(_model.GreenConstant);
            BlueRed = new SliderViewModel(_model.BlueRed);
            BlueGreen = new SliderViewModel(_model.BlueGreen);
            BlueBlue = new SliderViewModel(_model.BlueBlue);
            BlueConstant = new SliderViewModel(_model.BlueConstant);
        }

        #endregion
    }
}
