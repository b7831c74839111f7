/*
 * Backs one slider parameter of a filter. It wraps an effect DTO and tracks three values: the
 * value shown, the last committed value and the last value sent to undo history. It reports
 * changes through events. Previews go to the parent filter without changing the stored value.
 * UpdateValue commits through the filter, records usage statistics and then updates local state,
 * while SetVisualValue, UpdateModel and Reset only resync local state. UI and model values come
 * from the DTO's optional converters, and the enabled state is recomputed from sibling parameters
 * through a query string.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Media;
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Filters.Interfaces;
using Common.Infrastructure.Common.Collections;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Logics.Loggers;
using Common.UserControls.Colors;
using Common.Infrastructure;
using MiplWrapper;
using Unity;

namespace Luminar.Filters.Models
{
    public abstract class EffectModel : ISliderEffectModel
    {
        private const string DefaultValueFormat = "{0:0.}";
        private double _value;
        /// <summary>
        /// Last value committed or resynced; SetVisualValue checks it together with _value to skip
        /// updates that change nothing.
        /// </summary>
        private double _originalValue;
        /// <summary>
        /// Last value passed to the filter as a history candidate; a commit close to it is applied
        /// without adding a history entry.
        /// </summary>
        private double _addedValueToHistory;
        private readonly FilterValuesSaver _filterValuesSaver;
        private readonly QuickCompareValueSaver _quickCompareValueSaver;

        private IEffectDTO EffectData { get; set; }
        private IFilterModel ParentFilter { get; }

        public bool IsValueChanged { get; private set; }
        public event Action ValueChanged;
        public event Action ValueUIChanged;
        public event Action ValueModelChanged;

        public event Action<bool> IsEnabledChanged;

        public bool IsEnabled { get; protected set; } = true;

        /// <summary>
        /// The savers are resolved from the Unity container, so they must be registered before any
        /// model is built. All three tracked values start at the DTO's value, so committing that
        /// same value first adds no history entry.
        /// </summary>
        protected EffectModel(IFilterModel filter, IEffectDTO effect)
        {
            _filterValuesSaver = Common.Infrastructure.ApplicationEnvironment.IOContainer.Instance.Resolve<FilterValuesSaver>();
            _quickCompareValueSaver = Common.Infrastructure.ApplicationEnvironment.IOContainer.Instance.Resolve<QuickCompareValueSaver>();

            ParentFilter = filter;
            EffectData = effect;
            _value = EffectData.Value;
            SliderBackground = GetSliderBackground(EffectData.SliderBackgroundList);
            _originalValue = EffectData.Value;
            IsValueChanged = Value.IsNotCloseTo(DefaultValue);
            _addedValueToHistory = EffectData.Value;
            SetValueUI(_value);
        }

        /// <summary>
        /// Wraps the DTO's format into a composite format string, so NumberFormat "0.0" gives
        /// "{0:0.0}"; a null format falls back to DefaultValueFormat.
        /// </summary>
        public virtual string ValueFormatString
        {
            get
            {
                if (EffectData.NumberFormat == null)
                {
                    return DefaultValueFormat;
                }

                return "{0:" + EffectData.NumberFormat + "}";
            }
        }

        public bool IsHidden => EffectData.IsHidden;
        public string ParamName => EffectData.ParamName;
        public string EffectName => EffectData.EffectName;
        public string Name =>  EffectData.Name;
        public double MinValue => EffectData.MinValue;
        public double MaxValue => EffectData.MaxValue;
        public double DefaultValue => EffectData.Default;
        public Brush SliderBackground { get; }
        public double Value
        {
            get => _value;
            // Raises ValueChanged on every assignment, even when the value is unchanged.
            private set
            {
                _value = value;
                SetIsValueChanged(_value);
                RaiseValueChanged();
            }
        }

        public double ValueUI { get; private set; }

        public double ValueModel { get; private set; }

        /// <summary>
        /// Sends a tentative value for rendering only, for example while dragging. _value,
        /// _originalValue and the history baseline stay as they are, but IsValueChanged already
        /// reflects nextValue.
        /// </summary>
        public void PreviewUpdateValue(double nextValue,
            OverlayPixelsTypeEnum pixelsType = OverlayPixelsTypeEnum.ViewRect)
        {
            ParentFilter.AddToDocumentIfNeed();
            ParentFilter.PreviewSetEffectParameter(EffectData, nextValue, pixelsType);
            SetIsValueChanged(nextValue);
        }

        /// <summary>
        /// Swaps in a new DTO and moves the history baseline to its value, so committing that same
        /// value later records no history entry.
        /// </summary>
        public virtual void UpdateModel(IEffectDTO effect, IImageDocument document)
        {
            EffectData = effect;
            SetVisualValue(effect.Value);
            _addedValueToHistory = EffectData.Value;
        }

        /// <summary>
        /// Order matters: SetEffectParameter compares against the old history baseline before
        /// replacing it, and statistics are saved before the Value setter raises ValueChanged.
        /// </summary>
        public void UpdateValue(double value, bool saveToHistory = true)
        {
            ParentFilter.AddToDocumentIfNeed();
            SetEffectParameter(value, saveToHistory);
            SaveAnalyticsData(value);
            Value = value;
            _originalValue = value;
            SetIsValueChanged(value);
        }

        /// <summary>
        /// Resyncs the shown value without touching the filter, history or statistics. It returns
        /// without raising ValueChanged when both _value and _originalValue are already close to
        /// value.
        /// </summary>
        public void SetVisualValue(double value)
        {
            if (_value.IsCloseTo(value) && _originalValue.IsCloseTo(value))
            {
                return;
            }

            _value = value;
            _originalValue = value;
            SetIsValueChanged(Value);
            RaiseValueChanged();
        }

        /// <summary>
        /// Keeps the history baseline, so a later commit of the default is still recorded if the
        /// last recorded value differed.
        /// </summary>
        public void SetDefaultValue()
        {
            Reset(true);
        }

        public void UpdateEnabled(List<IEffectDTO> effects)
        {
            string linqPredicate = EffectData.Dependencies.LinqPredicate;

            // An empty predicate means no dependencies, and IsEnabled is left as it is.
            if (string.IsNullOrEmpty(linqPredicate))
            {
                return;
            }

            // Only parameters of the same effect whose names appear in double quotes in the
            // predicate are passed to the query, keyed by ParamName. A true result disables the
            // slider.
            bool result = effects
                .Where(x => x.EffectName == EffectData.EffectName)
                .Where(x => linqPredicate.Contains($"\"{x.ParamName}\""))
                .ToSafeIndexerDictionary(x => x.ParamName, x => x)
                .ToQueryableObject()
                .QueryAll(linqPredicate);

            RaiseIsEnabledChanged(!result);
        }

        public void Reset()
        {
            Reset(false);
        }

        /// <summary>
        /// Handlers run before IsEnabled is updated, so reading IsEnabled inside a handler gives
        /// the old state; the argument carries the new one.
        /// </summary>
        public void RaiseIsEnabledChanged(bool isEnabled)
        {
            if (IsEnabled != isEnabled)
            {
                IsEnabledChanged?.Invoke(isEnabled);
                IsEnabled = isEnabled;
            }
        }

        /// <summary>
        /// Restores the default locally only; the filter is not told. When isNeedSaveToHistory is
        /// false, the history baseline also becomes the default, so committing the default
        /// afterwards adds no history entry.
        /// </summary>
        private void Reset(bool isNeedSaveToHistory)
        {
            _value = EffectData.Default;
            _originalValue = _value;
            if (!isNeedSaveToHistory)
            {
                _addedValueToHistory = EffectData.Default;
            }
            IsValueChanged = false;
            RaiseValueChanged();
        }

        private void SetIsValueChanged(double newValue)
        {
            IsValueChanged = newValue.IsNotCloseTo(DefaultValue);
        }
        private void RaiseValueChanged()
        {
            ValueChanged?.Invoke();
        }

        /// <summary>
        /// Example: after a commit of 30, a second commit of 30 goes to the filter with history
        /// off; a commit of 40 is then recorded and moves the baseline to 40.
        /// </summary>
        private void SetEffectParameter(double value, bool saveToHistory)
        {
            bool isNeedSaveToHistory = saveToHistory;
            if (_addedValueToHistory.IsCloseTo(value))
            {
                isNeedSaveToHistory = false;
            }
            ParentFilter.SetEffectParameter(EffectData, value, isNeedSaveToHistory);
            _addedValueToHistory = value;
        }

        /// <summary>
        /// No colors give the shared default brush, one color gives a solid brush, and more give a
        /// gradient with evenly spaced stops: three colors sit at offsets 0, 0.5 and 1. An entry
        /// that fails to parse is logged and skipped, and the remaining stops keep their offsets.
        /// </summary>
        private Brush GetSliderBackground(List<string> colorsList)
        {
            if (colorsList == null || colorsList.Count == 0)
            {
                return ColorsStorage.Filter.SliderBackground;
            }

            int length = colorsList.Count;
            if (length == 1)
            {
                return CommonColorsProvider.FromHex(colorsList[0]);
            }

            LinearGradientBrush backgroundBrush = new LinearGradientBrush();
            for (int i = 0; i < length; ++i)
            {
                try
                {
                    Color color = CommonColorsProvider.FromHex(colorsList[i]).Color;
                    double offset = (double)i / (length - 1);
                    backgroundBrush.GradientStops.Add(new GradientStop(color, offset));
                }
                catch (Exception)
                {
                    Log.Warning("Color corrupted in list " + colorsList[i]);
                }
            }

            return backgroundBrush;
        }

        public void SetValueUI(double value)
        {
            // Without a DTO converter the value passes through unchanged; ValueUIChanged fires
            // even when the result is the same as before.
            ValueUI = EffectData?.ConverterToUI?.Invoke(value, EffectData) ?? value;
            ValueUIChanged?.Invoke();
        }

        public void SetValueModel(double value)
        {
            ValueModel = EffectData?.ConverterFromUIToModel?.Invoke(value, EffectData) ?? value;
            ValueModelChanged?.Invoke();
        }

        private void SaveAnalyticsData(double value)
        {
            // Statistics are keyed by the filter's original name; nothing is recorded when the
            // filter returns no DTO.
            var filterDTO = ParentFilter.GetDTO();
            if (filterDTO == null)
            {
                return;
            }

            _filterValuesSaver.SaveData(filterDTO.NameOriginal, EffectData, value);
            _quickCompareValueSaver.SetCurrentFilterName(filterDTO.NameOriginal);
        }
    }
}
