/*
 * Routes workspace commands from the filter panels to the workspaces service of the current image
 * document. It also tells listeners when the list of user workspaces may have changed. Every
 * command resolves the service through GetWorkspacesService, which yields null when no document is
 * open, and most commands then do nothing. Menu thumbnails come from the standard workspace image
 * folder, with one shared resource image as the fallback.
 */
using System;
using System.IO;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Core.Services;
using Common.Files;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Logics.Loggers;
using Luminar.Core.Containers;
using System.Windows.Media.Imaging;

namespace Luminar.Filters.Models
{
    public class WorkspacesModel
    {
        private readonly IWorkspacesList _workspacesList;
        private readonly LuminarContainer _container;
        
        /// <summary>
        /// Triggered when the list of the workspaces is changed (user ws is added\deleted) 
        /// </summary>
        public Action WorkspacesListChanged;

        public WorkspacesModel(LuminarContainer container, IWorkspacesList workspacesList)
        {
            _workspacesList = workspacesList;
            _container = container;
        }

        /// <summary>
        /// Deletes workspace by its ID
        /// </summary>
        public void DeleteWorkspace(string workspaceID)
        {
            GetWorkspacesService()?.DeleteWorkspace(workspaceID);
            // The change is raised even when there is no service or the delete did nothing, so
            // listeners refresh after every call.
            RaiseWorkspacesListChanged();
        }

        /// <summary>
        /// Saves current WS settings in file and in service with the given name 
        /// </summary>
        /// <returns>ID of the new workspace</returns>
        public string SaveWorkspace(string workspaceName)
        {
            // With no open document, the null-conditional call skips its arguments too, so the
            // cancellation token is never read and null is returned.
            var workspaceID = GetWorkspacesService()?.SaveWorkspace(
                _container.CurrentImageDocument,
                workspaceName,
                _container.CurrentImageDocument.CancellationToken);
            
            // Listeners hear about a save only when an ID comes back, so a skipped or failed save
            // leaves them untouched.
            if(!string.IsNullOrEmpty(workspaceID))
                RaiseWorkspacesListChanged();
         
            return workspaceID;
        }

        /// <summary>
        /// Sets the WS to its values from file 
        /// </summary>
        public void SetWorkspace(string workspaceID)
        {
            GetWorkspacesService()?.SetWorkspace(_container.CurrentImageDocument, workspaceID, _container.CurrentImageDocument.CancellationToken);
        }

        /// <summary>
        /// Sets current standard WS to default values
        /// </summary>
        public void SetDefaultWorkspace()
        {
            GetWorkspacesService()?.SetDefaultWorkspace(_container.CurrentImageDocument);
        }

        /// <summary>
        /// Triggers event about WS list has changed
        /// </summary>
        private void RaiseWorkspacesListChanged()
        {
            WorkspacesListChanged?.Invoke();
        }
        
        private WorkspacesService GetWorkspacesService()
        {
            // The service is resolved on every call and not cached, so each command reaches
            // whichever document is current at that moment.
            return _container.CurrentImageDocument?.WorkspacesService;
        }

        internal void LoadUserWorkspaces()
        {
            GetWorkspacesService()?.LoadUserWorkspaces();
            RaiseWorkspacesListChanged();
        }
        
        /// <summary>
        /// Method returns image for the menu according to the selected WS
        /// for usual workspaces these images are stored in their folder
        /// and for the custom ones we have one image from resources for all  
        /// </summary>
        internal BitmapImage GetWsMenuImage(string workspaceId)
        {
            BitmapImage image = null;
            string suffix = _workspacesList.WorkspaceImageFileSuffix;
            string extension = _workspacesList.WorkspaceImageFileExt;
            // Example: ID "a", suffix "_m" and extension ".png" give the file a_m.png inside the
            // standard images directory.
            string path = Path.Combine(_workspacesList.StandardWorkspacesImagesDirectory, workspaceId + suffix + extension);
            try
            {
                // if the WS_IMAGE_FILE_NAME exists then the WS thumbnail image exists
                image = new BitmapImage(new Uri(path));
                return image;
            }
            catch (Exception e)
            {
                // Any exception while building the image is only logged as a warning, and the
                // fallback below is then tried.
                Log.Warning(e);
            }
           
            // The ID "empty" gets no fallback and returns null, so callers must handle a null
            // image. Every other ID without its own file gets the shared custom-workspace image.
            if (workspaceId != "empty")
            {
                image = new BitmapImage(new Uri(@"pack://application:,,,/Luminar.Filters;component/Resources/ws_custom@2x.png", UriKind.Absolute));
            }
           
            return image;
        }
    }
}
