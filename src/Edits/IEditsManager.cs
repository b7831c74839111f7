using System;
using System.Collections.Generic;
using Common.Core.Interfaces.Filters;
using Common.ImageProcessing.Base.Parameters;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Interfaces;

namespace Luminar.Filters.Edits
{
    /// <summary>
    /// Manages the current edit and its effect parameters; it also sends analytics.
    /// </summary>
    public interface IEditsManager : IAnalyticsSender
    {
        bool IsFilterRawDevelop { get; }

        event Action EditCreated;
        event Action PresetAdded;

        void SetCurrentEdit();

        bool IsSetDevelopEdit();

        bool IsDevelopRaw();

        /// <summary>
        /// Returns the current edit's parameters for the tool, grouped under string keys.
        /// </summary>
        Dictionary<string, List<IParameter>> GetModeCurrentEdit(
            Common.ImageProcessing.Base.Edits.ToolDescription toolDescription);

        IFilterDTO GetDtoFromCurrentEdit(FilterType filterType);

        /// <summary>
        /// The overload without a ToolDescription chooses the tool itself.
        /// </summary>
        void SetEffectParameter(string effectName, string paramName, float value, bool isPreview);

        void SetEffectParameter(Common.ImageProcessing.Base.Edits.ToolDescription toolDescription,
            string effectName, string paramName,
            float value, bool isPreview);

        /// <summary>
        ///     Устанавливает несколько параметров эффекта эффектов.
        /// </summary>
        /// <param name="parameters">
        ///     Список параметров, которые требуется установить.
        ///     <para>Первый элемент кортежа -- название эффекта <see cref="IEffectDTO.Name" />.</para>
        ///     <para>Второй элемент кортежа -- название параметра <see cref="IParameter.Name" />.</para>
        ///     <para>Третий элемент кортежа -- значение параметра <see cref="IParameter.Value" />.</para>
        /// </param>
        /// <param name="isPreview">
        ///     <c>true</c>, если требуется "мягкое" применение фильтра.
        ///     <para>Без эффекта при обработке изображения RAW формата и обновления изображения в "RAW-редакторе".</para>
        /// </param>
        void SetEffectParameters(Common.ImageProcessing.Base.Edits.ToolDescription toolDescription,
            List<Tuple<string, string, float>> parameters, bool isPreview);

        /// <summary>
        /// Sets non-numeric data, such as curve points, on an effect parameter.
        /// </summary>
        void SetEffectOptionalDataParameter(Common.ImageProcessing.Base.Edits.ToolDescription toolDescription,
            string effectName,
            string paramName, object optionalData, bool isPreview);

        /// <summary>
        /// Creates an edit for the tool only when one is needed.
        /// </summary>
        void CreateEditIfNeed(Common.ImageProcessing.Base.Edits.ToolDescription toolDescription);
        /// <summary>
        /// The flag decides whether cleaning is actually done.
        /// </summary>
        void CleanCurrentEdit(bool isNeedClean = true);
        void ResetCurrentEdit(bool isNeedClean = true);

        /// <summary>
        ///     Сбрасывает все эффекты текущего редактирования.
        /// </summary>
        void ResetEffects();

        void RemoveCurrentEdit();
        void EnableCurrentEdit();
        void DisableCurrentEdit();
        void FinishCurrentEdit();
        /// <summary>
        /// The Erase, EraseWires, EraseDust and RestoreMasked operations act on the tool's edit.
        /// </summary>
        void Erase(Common.ImageProcessing.Base.Edits.ToolDescription toolDescription);
        void EraseWires(Common.ImageProcessing.Base.Edits.ToolDescription toolDescription);
        void EraseDust(Common.ImageProcessing.Base.Edits.ToolDescription toolDescription);
        void RestoreMasked(Common.ImageProcessing.Base.Edits.ToolDescription toolDescription);

        /// <summary>
        ///     Выводит в файл отладочной информации состояние
        ///     всех редактирований для истории рабочего окна.
        /// </summary>
        void DumpState();

        /// <summary>
        /// Toggles high-resolution processing of the edit.
        /// </summary>
        void DisableHighResolution();
        void EnableHighResolution();
        /// <summary>
        /// Raises PresetAdded for subscribers.
        /// </summary>
        void RaisePresetAdded();
    }
}
