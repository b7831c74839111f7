/*
 * Exposes a LensCorrection model as eleven sliders, from Vertical through Vignette, each created
 * by Init from the model value of the same name. The constructor stores the model and calls Init
 * before returning, and GetModel returns the stored model.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class LensCorrectionViewModel : BaseFilterViewModel
    {
        private LensCorrection _model;

        public LensCorrectionViewModel(LensCorrection model)
        {
            _model = model;
            // Init reads all eleven values from _model, so the assignment must come first; a null
            // model throws in Init.
            Init();
        }

        public override FilterModel GetModel()
        {
            return _model;
        }

        public SliderViewModel Vertical { get; set; }
        public SliderViewModel Horizontal { get; set; }
        public SliderViewModel Rotate { get; set; }
        public SliderViewModel Scale { get; set; }
        public SliderViewModel Aspect { get; set; }
        public SliderViewModel OffsetX { get; set; }
        public SliderViewModel OffsetY { get; set; }
        public SliderViewModel Distortion { get; set; }
        /// <summary>
        /// Only the R and B channels get chromatic aberration sliders; no other channel is read
        /// from the model here.
        /// </summary>
        public SliderViewModel ChromaticAberrationR { get; set; }
        public SliderViewModel ChromaticAberrationB { get; set; }
        public SliderViewModel Vignette { get; set; }

        /// <summary>
        /// Creates one slider per property, in declaration order from Vertical to Vignette.
        /// </summary>
        private void Init()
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
            Vignette = new SliderViewModel(_model.Vignette);
        }
    }
}
