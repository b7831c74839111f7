/*
 * Backs one filter's opacity slider. The slider shows a 0–100 scale, while the filter stores
 * opacity as a 0–1 fraction. Drag previews go to PreviewUpdateOpacity and are not stored locally.
 * A committed change stores the value, marks it changed, raises ValueChanged and then sends
 * UpdateOpacity. Init and UpdateModel reload the value from the filter's DTO. SetVisualValue and
 * Reset change only the local value and never write back to the filter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Common.Infrastructure.Extensions;
using Common.Localizer.Helpers;
using MiplWrapper;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.Models
{
    public class OpacityModel : ISliderEffectModel
    {
        private const string DefaultValueFormat = "{0:0.}";

        private double _value;
        private double _valueModel;
        private double _valueUI;

        #region Properties

        private string DefaultCaption => "Amount".Translate();

        private FilterModel ParentFilter { get; }

        public bool IsValueChanged { get; private set; }

        #endregion

        #region Events

        public event Action ValueChanged;
        public event Action ValueUIChanged;
        public event Action ValueModelChanged;

        #endregion
        
        public OpacityModel(FilterModel filter, string caption = null)
        {
            Name = caption == null ? DefaultCaption : caption.Translate();
            ParentFilter = filter;
            SliderBackground =
                new SolidColorBrush((Color)ColorConverter.ConvertFromString("#505253"));
            // Init reads the filter's stored opacity, so it must run after ParentFilter is
            // assigned. The constructor raises no ValueChanged.
            Init();
        }

        #region ISliderEffectModel implementation

        public bool IsHidden => false;

        /// <summary>
        /// ParamName and EffectName throw when read, so code that walks ISliderEffectModel members
        /// generically must not touch them on this model.
        /// </summary>
        public string ParamName => throw new NotSupportedException();

        public string EffectName => throw new NotSupportedException();

        public string Name { get; }

        public double MinValue => 0;

        public double MaxValue => 100;

        public double DefaultValue => 100;

        public double Value
        {
            get => _value;
            // Every assignment through this setter sets the changed flag, even when the new value
            // equals the default. SetVisualValue and Init instead compute the flag from the
            // distance to the default.
            private set
            {
                _value = value;
                IsValueChanged = true;
                RaiseValueChanged();
            }
        }

        public double ValueUI => _valueUI;

        public double ValueModel => _valueModel;

        public Brush SliderBackground { get; }

        public string ValueFormatString => DefaultValueFormat;

        public bool IsEnabled { get; } = true;

        public event Action<bool> IsEnabledChanged;

        public void PreviewUpdateValue(double nextValue, OverlayPixelsTypeEnum pixelsType = default(OverlayPixelsTypeEnum))
        {
            // Example: dragging to 40 sends 0.4 for the filter's DTO ID as a preview only; _value
            // is not touched.
            ParentFilter.PreviewUpdateOpacity(
                ParentFilter.GetDTO().ID,
                nextValue / 100);

            // Once the flag is true, a preview never clears it. Dragging back to 100 leaves it set
            // until Reset, SetVisualValue or Init recomputes it.
            if (!IsValueChanged)
            {
                IsValueChanged =
                    nextValue.IsNotCloseTo(DefaultValue, 1e-05);
            }
        }

        public void UpdateModel(IEffectDTO effect, IImageDocument document)
        {
            Init();
            RaiseValueChanged();
        }

        public void UpdateValue(double value, bool saveToHistory = true)
        {
            Value = value;
            ParentFilter.UpdateOpacity(ParentFilter.GetDTO().ID,
                _value / 100);
        }

        public void SetVisualValue(double value)
        {
            _value = value;
            IsValueChanged = Value.IsNotCloseTo(DefaultValue, 1e-05);
            RaiseValueChanged();
        }

        public void SetDefaultValue()
        {
            Reset();
        }

        public void UpdateEnabled(List<IEffectDTO> effects)
        {
        }

        public void Reset()
        {
            _value = DefaultValue;
            IsValueChanged = false;
            RaiseValueChanged();
        }

        #endregion // ISliderEffectModel implementation

        private void RaiseValueChanged()
        {
            ValueChanged?.Invoke();
        }

        private void Init()
        {
            // Example: a stored opacity of 0.75 becomes 75 on the slider and marks the value as
            // changed from the default of 100.
            _value = ParentFilter.GetDTO().Opacity * 100;
            IsValueChanged = Value.IsNotCloseTo(DefaultValue, 1e-05);
        }

        public void SetValueUI(double value)
        {
            _valueUI = value;
            ValueUIChanged?.Invoke();
        }
        
        public void SetValueModel(double value)
        {
            _valueModel = value;
            ValueModelChanged?.Invoke();
        }
    }
}
