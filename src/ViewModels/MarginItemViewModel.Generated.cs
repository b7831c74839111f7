/*
 * Filter-panel spacer whose height comes from a MarginItemsEnum value. It can be tied to one layer
 * type and shown or hidden through IsShowed.
 */
using Common.Infrastructure.ImageProcessing.Layers;
using Luminar.Filters.ViewModels.Base;

namespace Luminar.Filters.ViewModels
{
    public class MarginItemViewModel : BaseFilterItem
    {
        #region Fields

        /// <summary>
        /// Null means the spacer is not tied to any layer.
        /// </summary>
        private readonly LayerInfo? _layerInfo;

        private bool _isShowed;

        #endregion

        #region Public Properties

        public double VerticalOffset { get; }

        public bool IsShowed
        {
            get => _isShowed;
            set
            {
                SetProperty(ref _isShowed, value);
            }
        }

        #endregion

        #region Constructor

        public MarginItemViewModel(MarginItemsEnum verticalOffset, LayerInfo? layerInfo = null)
        {
            _layerInfo = layerInfo;
            // The spacer height is the enum member's numeric value, converted to int and then to
            // double.
            VerticalOffset = (int)verticalOffset;
            IsShowed = true;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A spacer with no layer info is visible for every layer; otherwise it is visible only
        /// when the given LayerInfo equals the stored one.
        /// </summary>
        public override bool GetIsVisible(LayerInfo layerInfo)
        {
            return _layerInfo.HasValue ? layerInfo == _layerInfo : true;
        }

        public override void SetIsVisible(bool isVisible)
        {
            IsShowed = isVisible;
        }

        #endregion
    }
}
