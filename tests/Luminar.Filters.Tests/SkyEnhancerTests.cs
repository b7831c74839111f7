using Common.Infrastructure.Enums;
using Luminar.Filters.Models.Filters;
using Xunit;

namespace Luminar.Filters.Tests
{
    public class SkyEnhancerTests
    {
        [Fact]
        public void TheSkyCheckAnswersForTheCurrentImageLayer()
        {
            var host = new Host();
            host.Layer.HasSky = false;
            var current = host.Document.AddLayer("Sky photo");
            current.HasSky = true;

            var sky = new SkyEnhancer(host.Group, host.Document.AddFilter(current, FilterType.SkyEnhancer, "Sky"), host.Document, host.EffectsFactory);

            Assert.True(sky.IsAmountEnabled);
        }

        [Fact]
        public void AboveAnAdjustmentLayerTheSkyCheckAsksTheImageLayerBelow()
        {
            var host = new Host();
            host.Layer.HasSky = true;
            var adjustment = host.Document.AddLayer("Adjustment", LayerTypeEnum.Adjustment);

            var sky = new SkyEnhancer(host.Group, host.Document.AddFilter(adjustment, FilterType.SkyEnhancer, "Sky"), host.Document, host.EffectsFactory);

            Assert.True(sky.IsAmountEnabled);
        }
    }
}
