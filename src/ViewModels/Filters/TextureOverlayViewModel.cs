/*
 * Builds the texture overlay controls from its model: a texture loader, Amount and Zoom sliders, a
 * keep-aspect-ratio checkbox, and horizontal and vertical flip toggles. The checkbox and both
 * toggles share one history handler that writes an Enabled or Disabled step to the model. Because
 * the handler takes the effect name from the control's own model, one method serves all three.
 */
using System;
using Common.Filters.Interfaces;
using Common.Localizer.Helpers;
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.ViewModels.Filters
{
    public class TextureOverlayViewModel : BaseFilterViewModel
    {
        #region Data member

        private readonly TextureOverlay _model;

        #endregion Data member

        public TextureOverlayViewModel(TextureOverlay model)
        {
            _model = model;
            Init();
            // This base class flag is set after Init, once every control exists.
            _isBlendModeForcedVisible = true;
        }

        #region Public Properties

        public TextureLoaderViewModel Texture { get; set; }

        public SliderViewModel Amount { get; set; }

        public SliderViewModel Zoom { get; set; }

        public CheckboxViewModel KeepAspectRatio { get; set; }

        public ToggleButtonViewModel FlipH { get; set; }

        public ToggleButtonViewModel FlipV { get; set; }

        #endregion Public Properties

        #region Eventhandler

        private void EffectEnableHistoryEvent(IValueEffectModel<double> effectModel)
        {
            try
            {
                if (effectModel == null)
                {
                    return;
                }

                string effect = _model.Name + ": " + effectModel.Name.Translate();
                // The comparison is exact: only a value of 1 gives Enabled, so 0.999 and 0 both
                // record Disabled.
                string value = effectModel.Value == 1 ? "Enabled".Translate() : "Disabled".Translate();

                _model.AddHistoryStep(effect, value);
            }
            catch (OperationCanceledException)
            {
            }
        }

        #endregion Eventhandler

        #region BaseFilter

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        #endregion BaseFilter

        #region Private Methods

        private void Init()
        {
            Amount = new SliderViewModel(_model.Amount);
            Zoom = new SliderViewModel(_model.Zoom);

            KeepAspectRatio = new CheckboxViewModel(_model.KeepAspectRatio);

            // The += adds this handler alongside any handlers the checkbox already has.
            KeepAspectRatio.WriteToHistory += EffectEnableHistoryEvent;
            
            // The texture loader, Amount and Zoom are not hooked to this history handler.
            Texture = new TextureLoaderViewModel(_model.Texture);

            FlipH = new ToggleButtonViewModel(_model.FlipH);
            FlipH.WriteToHistory += EffectEnableHistoryEvent;

            FlipV = new ToggleButtonViewModel(_model.FlipV);
            FlipV.WriteToHistory += EffectEnableHistoryEvent;
        }

        #endregion Private Methods
    }
}
