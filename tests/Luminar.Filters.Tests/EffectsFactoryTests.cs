/*
 * Checks that the effects factory picks an optional-data model by the runtime type of the data: a
 * string or null gives a text model, a float list gives a list model, and an int is refused with
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using Common.Infrastructure.Enums;
using Luminar.Filters.Models.Effects;
using Luminar.Filters.Models.Filters;
using Xunit;

namespace Luminar.Filters.Tests
{
    public class EffectsFactoryTests
    {
        [Fact]
        public void OptionalDataGetsATextOrAListModelAndOtherDataIsRefused()
        {
            var host = new Host();
            var filter = new StructureNew(host.Group, host.AddFilter(FilterType.StructureNew, "Structure"), host.Document, host.EffectsFactory);

            Assert.IsType<OptionalDataModel<string>>(host.EffectsFactory.CreateEffect(Host.OptionalEffect("Texture", "paper.png"), host.Document, filter));
            // A null value still yields the string model.
            Assert.IsType<OptionalDataModel<string>>(host.EffectsFactory.CreateEffect(Host.OptionalEffect("Texture", null), host.Document, filter));
            Assert.IsType<OptionalDataModel<List<float>>>(host.EffectsFactory.CreateEffect(Host.OptionalEffect("RGB", new List<float>()), host.Document, filter));
            Assert.Throws<NotImplementedException>(() => host.EffectsFactory.CreateEffect(Host.OptionalEffect("Count", 3), host.Document, filter));
        }
    }
}
