/*
 * Checks that sky and skin enhancer models report through their handler whether the image has sky
 * or skin. They answer for the current image layer or, on an adjustment layer, for the image layer
 * below, and they reach a handler set after construction.
 */
using System;
using System.Threading.Tasks;
using Common.Infrastructure.Enums;
using Luminar.Filters.Models.Filters;
using Xunit;

namespace Luminar.Filters.Tests
{
    public class SkyEnhancerTests
    {
        [Fact]
        public async Task TheSkyCheckAnswersForTheCurrentImageLayer()
        {
            var host = new Host();
            // Layer 1 says no sky, so a true answer can only come from the new current layer.
            host.Layer.HasSky = false;
            var current = host.Document.AddLayer("Sky photo");
            current.HasSky = true;

            // The object initializer sets the handler after the constructor ran, so the answer
            // must arrive later; the five-second limit keeps a missing answer from hanging the
            // test.
            var answer = new TaskCompletionSource<bool>();
            new SkyEnhancer(host.Group, host.Document.AddFilter(current, FilterType.SkyEnhancer, "Sky"), host.Document, host.EffectsFactory) { HasSky = answer.SetResult };

            Assert.True(await answer.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public async Task AboveAnAdjustmentLayerTheSkyCheckAsksTheImageLayerBelow()
        {
            var host = new Host();
            host.Layer.HasSky = true;
            var adjustment = host.Document.AddLayer("Adjustment", LayerTypeEnum.Adjustment);

            var answer = new TaskCompletionSource<bool>();
            new SkyEnhancer(host.Group, host.Document.AddFilter(adjustment, FilterType.SkyEnhancer, "Sky"), host.Document, host.EffectsFactory) { HasSky = answer.SetResult };

            Assert.True(await answer.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public async Task TheSkinAnswerReachesAHandlerSetAfterTheModelIsBuilt()
        {
            var host = new Host();
            host.Layer.HasSkin = true;
            var answer = new TaskCompletionSource<bool>();

            new SkinEnhancer(host.Group, host.AddFilter(FilterType.SkinEnhancer, "Skin"), host.Document, host.EffectsFactory) { HasSkin = answer.SetResult };

            Assert.True(await answer.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        }
    }
}
