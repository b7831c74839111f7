/*
 * Connects the workspaces row to WorkspacesModel and the current image document. Workspaces and
 * WorkspaceImage are computed from the document's WorkspacesService on each read, and Workspaces
 * comes out null while there is no document or service. The view learns of changes only through
 * PropertyChanged. Apply, save and delete are lazily created commands, enabled only for a
 * non-empty string, and each passes that string straight to the model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using Common.MVVM;
using Luminar.Core.Containers;
using Luminar.DAM.Infrastructure.ViewModels;
using Luminar.Filters.Models;
using Prism.Commands;

namespace Luminar.Filters.ViewModels
{
    /// <summary>
    /// The workspaces row at the top of the filters list: the workspaces of the current document,
    /// and commands to apply, save, delete one and to set the default.
    /// </summary>
    public class WorkspacesViewModel : ObservableItem, IHighlightable
    {
        #region [  Fields  ]

        private readonly LuminarContainer _container;
        private readonly WorkspacesModel _model;
        private DelegateCommand<string> _applyWorkspaceCommand;
        private DelegateCommand<string> _saveWorkspaceCommand;
        private DelegateCommand<string> _deleteWorkspaceCommand;
        private DelegateCommand _setDefaultWorkspaceCommand;

        #endregion

        #region [  Properties  ]

        /// <summary>
        /// Workspace IDs as the document's workspaces service holds them.
        /// </summary>
        public List<string> Workspaces => _container.CurrentImageDocument?.WorkspacesService?.Workspaces.Keys.ToList();

        /// <summary>
        /// The menu image of the workspace the document has applied.
        /// </summary>
        public BitmapImage WorkspaceImage => _model.GetWsMenuImage(_container.CurrentImageDocument?.WorkspacesService?.CurrentWorkspaceID);

        public DelegateCommand<string> ApplyWorkspaceCommand => _applyWorkspaceCommand ?? (_applyWorkspaceCommand = new DelegateCommand<string>(ApplyWorkspaceCommandExecute, IsWorkspaceGiven));

        /// <summary>
        /// The parameter is the new workspace's name.
        /// </summary>
        public DelegateCommand<string> SaveWorkspaceCommand => _saveWorkspaceCommand ?? (_saveWorkspaceCommand = new DelegateCommand<string>(SaveWorkspaceCommandExecute, IsWorkspaceGiven));

        public DelegateCommand<string> DeleteWorkspaceCommand => _deleteWorkspaceCommand ?? (_deleteWorkspaceCommand = new DelegateCommand<string>(DeleteWorkspaceCommandExecute, IsWorkspaceGiven));

        /// <summary>
        /// Takes no parameter and has no can-execute check, so it is always enabled.
        /// </summary>
        public DelegateCommand SetDefaultWorkspaceCommand => _setDefaultWorkspaceCommand ?? (_setDefaultWorkspaceCommand = new DelegateCommand(SetDefaultWorkspaceCommandExecute));

        #endregion

        #region [  c-tor  ]

        public WorkspacesViewModel(LuminarContainer container, WorkspacesModel model)
        {
            _container = container;
            _model = model;
            // Subscribing before LoadUserWorkspaces means a list change reported during the load
            // still reaches the view.
            _model.WorkspacesListChanged += OnWorkspacesListChanged;
            _model.LoadUserWorkspaces();
        }

        #endregion

        #region [  Methods  ]

        private void OnWorkspacesListChanged()
        {
            // Workspaces is rebuilt from the service on every read, so raising the notification is
            // all it takes to refresh the list.
            RaisePropertyChanged(nameof(Workspaces));
        }

        /// <summary>
        /// Can-execute check shared by the three parameterised commands: null and empty strings
        /// disable them.
        /// </summary>
        private bool IsWorkspaceGiven(string workspace)
        {
            return !string.IsNullOrEmpty(workspace);
        }

        private void ApplyWorkspaceCommandExecute(string workspaceID)
        {
            _model.SetWorkspace(workspaceID);
            // WorkspaceImage is derived from CurrentWorkspaceID, so it is re-announced after
            // applying; saving and deleting do not raise it here.
            RaisePropertyChanged(nameof(WorkspaceImage));
        }

        private void SaveWorkspaceCommandExecute(string workspaceName)
        {
            // The parameter is a name, not an ID as for apply and delete.
            _model.SaveWorkspace(workspaceName);
        }

        private void DeleteWorkspaceCommandExecute(string workspaceID)
        {
            _model.DeleteWorkspace(workspaceID);
        }

        private void SetDefaultWorkspaceCommandExecute()
        {
            _model.SetDefaultWorkspace();
        }

        #endregion
    }
}
