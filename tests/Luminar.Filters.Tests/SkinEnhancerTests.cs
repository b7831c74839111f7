using System;
using System.Threading.Tasks;
using Common.Infrastructure.Enums;
using Luminar.Filters.Models.Filters;
using Xunit;

namespace Luminar.Filters.Tests
{
    public class SkinEnhancerTests
    {
        [Fact]
        public async Task TheSkinAnswerReachesAHandlerSetAfterTheModelIsBuilt()
        {
            var host = new Host();
            host.Layer.HasSkin = true;
            var answer = new TaskCompletionSource<bool>();

            var skin = new SkinEnhancer(host.Group, host.AddFilter(FilterType.SkinEnhancer, "Skin"), host.Document, host.EffectsFactory);
            skin.HasSkin = answer.SetResult;

            Assert.True(await answer.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        }
    }
}
