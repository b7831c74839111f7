/*
 * The host's part and no more: starts the module, registers what the host hands the module, builds
 * a stand-in document with one image layer holding a few filters, and shows the adjustments panel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Common.Core.DataModels.Filters;
using Common.Core.Document;
using Common.Core.Events.DocumentEvents;
using Common.Core.Services;
using Common.Files;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Logics;
using Luminar.Core.Containers;
using Luminar.Filters;
using Luminar.Filters.Views;
using Unity;

namespace Luminar.Filters.Example
{
    public static class Program
    {
        /// <summary>
        /// Registered below as the IPresetsService instance and declares no members of its own.
        /// </summary>
        private class PresetsService : IPresetsService
        {
        }

        private class Paths : IPathsProvider
        {
            /// <summary>
            /// Resolves to a LUTs folder next to the executable rather than the working directory.
            /// </summary>
            public string LutsDirectory => Path.Combine(AppContext.BaseDirectory, "LUTs");
        }

        private class WorkspacesList : IWorkspacesList
        {
            /// <summary>
            /// These values reach the module only through the IWorkspacesList registration in Main.
            /// </summary>
            public string WorkspaceImageFileSuffix => "@2x";
            public string WorkspaceImageFileExt => ".png";
            public string StandardWorkspacesImagesDirectory => AppContext.BaseDirectory;
        }

        /// <summary>
        /// WPF needs the UI thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var application = new Application();
            // RegisterInstance makes the container return this same object for every resolve of
            // the interface. These calls run before application.Run, so they are in place by the
            // time the Startup handler calls FiltersModule.Initialize.
            IOContainer.Instance.RegisterInstance<IPresetsService>(new PresetsService());
            IOContainer.Instance.RegisterInstance<IPathsProvider>(new Paths());
            IOContainer.Instance.RegisterInstance<IWorkspacesList>(new WorkspacesList());

            var document = new ImageDocument();
            var layer = document.AddLayer("Image");
            document.AddFilter(layer, FilterType.Dehaze, "Dehaze", Slider("Amount"));
            var fog = document.AddFilter(layer, FilterType.Fog, "Fog", Slider("Amount"), new EffectDTO { Name = "Fog Type", ParamName = "FogType", EffectName = "MIPLFog", EffectType = EffectType.Switch, MaxValue = 2 });
            // Keyed by the switch's ParamName, FogType, and holds the names of its three options.
            fog.ExpandedData["FogType"] = new List<string> { "Light", "Dense", "Morning" };
            // The texture starts and defaults to null, while Amount starts and defaults to 100
            // instead of 0.
            document.AddFilter(layer, FilterType.LUTMappingEffect, "LUT Mapping", Optional("Texture", null, null), Slider("Amount", 100), Slider("Contrast"), new EffectDTO { Name = "Saturation", ParamName = "Saturation", EffectName = "MIPLLut", MaxValue = 1 });
            // Each Curve() call builds a separate list, so no channel's value shares an instance
            // with its default or with another channel.
            document.AddFilter(layer, FilterType.Curves, "Curves", Optional("RGB", Curve(), Curve()), Optional("R", Curve(), Curve()), Optional("G", Curve(), Curve()), Optional("B", Curve(), Curve()));
            // Builds eleven sliders, each starting at 0 with a minimum of -100.
            document.AddFilter(layer, FilterType.LensCorrection, "Lens Correction", new[] { "Vertical", "Horizontal", "Rotate", "Scale", "Aspect", "OffsetX", "OffsetY", "Distortion", "ChromaticAberrationR", "ChromaticAberrationB", "Vignette" }.Select(name => Slider(name)).ToArray());

            // The module starts once the UI thread's synchronization context exists, so that the shared aggregator posts UI-thread subscribers to it.
            application.Startup += (sender, e) =>
            {
                var container = new LuminarContainer { CurrentImageDocument = document, RenderManager = new RenderManager() };
                var panel = FiltersModule.Initialize(container);
                // Published after Initialize, so anything the module subscribed during Initialize
                // receives the layer's filter group.
                EventContainer.EventInstance.EventAggregator.GetEvent<FiltersGroupChanged>().Publish(new FiltersGroupChangedParameters(layer.ID, layer.FiltersGroup));
                new Window { Title = "Adjustments", Width = 360, Height = 800, Content = new FiltersView { DataContext = panel } }.Show();
            };
            // Blocks until the application exits, and the Startup handler runs inside this call.
            application.Run();
        }

        /// <summary>
        /// For example, Slider("Amount", 100) gives EffectName "MIPLAmount", Value and Default 100
        /// and MinValue -100; no MaxValue is set.
        /// </summary>
        private static EffectDTO Slider(string name, double value = 0)
        {
            return new EffectDTO { Name = name, ParamName = name, EffectName = "MIPL" + name, Value = value, Default = value, MinValue = -100 };
        }

        /// <summary>
        /// Value and default are passed separately so a caller can give them distinct objects.
        /// </summary>
        private static EffectDTO Optional(string name, object value, object defaultValue)
        {
            return new EffectDTO { Name = name, ParamName = name, EffectName = "MIPL" + name, EffectType = EffectType.OptionalData, OptionalData = value, OptionalDataDefault = defaultValue };
        }

        private static List<float> Curve()
        {
            return new List<float> { 0, 0, 1, 1 };
        }
    }
}
