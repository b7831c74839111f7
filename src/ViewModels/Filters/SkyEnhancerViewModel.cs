/*
 * Shows a sky enhancement model's Amount slider and keeps its enabled state in step with sky
 * detection: it starts from the model's flag, and the model's callback toggles it later.
 */
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;
using System;
using System.Windows;

namespace Luminar.Filters.ViewModels.Filters
{
    public class SkyEnhancerViewModel : BaseFilterViewModel
    {
        #region Data member

        private SkyEnhancer _model;

        #endregion Data member

        #region Public Properties
        public SliderViewModel Amount { get; set; }
        
        public SkyEnhancerViewModel(SkyEnhancer model)
        {
            _model = model;
            Amount = new SliderViewModel(_model.Amount);
            Amount.IsEnabled = _model.IsAmountEnabled;
            _model.HasSky = OnHasSkyChecked;
        }

        #endregion Public Properties

        #region Private Methods

        private void OnHasSkyChecked(bool hasSky)
        {
            // The change is queued on the UI dispatcher, so it lands after this returns; if no
            // application is running it is skipped.
            Application.Current?.Dispatcher.BeginInvoke(new Action(() =>
            {
                Amount.IsEnabled = hasSky;
            }));
        }

        #endregion Private Methods

        #region BaseFilter

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        #endregion BaseFilter
    }
}
