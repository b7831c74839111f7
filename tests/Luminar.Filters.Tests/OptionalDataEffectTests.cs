using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Core.Document;
using Common.Core.Interfaces.Filters;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.Enums;
using Common.Infrastructure.MenuItems;
using Common.Settings;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;
using Xunit;

namespace Luminar.Filters.Tests
{
    public class OptionalDataEffectTests
    {
        /// <summary>
        /// Each instance points the loader at a new empty temporary folder, so each test builds its
        /// own catalogue.
        /// </summary>
        private class LutFolder : IPathsProvider
        {
            public string LutsDirectory { get; } = Directory.CreateTempSubdirectory().FullName;
        }

        [Fact]
        public void ACurveEditPreviewsFirstAndReachesTheDocumentOnCommit()
        {
            var host = new Host();
            // Four channels in the order RGB, R, G, B, each starting with the values 0, 0, 1, 1;
            // the red one sits at index 1.
            var channels = new[] { "RGB", "R", "G", "B" }.Select(c => Host.OptionalEffect(c, new List<float> { 0, 0, 1, 1 })).ToArray();
            var dto = host.AddFilter(FilterType.Curves, "Curves", channels);
            var curves = new Curves(host.Group, dto, host.Document, new RenderManager(), host.EffectsFactory);
            IEffectDTO updated = null;
            host.Group.EffectUpdated += (layerID, filterID, effect) => updated = effect;
            var lifted = new List<float> { 0, 0.2f, 1, 1 };

            // A preview passes the list itself as the second argument and leaves the DTO and
            // EffectUpdated untouched.
            curves.Red.PreviewUpdateValue(lifted);

            Assert.Same(lifted, host.Document.FiltersService.Previews.Last().Arguments[1]);
            Assert.Equal(new List<float> { 0, 0, 1, 1 }, channels[1].OptionalData);
            Assert.Null(updated);

            // The commit stores that same list in the R DTO, raises EffectUpdated and records
            // Curves: R, the filter name and parameter name; green keeps its values.
            curves.Red.UpdateValue(lifted);

            Assert.Same(lifted, channels[1].OptionalData);
            Assert.Same(channels[1], updated);
            Assert.Equal("Curves: R", host.Document.HistoryService.Steps.Last().StepName);
            Assert.Equal(new List<float> { 0, 0, 1, 1 }, curves.Green.Value);
        }

        [Fact]
        public void ChoosingALutFromTheCatalogueCommitsItsPathAndMakesItRecent()
        {
            var host = new Host();
            var folder = new LutFolder();
            Directory.CreateDirectory(Path.Combine(folder.LutsDirectory, "Film"));
            var kodak = Path.Combine(folder.LutsDirectory, "Film", "Kodak.cube");
            File.WriteAllText(kodak, "LUT_3D_SIZE 2");
            var texture = Host.OptionalEffect("Texture", null);
            var lut = new LUTMappingEffect(host.Group, host.AddFilter(FilterType.LUTMappingEffect, "LUT", texture), host.Document, host.EffectsFactory);
            var loader = new LutLoaderViewModel(lut.Texture, folder);
            var entry = loader.MenuItems.OfType<MenuSelectableItem>().Single(i => (string)i.ItemData == kodak);

            entry.PreviewCommand.Execute(null);

            Assert.Equal(kodak, host.Document.FiltersService.Previews.Last().Arguments[1]);
            Assert.Null(texture.OptionalData);

            // Commit stores the path, titles the loader by the file name without extension,
            // records LUT: Texture, puts the path first among recent files and checks the entry.
            entry.Command.Execute(null);

            Assert.Equal(kodak, texture.OptionalData);
            Assert.Equal("Kodak", loader.Title);
            Assert.Equal("LUT: Texture", host.Document.HistoryService.Steps.Last().StepName);
            Assert.Equal(kodak, CommonSettings.Instance.GetRecentLutFiles().First());
            Assert.True(entry.IsChecked);
        }

        [Fact]
        public void ALutInTheRecentListAndTheCatalogueIsCheckedOnlyInTheCatalogue()
        {
            var host = new Host();
            var folder = new LutFolder();
            var basic = Path.Combine(folder.LutsDirectory, "Basic.cube");
            File.WriteAllText(basic, "LUT_3D_SIZE 2");
            // The settings instance is shared, so the file now shows twice: once as recent and
            // once in the catalogue.
            CommonSettings.Instance.AddRecentLutFiles(basic);
            var lut = new LUTMappingEffect(host.Group, host.AddFilter(FilterType.LUTMappingEffect, "LUT", Host.OptionalEffect("Texture", basic)), host.Document, host.EffectsFactory);

            var entries = new LutLoaderViewModel(lut.Texture, folder).MenuItems.OfType<MenuSelectableItem>().Where(i => (string)i.ItemData == basic).ToList();

            // In menu order the recent entry comes first and stays unchecked; only the catalogue
            // entry is checked.
            Assert.Equal(new[] { false, true }, entries.Select(e => e.IsChecked));
        }
    }
}
