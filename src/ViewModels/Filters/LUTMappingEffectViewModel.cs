/*
 * Builds the UI state for a LUT mapping filter: a LutLoaderViewModel for the model's Texture, two
 * sliders for Amount and Contrast, and a checkbox for Saturation. Init subscribes to the model's
 * FilterReset event, so a reset of the filter also resets the LUT loader.
 */
using Common.Infrastructure;
using Common.Infrastructure.ApplicationEnvironment;
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Unity;

namespace Luminar.Filters.ViewModels.Filters
{
    public class LUTMappingEffectViewModel : BaseFilterViewModel
    {
        #region Fields
        readonly Models.Filters.LUTMappingEffect _model;
        #endregion

        #region ctor

        public LUTMappingEffectViewModel(Models.Filters.LUTMappingEffect model)
        {
            _model = model;
            // Resolved from the Unity container's shared instance rather than passed in, so
            // IPathsProvider must be registered there before this view model is constructed.
            var pathsProvider = IOContainer.Instance.Resolve<IPathsProvider>();
            LutLoaderViewModel = new LutLoaderViewModel(_model.Texture, pathsProvider, true);

            Init();
        }

        #endregion

        #region Properties
        public LutLoaderViewModel LutLoaderViewModel { get; }
        #endregion

        #region public

        public SliderViewModel Amount { get; set; }
        public SliderViewModel Contrast { get; set; }
        public CheckboxViewModel Saturation { get; set; }

        #endregion // public

        public override FilterModel GetModel()
        {
            return _model;
        } 
        
        #region Private

        private void Init()
        {
            // The handler forwards each reset to LutLoaderViewModel, which is already set because
            // the constructor creates it before calling Init.
            _model.FilterReset += OnFilterReset;

            Amount = new SliderViewModel(_model.Amount);
            Contrast = new SliderViewModel(_model.Contrast);
            Saturation = new CheckboxViewModel(_model.Saturation);
        }

        private void OnFilterReset()
        {
            LutLoaderViewModel.Reset();
        }
        #endregion
    }
}
