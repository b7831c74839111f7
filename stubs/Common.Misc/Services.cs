/*
 * Stand-in for the host's application services that the module resolves or calls
 * (Common.Core.Services.IPresetsService, Common.Infrastructure.ApplicationEnvironment.IPathsProvider,
 * Common.Files.IWorkspacesList, Common.Infrastructure.Interfaces.History, analytics sending and URL
 * opening): the host hands these in; sending only records the call, a URL opens in the system's
 * browser.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Common.Infrastructure.Logics.Special;

namespace Common.Core.Services
{
    public interface IPresetsService
    {
    }
}

namespace Common.Infrastructure.ApplicationEnvironment
{
    public interface IPathsProvider
    {
        string LutsDirectory { get; }
    }
}

namespace Common.Files
{
    public interface IWorkspacesList
    {
        string WorkspaceImageFileSuffix { get; }

        string WorkspaceImageFileExt { get; }

        string StandardWorkspacesImagesDirectory { get; }
    }
}

namespace Common.Infrastructure.Interfaces.History
{
    public interface IHistoryNameBuilder
    {
        string GetStepName();
    }
}

namespace Common.Infrastructure.Logics.Special
{
    public enum AnalyticsEventsEnum
    {
        BrushSessionValues,
        QuickCompareEvent
    }
}

namespace Common.Web.Helpers
{
    public static class Analytics
    {
        public static List<(AnalyticsEventsEnum Type, object Data, string DocumentGuid)> Sent { get; } = new List<(AnalyticsEventsEnum, object, string)>();

        public static Task SendAsync(AnalyticsEventsEnum type, object data, string documentGuid)
        {
            lock (Sent)
            {
                Sent.Add((type, data, documentGuid));
            }

            return Task.CompletedTask;
        }
    }
}

namespace Common.Infrastructure.Common.Helpers
{
    public class UrlManager
    {
        public static UrlManager Instance { get; } = new UrlManager();

        public string GetUrlGetLutFiles()
        {
            return "https://localhost/luts";
        }

        public void OpenUrl(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}
