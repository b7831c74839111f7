using System;
using Common.Core.DataModels;

namespace Luminar.Filters.Models.Effects
{
    /// <summary>
    /// Контракт описывает логику, необходимую для дайлога выбора текстур из галереи.
    /// </summary>
    public interface ITextureDataModel
    {
        /// <summary>
        /// Значение фильтра - имя текстуры, с которой он работает
        /// </summary>
        string Value { get; }

        /// <summary>
        /// Extra data attached to the texture value, set through SetOptionalDataInfo.
        /// </summary>
        string OptionalDataInfo { get; }

        event Action ValueChanged;

        string Name { get; }
        string ParamName { get; }
        string EffectName { get; }

        void SetOptionalDataInfo(string optionalDataInfo);

        /// <summary>
        /// Tells listeners that the user changed the value.
        /// </summary>
        void RaiseUserChangedValue();

        /// <summary>
        /// Обновляет <see cref="Value"/> значением <paramref name="filePath"/>
        /// </summary>
        /// <param name="filePath">Путь к локальной текстуре</param>
        /// <param name="saveToHistory">Добавлять в историю, если true, иначе нет. По умолчанию true(добавлять)</param>
        /// <param name="clearCache">Удалить значения ранее загруженных текстур в списке ValuesCash</param>
        void UpdateValue(string filePath = null, bool saveToHistory = true, bool clearCache = false);

        string GetParentFilterName();

        /// <summary>
        /// Обновляет <see cref="Value"/> значением <see cref="ResourceInfo"/> 
        /// </summary>
        /// <param name="resourceInfo">Структура с данными текстуры</param>
        /// <param name="saveToHistory">Добавлять в историю, если true, иначе нет. По умолчанию true(добавлять)</param>
        void UpdateTexture(ResourceInfo resourceInfo, bool saveToHistory = true);
    }
}
