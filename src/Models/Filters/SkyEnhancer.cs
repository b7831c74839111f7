/*
 * Exposes a sky filter's Amount setting. At construction, it asks the layers manager whether the
 * nearest image layer contains sky, stores the answer for IsAmountEnabled and passes it to the
 * HasSky callback.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Common.Infrastructure.Enums;
using System;
using System.Linq;

namespace Luminar.Filters.Models.Filters
{
    public class SkyEnhancer : FilterModel
    {
        // Logic to not allow user to edit the parameters if there is no sky detected on the current layer
        private bool _isAmountEnabled = false;
        public EffectModel _amount;

        /// <summary>
        /// Searches downward from the current layer's index to zero and queries the first image
        /// layer found; a missing current layer (index -1) or no image layer leaves IsAmountEnabled
        /// false.
        /// </summary>
        private async void CheckHasSky(IImageDocument document, ILayersManager layersManager)
        {
            var layers = document.Layers.ToList();
            var currentIndex = layers.FindIndex(x => x.ID == document.CurrentLayer.ID);
            for (var i = currentIndex; i >= 0; i--)
            {
                if (layers[i].LayerType == LayerTypeEnum.Image)
                {
                    RaiseHasSky(await layersManager.GetLayerHasSkyAsync(document, layers[i].ID));
                    break;
                }
            }
        }

        public SkyEnhancer(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
            CheckHasSky(document, document.LayersManager);
        }

        public EffectModel Amount => GetEffect("Amount");
        public bool IsAmountEnabled => _isAmountEnabled;

        public Action<bool> HasSky { get; set; }

        private void RaiseHasSky(bool hasSky)
        {
            // The flag is stored before the callback so handlers reading IsAmountEnabled see the
            // new value.
            _isAmountEnabled = hasSky;
            HasSky?.Invoke(hasSky);
        }
    }
}
