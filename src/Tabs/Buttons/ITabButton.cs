using Luminar.Filters.Tabs.Content.Interfaces;
using Common.Infrastructure.ImageProcessing.Layers;

namespace Luminar.Filters.Tabs.Buttons
{
    /// <summary>
    /// Non-generic base so that buttons can be handled without knowing the tab type.
    /// </summary>
    public interface ITabButton
    {
        string TabButtonName { get; }
    }

    public interface ITabButton<out T> : ITabButton where T : ITabContent
    {
        /// <summary>
        /// Returns the tab content this button opens.
        /// </summary>
        T GetTab();

        /// <summary>
        ///     Обработка события нажатия на кнопку на правой боковой панели (например мозаики)
        /// </summary>
        void Click();

        /// <summary>
        ///     Состояние кнопки.
        /// </summary>
        bool IsChecked { get; set; }

        void SetHighlight();

        /// <summary>
        /// Passes the active layer on to the button.
        /// </summary>
        void SetCurrentLayer(LayerInfo layerInfo);
    }
}
