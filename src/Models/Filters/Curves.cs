/*
 * Models a curves filter whose four curves, combined RGB plus red, green and blue, are exposed as
 * optional data holding float lists, not as sliders. It subscribes to the render manager's
 * histogram updates and re-raises each one as HistogramImagesChanged. It also hands out the render
 * manager's histogram generator on request, and lets go of the render manager when disposed.
 */
using Common.Core.Images.Base;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Common.Infrastructure.Extensions;
using Luminar.Filters.Models.Effects;
using System;
using System.Collections.Generic;

namespace Luminar.Filters.Models.Filters
{
    public class Curves : FilterModel, IDisposable
    {
        #region Locals

        private readonly IRenderManager _renderManager;

        #endregion

        #region Properties

        public IHistogramGenerator HistogramGenerator => _renderManager?.GetHistogramGenerator();

        #endregion

        internal event Action<IHistogramGenerator> HistogramImagesChanged;

        #region Container

        public Curves(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
            // The subscription is made once per instance and removed by Dispose, when the panel
            // showing this model is let go; until then the render manager holds this model.
            _renderManager = renderManager.OrThrowIfNull(nameof(renderManager));
            _renderManager.HistogramChanged += RenderManagerOnHistogramChanged;
        }

        #endregion

        #region Methods

        private void RenderManagerOnHistogramChanged(IHistogramGenerator histogramGenerator)
        {
            HistogramImagesChanged?.Invoke(histogramGenerator);
        }

        public void Dispose()
        {
            _renderManager.HistogramChanged -= RenderManagerOnHistogramChanged;
        }

        #endregion

        #region Effects

        public OptionalDataModel<List<float>> RGB => GetOptionalData<List<float>>("RGB");

        public OptionalDataModel<List<float>> Red => GetOptionalData<List<float>>("R");

        public OptionalDataModel<List<float>> Green => GetOptionalData<List<float>>("G");

        public OptionalDataModel<List<float>> Blue => GetOptionalData<List<float>>("B");
        #endregion
    }
}
