/*
 * Models a curves filter whose four curves, combined RGB plus red, green and blue, are exposed as
 * optional data holding float lists, not as sliders. It subscribes to the render manager's
 * histogram updates and re-raises each one as HistogramImagesChanged. It also hands out the render
 * manager's histogram generator on request.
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
    public class Curves : FilterModel
    {
        #region Locals

        private readonly IRenderManager _renderManager;

        #endregion

        #region Properties

        public IHistogramGenerator HistogramGenerator => _renderManager?.GetHistogramGenerator();

        #endregion

        internal event Action<IHistogramGenerator> HistogramImagesChanged;

        #region Container

        public Curves(FiltersGroupModel preset, IFilterDTO filter, IImageDocument document, IRenderManager renderManager, IEffectsFactory effectsFactory) :
            base(preset, filter, document, effectsFactory)
        {
            // The subscription is made once per instance, and nothing in this class removes it.
            // The render manager therefore holds a reference to this model for as long as the
            // render manager lives.
            _renderManager = renderManager.OrThrowIfNull(nameof(renderManager));
            _renderManager.HistogramChanged += ImageStorageOnHistogramImagesChanged;
        }

        #endregion

        #region Methods

        private void ImageStorageOnHistogramImagesChanged(IHistogramGenerator histogramGenerator)
        {
            HistogramImagesChanged?.Invoke(histogramGenerator);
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
