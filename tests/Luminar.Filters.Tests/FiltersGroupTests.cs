using System.Linq;
using Common.Core.Document;
using Common.Core.Interfaces.Filters;
using Common.Infrastructure.Enums;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels;
using Xunit;

namespace Luminar.Filters.Tests
{
    public class FiltersGroupTests
    {
        private static LUTMappingEffect AddLut(Host host, FilterDTO dto)
        {
            return new LUTMappingEffect(host.Group, dto, host.Document, host.EffectsFactory);
        }

        [Fact]
        public void EnableResetAndDeleteReachTheDocumentAndComeBackAsEvents()
        {
            var host = new Host();
            var texture = Host.OptionalEffect("Texture", "warm.cube");
            var dto = host.AddFilter(FilterType.LUTMappingEffect, "LUT", texture);
            var lut = AddLut(host, dto);
            IFilterDTO updated = null;
            IFiltersGroupDTO changedGroup = null;
            var resets = 0;
            host.Group.FilterUpdated += filter => updated = filter;
            host.Group.FiltersGroupChanged += (layerID, group, scrollTo) => changedGroup = group;
            lut.FilterReset += () => resets++;

            lut.UpdateEnabled(false);

            Assert.Equal(LayerEnabledEnum.Disabled, dto.LayerEnabled);
            Assert.Same(dto, updated);

            updated = null;
            lut.Reset();

            Assert.Null(texture.OptionalData);
            Assert.Same(dto, updated);
            Assert.Equal(1, resets);

            lut.Delete();

            Assert.Empty(host.Layer.Filters.Filters);
            Assert.Same(host.Layer.FiltersGroup, changedGroup);
        }

        [Fact]
        public void TheLayerAmountPreviewsWhileMovingAndIsSetOnCommit()
        {
            var host = new Host();
            double? reported = null;
            host.Group.FiltersAmountChanged += amount => reported = amount;
            var layerProperties = new LayerPropertiesViewModel(host.Group);

            layerProperties.Amount = 40;

            Assert.Equal(new object[] { host.Layer.ID, 40d }, host.Document.FiltersService.Previews.Last().Arguments);
            Assert.Equal(100, host.Layer.FiltersAmount);
            Assert.Null(reported);

            layerProperties.UpdateAmountCommand.Execute(40);

            Assert.Equal(40, host.Layer.FiltersAmount);
            Assert.Equal(40, reported);
        }

        [Fact]
        public void AnAmountChangeOnAnotherLayerIsNotReported()
        {
            var host = new Host();
            var other = host.Layer;
            host.Document.AddLayer("Layer 2");
            double? reported = null;
            host.Group.FiltersAmountChanged += amount => reported = amount;

            host.Document.FiltersService.SetFiltersAmount(host.Document, other.ID, 30);

            Assert.Null(reported);
        }

        [Fact]
        public void AFilterNotYetInTheDocumentIsAddedBeforeItIsEnabled()
        {
            var host = new Host();
            var dto = new FilterDTO { FilterType = FilterType.LUTMappingEffect, Name = "LUT", ParentLayerID = host.Layer.ID };
            var lut = AddLut(host, dto);

            lut.UpdateEnabled(true);

            var added = Assert.Single(host.Layer.Filters.Filters);
            Assert.NotEqual(0u, added.ID);
            Assert.Same(added, lut.GetDTO());
        }
    }
}
