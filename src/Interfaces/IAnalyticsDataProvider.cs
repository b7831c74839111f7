/*
 * Supplies analytics data of type T, its event type, a send check and the document id.
 */
using Common.Infrastructure.Logics.Special;

namespace Luminar.Filters.Interfaces
{
    public interface IAnalyticsDataProvider<out T>
    {
        T GetData();

        bool CanSendRequest();

        AnalyticsEventsEnum GetEventType();

        string GetCurrentDocumentGuid();
    }
}
