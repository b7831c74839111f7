/*
 * Checks that the analytics provider from the container reports one entry per LUT filter, in the
 * order the filters saved, named after the filter. Each entry holds only that filter's latest
 * texture value, so the second filter's later value replaces its earlier one.
 */
using System.Collections.Generic;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.Enums;
using Luminar.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Unity;
using Xunit;

namespace Luminar.Filters.Tests
{
    public class AnalyticsTests
    {
        [Fact]
        public void ValuesSavedByTwoFiltersInTurnComeOutPerFilterWithTheirOwnValues()
        {
            var host = new Host();
            var provider = IOContainer.Instance.Resolve<IAnalyticsDataProvider<(string, Dictionary<string, string>)?>>();
            // The provider comes from the container's single instance, so entries left by earlier
            // tests are drained first; otherwise the first GetData below would return them.
            while (provider.CanSendRequest())
            {
                provider.GetData();
            }

            var first = new LUTMappingEffect(host.Group, host.AddFilter(FilterType.LUTMappingEffect, "Warm LUT", Host.OptionalEffect("Texture", null)), host.Document, host.EffectsFactory);
            var second = new LUTMappingEffect(host.Group, host.AddFilter(FilterType.LUTMappingEffect, "Cold LUT", Host.OptionalEffect("Texture", null)), host.Document, host.EffectsFactory);

            first.Texture.SetOptionalDataInfo("Kodak");
            second.Texture.SetOptionalDataInfo("Fuji");
            second.Texture.SetOptionalDataInfo("Agfa");

            Assert.Equal(("Warm LUT", "Kodak"), Single(provider.GetData()));
            Assert.Equal(("Cold LUT", "Agfa"), Single(provider.GetData()));
            Assert.False(provider.CanSendRequest());
        }

        /// <summary>
        /// Unwraps one entry, which must hold exactly one value. The key MIPLTexture.Texture is the
        /// effect name MIPLTexture that Host.OptionalEffect builds, joined to the parameter name
        /// Texture.
        /// </summary>
        private static (string, string) Single((string Name, Dictionary<string, string> Values)? data)
        {
            Assert.Single(data.Value.Values);
            return (data.Value.Name, data.Value.Values["MIPLTexture.Texture"]);
        }
    }
}
