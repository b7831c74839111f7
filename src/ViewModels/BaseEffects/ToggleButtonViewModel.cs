/*
 * Toggle-button effect view model that changes only how a new value is committed. Near-default
 * values snap to the default, the preview gets the raw value, and the final value is committed
 * either directly or through an external WriteToHistory handler.
 */
using Common.Filters.Interfaces;
using Luminar.Filters.Interfaces;

using System;
using MiplWrapper;
using Luminar.Filters.Models;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    public class ToggleButtonViewModel : BaseEffectViewModel
    {
        #region Properties

        public delegate void WriteToHistoryEventHandler(IValueEffectModel<double> model);
        public WriteToHistoryEventHandler WriteToHistory { get; set; }

        #endregion

        /// <summary>
        /// Null updates are ignored. If the update is within _tolerance of DefaultValue, the visual
        /// and committed values become Default, while the preview still gets the raw update. With
        /// WriteToHistory set, the model is updated with false and the handler receives the model;
        /// otherwise UpdateValue gets true.
        /// </summary>
        protected override void UpdateValueCommandExecute(double? update)
        {
            if (update == null)
                return;

            var updatevalue = update.Value;
            if (Math.Abs(_model.DefaultValue - update.Value) < _tolerance)
            {
                _model.SetVisualValue(Default);
                updatevalue = Default;
            }
            _currentOverlayPixelsType = OverlayPixelsTypeEnum.None;
            _model.PreviewUpdateValue(update.Value, _currentOverlayPixelsType);
            _altKeyPressed = false;
            if (WriteToHistory != null)
            {
                _model.UpdateValue(updatevalue, false);
                WriteToHistory(_model);
            }
            else
            {
                _model.UpdateValue(updatevalue, true);
            }

            OnModelValueChanged();
        }

        #region Construction

        public ToggleButtonViewModel(EffectModel model) : base(model)
        { }

        #endregion
    }
}
