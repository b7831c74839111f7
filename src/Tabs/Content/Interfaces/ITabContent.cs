/*
 * The contract for a tab's content. It covers name, selection state, back title, the current
 * layer, visibility changes and the navigation callbacks. A generic variant adds a typed enum
 * identifier.
 */
using System;
using System.Threading.Tasks;
using Common.Infrastructure.Enums;
using Common.Infrastructure.ImageProcessing.Layers;

namespace Luminar.Filters.Tabs.Content.Interfaces
{
    public interface ITabContent
    {
        string TypeName { get; }
        bool IsSelected { get; }
        string BackTitle { get; }

        void SetCurrentLayer(LayerInfo layerInfo);

        /// <summary>
        ///     Видимость вкладки на странице (рабочее окно). Генерируется при переключении вкладки кнопкой.
        /// </summary>
        event Action<bool> VisibilityChanged;


        /// <summary>
        /// Navigation to a module runs asynchronously with a mode value, while OnNavigateTo and
        /// OnNavigateFrom are plain synchronous hooks.
        /// </summary>
        Task OnNavigateToModuleAsync(NavigationToViewEnum currentMode);
        void OnNavigateTo();
        void OnNavigateFrom();
    }

    public interface ITabContent<out TTabTypeEnum> : ITabContent where TTabTypeEnum : struct, Enum
    {
        TTabTypeEnum Type { get; }
    }
}
