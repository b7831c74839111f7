/*
 * Exposes a texture-overlay filter's settings as properties. Texture is read as a string
 * OptionalDataModel and the others as EffectModels, each fetched by name through the base class on
 * every access.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Effects;

namespace Luminar.Filters.Models.Filters
{
    public class TextureOverlay : FilterModel
    {
        /// <summary>
        /// The string type argument matches what EffectsFactory builds for string or null optional
        /// data.
        /// </summary>
        public OptionalDataModel<string> Texture => GetOptionalData<string>("Texture");
        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Zoom => GetEffect("Zoom");
        public EffectModel KeepAspectRatio => GetEffect("KeepAspectRatio");
        public EffectModel FlipH => GetEffect("FlipH");
        public EffectModel FlipV => GetEffect("FlipV");

        public TextureOverlay(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document,
            IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }
    }
}
