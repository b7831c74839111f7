/*
 * Stand-in for the host application's containers (Luminar.Core.Containers,
 * Luminar.DAM.Infrastructure.ViewModels, Luminar.CreateNewUserPresetDialog.ViewModels): the holder of
 * the current document and its render manager, the highlightable contract of panel items, and the
 * host's "new preset" dialog, which is not rebuilt: it records what it was asked to show.
 */
using Common.Core.Interfaces;
using Common.Core.Services;

namespace Luminar.Core.Containers
{
    public class LuminarContainer
    {
        public IImageDocument CurrentImageDocument { get; set; }

        public IRenderManager RenderManager { get; set; }
    }
}

namespace Luminar.DAM.Infrastructure.ViewModels
{
    public interface IHighlightable
    {
    }
}

namespace Luminar.CreateNewUserPresetDialog.ViewModels
{
    public class CreateNewUserPresetViewModel
    {
        public IImageDocument ShownForDocument { get; private set; }

        public void ShowWindow(IImageDocument document, IPresetsService presetsService)
        {
            ShownForDocument = document;
        }
    }
}
