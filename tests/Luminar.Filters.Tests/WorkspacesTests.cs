/*
 * Checks the workspaces row: saving a named workspace lists it and raises a change for Workspaces,
 * and applying it sets the document's current workspace. Without a document, save and reset change
 * nothing.
 */
using System.Collections.Generic;
using Common.Infrastructure.Enums;
using Luminar.Core.Containers;
using Luminar.Filters.Models;
using Luminar.Filters.ViewModels;
using Xunit;

namespace Luminar.Filters.Tests
{
    public class WorkspacesTests
    {
        /// <summary>
        /// Builds the view model over a container and a WorkspacesModel given null as its second
        /// argument, and records each property name it raises.
        /// </summary>
        private static (WorkspacesViewModel, List<string>) Row(LuminarContainer container)
        {
            var row = new WorkspacesViewModel(container, new WorkspacesModel(container, null));
            var changes = new List<string>();
            row.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);
            return (row, changes);
        }

        [Fact]
        public void ASavedWorkspaceIsListedAndCanBeApplied()
        {
            var host = new Host();
            host.AddFilter(FilterType.StructureNew, "Structure");
            var (row, changes) = Row(new LuminarContainer { CurrentImageDocument = host.Document });

            row.SaveWorkspaceCommand.Execute("Portrait");
            row.ApplyWorkspaceCommand.Execute("Portrait");

            Assert.Equal(new[] { "Portrait" }, row.Workspaces);
            Assert.Contains(nameof(row.Workspaces), changes);
            Assert.Equal("Portrait", host.Document.WorkspacesService.CurrentWorkspaceID);
        }

        [Fact]
        public void WithoutADocumentASaveOrAResetChangesNoList()
        {
            // The container has no current document, so the list stays null rather than empty.
            var (row, changes) = Row(new LuminarContainer());

            row.SaveWorkspaceCommand.Execute("Portrait");
            row.SetDefaultWorkspaceCommand.Execute();

            Assert.Empty(changes);
            Assert.Null(row.Workspaces);
        }
    }
}
