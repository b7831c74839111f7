/*
 * Connects a skin enhancement model to the UI through an Amount slider, a defects-removal checkbox
 * and a HasSkin flag. Checkbox changes are written to the model's history with a translated Yes or
 * No. The model reports skin detection through a callback, which updates HasSkin on the UI thread.
 */
using Common.Filters.Interfaces;
using Common.Localizer.Helpers;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;
using System;
using System.Windows;

namespace Luminar.Filters.ViewModels.Filters
{
    public class SkinEnhancerViewModel : BaseFilterViewModel
    {
        #region Data member

        private SkinEnhancer _model;

        private bool _hasSkin;

        public bool HasSkin
        {
            get => _hasSkin;

            set
            {
                // Equal values return early, so bindings are notified only on a real change.
                if (_hasSkin == value)
                {
                    return;
                }

                _hasSkin = value;

                RaisePropertyChanged(nameof(HasSkin));
            }
        }
        #endregion Data member

        #region Public Properties

        public CheckboxViewModel DefectsRemoval { get; set; }
        public SliderViewModel Amount { get; set; }

        public SkinEnhancerViewModel(SkinEnhancer model)
        {
            _model = model;
            Amount = new SliderViewModel(_model.Amount);
            DefectsRemoval = new CheckboxViewModel(_model.RemoveDefects);
            // Plain assignment replaces any history handler the checkbox already had.
            DefectsRemoval.WriteToHistory = CustomHistoryStepHandler;
            _model.HasSkin = OnHasSkinChecked;
        }
        #endregion Public Properties

        #region BaseFilter

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        #endregion BaseFilter

        #region Private Methods

        private void CustomHistoryStepHandler(IValueEffectModel<double> model)
        {
            try
            {
                if (model == null)
                {
                    return;
                }

                string effect = _model.Name + ": " + model.Name.Translate();
                // Values within 0.01 of 1 count as Yes, e.g. 0.995 gives Yes, while 0 or 0.98
                // gives No.
                string value = Math.Abs(model.Value - 1) < 0.01 ? "Yes".Translate() : "No".Translate();

                _model.AddHistoryStep(effect, value);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void OnHasSkinChecked(bool hasSkin)
        {
            // The update is queued rather than run inline, so HasSkin changes after this returns;
            // with no current application the value is dropped.
            Application.Current?.Dispatcher.BeginInvoke(new Action(() =>
            {
                HasSkin = hasSkin;
            }));
        }

        #endregion Private Methods
    }
}
