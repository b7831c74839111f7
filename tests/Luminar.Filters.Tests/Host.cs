using System.Threading;
using Common.Core.Document;
using Common.Core.Interfaces.Filters;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Logics;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Factories;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Luminar.Filters.Tests
{
    /// <summary>
    /// A stand-in document with one image layer, the module registered as the host registers it,
    /// and the shared aggregator made outside any synchronization context, so that UI-thread
    /// subscribers are called at once, as on the UI thread.
    /// </summary>
    public class Host
    {
        static Host()
        {
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            _ = EventContainer.EventInstance.EventAggregator;
            SynchronizationContext.SetSynchronizationContext(context);
            FiltersModule.Register();
        }

        public Host()
        {
            Document = new ImageDocument();
            Layer = Document.AddLayer("Layer 1");
            Group = new FiltersGroupModel(Document);
        }

        public ImageDocument Document { get; }

        public Layer Layer { get; }

        public FiltersGroupModel Group { get; }

        public EffectsFactory EffectsFactory { get; } = new EffectsFactory();

        public static EffectDTO OptionalEffect(string paramName, object value, object defaultValue = null)
        {
            return new EffectDTO { Name = paramName, ParamName = paramName, EffectName = "MIPL" + paramName, EffectType = EffectType.OptionalData, OptionalData = value, OptionalDataDefault = defaultValue };
        }

        public FilterDTO AddFilter(FilterType type, string name, params IEffectDTO[] effects)
        {
            return Document.AddFilter(Layer, type, name, effects);
        }
    }
}
