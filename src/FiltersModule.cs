/*
 * Registers the module's types in the shared Unity container and builds the adjustments panel's
 * view model. Initialize calls Register first, so the two factories it resolves are already
 * mapped. The savers and factories use ContainerControlledLifetimeManager, so every resolve
 * returns one shared instance. The analytics providers are transient, a new object per resolve.
 */
using System.Collections.Generic;
using Common.Filters.Interfaces;
using Common.Infrastructure.ApplicationEnvironment;
using Luminar.Core.Containers;
using Luminar.Filters.Interfaces;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Factories;
using Luminar.Filters.ViewModels;
using Unity;
using Unity.Lifetime;

namespace Luminar.Filters
{
    /// <summary>
    /// The module's start: registers its classes in the application container and hands back the
    /// adjustments panel's view model for the host's FiltersView.
    /// </summary>
    public static class FiltersModule
    {
        public static FiltersViewModel Initialize(LuminarContainer container)
        {
            Register();
            return new FiltersViewModel(container, IOContainer.Instance.Resolve<IFiltersFactory>(), IOContainer.Instance.Resolve<IEffectsFactory>());
        }

        public static void Register()
        {
            var ioContainer = IOContainer.Instance;
            ioContainer.RegisterType<FilterValuesSaver>(new ContainerControlledLifetimeManager());
            ioContainer.RegisterType<QuickCompareValueSaver>(new ContainerControlledLifetimeManager());
            // FilterValuesProvider takes a FilterValuesSaver in its constructor, so every provider
            // instance reads the one shared saver queue.
            ioContainer.RegisterType<IAnalyticsDataProvider<(string, Dictionary<string, string>)?>, FilterValuesProvider>();
            ioContainer.RegisterType<IAnalyticsDataProvider<string>, QuickCompareDataProvider>();
            ioContainer.RegisterType<IEffectsFactory, EffectsFactory>(new ContainerControlledLifetimeManager());
            ioContainer.RegisterType<IFiltersFactory, FiltersFactory>(new ContainerControlledLifetimeManager());
        }
    }
}
