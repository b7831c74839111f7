using System.Linq;
using Common.Core.Document;
using Common.Core.Interfaces.Filters;
using Common.Infrastructure.Enums;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels;
using Luminar.Filters.ViewModels.Filters;
using Xunit;

namespace Luminar.Filters.Tests
{
    public class FiltersGroupTests
    {
        /// <summary>
        /// Wraps a new StructureNew model for the given DTO in its view model; the DTO may or may
        /// not already be in the document.
        /// </summary>
        private static StructureNewViewModel Panel(Host host, FilterDTO dto)
        {
            return new StructureNewViewModel(new StructureNew(host.Group, dto, host.Document, host.EffectsFactory));
        }

        [Fact]
        public void EnableResetAndDeleteReachTheDocumentAndComeBackAsEvents()
        {
            var host = new Host();
            var texture = Host.OptionalEffect("Texture", "warm.png");
            var dto = host.AddFilter(FilterType.StructureNew, "Structure", texture);
            var panel = Panel(host, dto);
            IFilterDTO updated = null;
            IFiltersGroupDTO changedGroup = null;
            var resets = 0;
            host.Group.FilterUpdated += filter => updated = filter;
            host.Group.FiltersGroupChanged += (layerID, group, scrollTo) => changedGroup = group;
            panel.GetModel().FilterReset += () => resets++;

            // Switching off writes Disabled into the very DTO the document holds and raises
            // FilterUpdated with it.
            panel.IsFilterEnabled = false;

            Assert.Equal(LayerEnabledEnum.Disabled, dto.LayerEnabled);
            Assert.Same(dto, updated);

            updated = null;
            // Reset returns the texture data to its default, which Host.OptionalEffect left null.
            panel.ResetCommand.Execute();

            Assert.Null(texture.OptionalData);
            Assert.Same(dto, updated);
            Assert.Equal(1, resets);

            panel.DeleteCommand.Execute();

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

            // While the slider moves, only a preview call with the layer ID and 40 reaches the
            // filters service; the layer keeps its starting 100 and no event fires.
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

            // The change is made on Layer 1 after Layer 2 was added, and the group must stay
            // silent for it.
            host.Document.FiltersService.SetFiltersAmount(host.Document, other.ID, 30);

            Assert.Null(reported);
        }

        [Fact]
        public void AFilterNotYetInTheDocumentIsAddedBeforeItIsEnabled()
        {
            var host = new Host();
            host.AddFilter(FilterType.StructureNew, "Structure", Host.OptionalEffect("Texture", "warm.png"));
            var layer = host.Document.AddLayer("Layer 2");
            // This DTO has no ID and is not in Layer 2's list; enabling must add it, give it a
            // nonzero ID and make it the model's DTO.
            var dto = new FilterDTO { FilterType = FilterType.StructureNew, Name = "Structure", ParentLayerID = layer.ID, Effects = { Host.OptionalEffect("Texture", null) } };
            var panel = Panel(host, dto);

            panel.IsFilterEnabled = true;

            var added = Assert.Single(layer.Filters.Filters);
            Assert.NotEqual(0u, added.ID);
            Assert.Same(added, panel.GetModel().GetDTO());
            Assert.Equal("Texture", Assert.Single(added.Effects).ParamName);
        }
    }
}
