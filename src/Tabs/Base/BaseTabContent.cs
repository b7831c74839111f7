/*
 * Base for tab content view models. It holds the back title and the type name fixed at
 * construction and provides empty virtual hooks for layer changes and navigation, which subclasses
 * override as needed.
 */
using System;
using Common.Infrastructure.Enums;
using Common.Infrastructure.ImageProcessing.Layers;
using Common.MVVM;
using Luminar.Filters.Tabs.Content.Interfaces;

namespace Luminar.Filters.Tabs.Base
{
    public abstract class BaseTabContent : ObservableItem, ITabContent
    {
        /// <summary>
        /// Tab buttons compare this name to decide which button is checked, so two contents sharing
        /// a name are treated as the same tab.
        /// </summary>
        public string TypeName { get; }
        public event Action<bool> VisibilityChanged;

        public bool IsSelected { get; set; }

        public string BackTitle { get; }

        protected BaseTabContent(string backTitle, string typeName)
        {
            BackTitle = backTitle;
            TypeName = typeName;
        }
        public virtual void SetCurrentLayer(LayerInfo layerInfo)
        {
        }
        /// <summary>
        /// The default does nothing and returns an already completed task.
        /// </summary>
        public async virtual System.Threading.Tasks.Task OnNavigateToModuleAsync(NavigationToViewEnum currentMode)
        {
            await System.Threading.Tasks.Task.CompletedTask;
        }
        public virtual void OnNavigateTo()
        {
            
        }
        public virtual void OnNavigateFrom()
        {
            
        }
    }
}
