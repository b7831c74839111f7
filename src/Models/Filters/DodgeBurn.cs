/*
 * Models a dodge-and-burn filter whose change state depends on a painted brush mask as well as an
 * opacity amount. The amount model is refreshed from the document whenever the base raises
 * FilterUpdated. Toggling switches between the dodge-burn view and another module. On entering the
 * dodge-burn view, it adds the filter to the document if needed before announcing the current
 * layer's filter to the group. The Obsolete attribute makes every use raise a compiler warning.
 */
using System.Linq;
using System.Windows.Forms;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Logics;

namespace Luminar.Filters.Models.Filters
{
    [System.Obsolete("Use Luminar4.Filters.Models.Filters.DodgeBurnFilterModel instead")]
    public class DodgeBurn : FilterModel
    {
        private OpacityModel _amount;

        public DodgeBurn(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory)
            : base(filtersGroup, filter, document, effectsFactory)
        {
            _amount = new OpacityModel(this, null);
            FilterUpdated += OnFilterUpdate;
        }

        public OpacityModel Amount => _amount;
        public bool IsDodgeBurnMode
        {
            get { return NavigationManager.Instance.IsCurrentModule(NavigationToViewEnum.DodgeBurnView); }
        }

        private void OnFilterUpdate()
        {
            Amount.UpdateModel(null, _document);
        }

        public void TogglePainting()
        {
            if (IsDodgeBurnMode)
            {
                NavigationManager.Instance.NavigateToModule(NavigationToViewEnum.ShineAdvancedV2View);
            }
            else
            {
                NavigationManager.Instance.NavigateToModule(NavigationToViewEnum.DodgeBurnView);
                // Pumps pending Windows messages so work queued by the navigation runs before the
                // layer-changed event is raised.
                Application.DoEvents();
                RaiseDodgeBurnLayerFilterChanged();
            }
        }

        protected internal override bool IsFilterChanged()
        {
            // A filter counts as changed when a brush mask exists, even if the amount is still at
            // its default.
            return IsMaskExist() || _amount.IsValueChanged;
        }

        public override IFilterDTO GetBrushFilter()
        {
            // Path is this filter's first DodgeBurnLayer sub-filter, then that layer's first
            // BrushDTO sub-filter; yields null when there is no sub-filter list, no DodgeBurnLayer
            // or no BrushDTO.
            return GetDTO().SubFilters?.FirstOrDefault(x => x.FilterType == FilterType.DodgeBurnLayer)?.SubFilters
                .FirstOrDefault(x => x.FilterType == FilterType.BrushDTO);
        }


        private bool IsMaskExist()
        {
            var brushFilter = GetBrushFilter();

            if (brushFilter == null)
            {
                return false;
            }

            return brushFilter.Mask != null;
        }

        private void RaiseDodgeBurnLayerFilterChanged()
        {
            var filtersGroup = GetFiltersGroupModel();
            var layer = filtersGroup.GetCurrentLayer();
            AddToDocumentIfNeed();
            filtersGroup.RaiseDodgeBurnLayerFilterChanged(layer, GetDTO());
        }
    }
}
