/*
 * Checks that the extra-filter panel closes once on each of a new document, a current-layer change
 * and a user history step.
 */
using Common.Core.Document;
using Common.Core.Events.DocumentEvents;
using Common.Core.Events.HistoryEvents;
using Common.Infrastructure.Logics;
using Luminar.Filters.Models;
using Xunit;

namespace Luminar.Filters.Tests
{
    public class ExtraFilterModelTests
    {
        [Fact]
        public void TheExtraFilterPanelClosesOnANewDocumentALayerChangeOrAHistoryStep()
        {
            var host = new Host();
            var model = new ExtraFilterModel();
            var closes = 0;
            model.ExtraFilterClose = () => closes++;
            // Host's static constructor made this aggregator outside any synchronization context,
            // so UI-thread subscribers run within Publish and the count is final at once.
            var aggregator = EventContainer.EventInstance.EventAggregator;

            aggregator.GetEvent<NewDocumentCreated>().Publish(new ImageDocument());
            aggregator.GetEvent<CurrentLayerChanged>().Publish(host.Layer);
            aggregator.GetEvent<UserChangedStep>().Publish(true);

            Assert.Equal(3, closes);
        }
    }
}
