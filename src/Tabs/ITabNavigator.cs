using System;
using Luminar.Filters.Tabs.Content.Interfaces;

namespace Luminar.Filters.Tabs
{
    /// <summary>
    ///     Контракт для классов, осуществляющих навигацию между вкладками. Его
    ///     основной задачей является корректное переключение между открытыми вкладками,
    ///     которые создаются при нажатии на кнопки в левой панели иструментов.
    /// </summary>
    /// <typeparam name="T">
    ///     Контролируемые вкладки.
    /// </typeparam>
    public interface ITabNavigator<T> where T : ITabContent
    {
        /// <summary>
        ///     Событие срабатывает когда происходит переключение на следующую
        ///     вкладку, создается новая вкладка или просто показывается старая.
        /// </summary>
        event Action<T> Navigated;

        /// <summary>
        ///     Событие срабатывает в тот момент, когда показывается предыдущая
        ///     вкладка с тем же типом, что и была до этого. Основное предназначение:
        ///     сохранить <see cref="ITabContent" /> для этой вкладки, чтобы при
        ///     следующем открытии он мог быть переиспользован, при этом без генерации
        ///     события <see cref="Navigated" />.
        /// </summary>
        event Action BackNavigated;

        /// <summary>
        ///     Переключается на следующую вкладку в том случае, если текущий её
        ///     тип не совпадает переданным в метод (<paramref name="tabContent" />).
        /// </summary>
        /// <param name="tabContent">
        ///     Тип кликнутой пользователем кнопки.
        /// </param>
        void Navigate(T tabContent);

        /// <summary>
        ///     Получение возможности переключения вкладок.
        /// </summary>
        bool CanNavigate();
    }
}
