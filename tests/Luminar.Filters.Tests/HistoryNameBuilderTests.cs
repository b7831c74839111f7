/*
 * Checks the history step names built from a filter's display name, type and changed effect: the
 * effect name for sliders, the texture's file name, a fixed curve label, the data info, or the
 * bare filter name.
 */
using System.IO;
using Common.Core.Document;
using Common.Infrastructure.Enums;
using Luminar.Filters.History;
using Xunit;

namespace Luminar.Filters.Tests
{
    public class HistoryNameBuilderTests
    {
        [Fact]
        public void StepNamesTellTheEffectTheTextureFileOrTheCurve()
        {
            var slider = new EffectDTO { Name = "Amount", EffectName = "MIPLDehaze" };
            var texture = Host.OptionalEffect("Texture", Path.Combine("textures", "paper.png"));

            // The same Amount effect gives Dehaze: Amount, but under a Curve filter the fixed
            // label Curve Modified replaces the effect name.
            Assert.Equal("Dehaze: Amount", new HistoryNameBuilder("Dehaze", FilterType.Dehaze, slider).GetStepName());
            Assert.Equal("Texture Overlay: paper.png", new HistoryNameBuilder("Texture Overlay", FilterType.TextureOverlay, texture).GetStepName());
            Assert.Equal("Curves: Curve Modified", new HistoryNameBuilder("Curves", FilterType.Curve, slider).GetStepName());
        }

        [Fact]
        public void ToneMappingNamesItsCurveAndATextureWithoutAFileNamesTheFilter()
        {
            var curve = new EffectDTO { Name = "Tone Curve", EffectName = "MIPLCurveEffect" };
            var noTexture = Host.OptionalEffect("Texture", null);
            var gradient = Host.OptionalEffect("Gradient", null);
            gradient.OptionalDataInfo = "Sunset";

            Assert.Equal("HDR: Tone Curve: Curve Modified", new HistoryNameBuilder("HDR", FilterType.HDRTonemapping, curve).GetStepName());
            // A texture with null data and no data info falls back to the filter name alone.
            Assert.Equal("Clarity", new HistoryNameBuilder("Clarity", FilterType.Clarity, noTexture).GetStepName());
            Assert.Equal("Gradient: Sunset", new HistoryNameBuilder("Gradient", FilterType.GradientOverlay, gradient).GetStepName());
        }
    }
}
