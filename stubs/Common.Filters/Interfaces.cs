/*
 * Stand-in for the host's filter interfaces (Common.Filters.Interfaces): the effect and filter model
 * contracts that the module's models implement and its view models call.
 */
using System;
using System.Collections.Generic;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using MiplWrapper;

namespace Common.Filters.Interfaces
{
    public interface IEffectModel
    {
        bool IsHidden { get; }

        string Name { get; }

        string ParamName { get; }

        string EffectName { get; }

        bool IsValueChanged { get; }

        event Action ValueChanged;

        void UpdateModel(IEffectDTO effect, IImageDocument document);

        void UpdateEnabled(List<IEffectDTO> effects);

        void SetVisualValue(double value);

        void Reset();
    }

    public interface IValueEffectModel<out T> : IEffectModel
    {
        T Value { get; }
    }

    public interface ISliderEffectModel : IValueEffectModel<double>
    {
        double MinValue { get; }

        double MaxValue { get; }

        double DefaultValue { get; }

        double ValueUI { get; }

        double ValueModel { get; }

        string ValueFormatString { get; }

        bool IsEnabled { get; }

        event Action<bool> IsEnabledChanged;

        event Action ValueUIChanged;

        event Action ValueModelChanged;

        void PreviewUpdateValue(double nextValue, OverlayPixelsTypeEnum pixelsType = OverlayPixelsTypeEnum.ViewRect);

        void UpdateValue(double value, bool saveToHistory = true);

        void SetDefaultValue();

        void SetValueUI(double value);

        void SetValueModel(double value);
    }

    public interface IFilterModel
    {
        IFilterDTO GetDTO();

        void AddToDocumentIfNeed();

        void SetEffectParameter(IEffectDTO effect, double newValue, bool saveToHistory = true);

        void PreviewSetEffectParameter(IEffectDTO effect, double value, OverlayPixelsTypeEnum pixelsType = OverlayPixelsTypeEnum.None);

        void SetOptionalData(IEffectDTO effect, bool saveToHistory);

        void PreviewSetOptionalData(IEffectDTO effect, object newOptionalData);

        void Reset(bool saveToHistory);
    }

    public interface IEffectsFactory
    {
        IEffectModel CreateEffect(IEffectDTO effect, IImageDocument document, IFilterModel parent);
    }
}
