/*
 * Exposes a skin filter's two settings. At construction, it asks the layers manager whether the
 * nearest image layer contains skin and reports the answer through the HasSkin callback.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Common.Infrastructure.Enums;
using System;
using System.Linq;

namespace Luminar.Filters.Models.Filters
{
    public class SkinEnhancer : FilterModel
    {
        public SkinEnhancer(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
            CheckHasSkin(document, document.LayersManager);
        }

        public EffectModel Amount => GetEffect("Amount");
        public EffectModel RemoveDefects => GetEffect("RemoveDefects");

        public Action<bool> HasSkin { get; set; }

        /// <summary>
        /// Walks from the current layer toward index zero and queries only the first image layer
        /// found. If the current layer is missing, FindIndex gives -1 and no query runs.
        /// </summary>
        private async void CheckHasSkin(IImageDocument document, ILayersManager layersManager)
        {
            var layers = document.Layers.ToList();
            var curentIndex = layers.FindIndex(x => x.ID == document.CurrentLayer.ID);
            for (var i = curentIndex; i >= 0; i--)
            {
                if (layers[i].LayerType == LayerTypeEnum.Image)
                {
                    RaiseHasSkin(await layersManager.GetLayerHasSkinAsync(document, layers[i].ID));
                    break;
                }
            }
        }

        private void RaiseHasSkin(bool hasSkin)
        {
            // The result is not stored, so a handler attached after it arrives never sees it.
            HasSkin?.Invoke(hasSkin);
        }
    }
}
