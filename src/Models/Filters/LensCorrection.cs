/*
 * Exposes a lens-correction filter's eleven settings as effect models: perspective and rotation,
 * scale, aspect and offsets, distortion, per-channel chromatic aberration and vignette. Each
 * property calls GetEffect with a key equal to its name on every read. Renaming a property leaves
 * the stored effect key unchanged, while editing a key string changes which effect the control
 * drives.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class LensCorrection : FilterModel
    {
        public LensCorrection(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Vertical => GetEffect("Vertical");

        public EffectModel Horizontal => GetEffect("Horizontal");

        public EffectModel Rotate => GetEffect("Rotate");

        public EffectModel Scale => GetEffect("Scale");

        public EffectModel Aspect => GetEffect("Aspect");

        public EffectModel OffsetX => GetEffect("OffsetX");

        public EffectModel OffsetY => GetEffect("OffsetY");

        public EffectModel Distortion => GetEffect("Distortion");

        public EffectModel ChromaticAberrationR => GetEffect("ChromaticAberrationR");

        public EffectModel ChromaticAberrationB => GetEffect("ChromaticAberrationB");

        public EffectModel Vignette => GetEffect("Vignette");
    }
}
