/*
 * Filter panel view model that shows or hides its items and sub-items depending on whether the
 * filter works on raw data. The model's FilterUpdated event, and CheckElementsVisibility, reread
 * IsFilterRaw and walk every item. HeaderChanged and the tab's EditsTabLoaded event refresh the
 * two header flags exposed as IsRawDevelop and IsRawDevelopEdit. Each pass sets visibility again
 * for every item it handles, so the result depends on the current raw flag and the item list, not
 * on earlier passes.
 */
using System.Collections.Generic;
using Common.Brush.ViewModels;
using Common.Core.Interfaces.Instruments;
using Common.Infrastructure.Interfaces;
using Common.Infrastructure.Interfaces.Managers;
using Common.Infrastructure.Interfaces.Models;
using Common.RadialGradient.ViewModels;
using Common.UI.ViewModels.BrushSettings;
using Luminar.Filters.Interfaces;
using Luminar.Filters.Models;
using Common.Infrastructure.ImageProcessing;
using DevelopFilterModel = Luminar.Filters.Models.Filters.DevelopFilterModel;

namespace Luminar.Filters.ViewModels.Filters
{
    public class DefaultEffectsFilterViewModel: FilterViewModel
    {
        private readonly DevelopFilterModel _filterModel;
        /// <summary>
        /// Cached raw flag read by the visibility helpers; it is refreshed only in OnFilterUpdated,
        /// which sets it before walking the items.
        /// </summary>
        private bool _isRaw;
        private bool _isRawForHeader;
        private bool _isRawDevelopEditForHeader;

        public override bool IsRawDevelop => _isRawForHeader;

        public override bool IsRawDevelopEdit => _isRawDevelopEditForHeader;

        public DefaultEffectsFilterViewModel(FilterModel filterModel,
            PaintBrushSettingsViewModel settingsViewModel,
            RadialSettingsViewModel radialSettingsViewModel,
            INavigationManager navigationManager,
            IInstrumentCollapser collapser,
            BaseBrushSettingsViewModel linearSettingsViewModel,
            BaseBrushSettingsViewModel horizonSettingsViewModel,
            IToolsFiltersTabStateNotifier tabStateNotifier,
            IImageComposerStorage composerStorage) : base(filterModel, settingsViewModel, radialSettingsViewModel, navigationManager, collapser, linearSettingsViewModel, horizonSettingsViewModel, composerStorage)
        {
            // The cast throws if a different model type is passed; the raw queries used below
            // exist only on the develop model.
            _filterModel = (DevelopFilterModel)filterModel;
            _filterModel.FilterUpdated += OnFilterUpdated;
            _filterModel.HeaderChanged += OnHeaderChanged;
            tabStateNotifier.EditsTabLoaded += UpdateEditHeader;
            // Computes the edit header once now, because EditsTabLoaded only covers later tab
            // loads.
            UpdateEditHeader();
        }

        private void OnHeaderChanged(bool isRawDev)
        {
            _isRawForHeader = isRawDev;
            RaisePropertyChanged(nameof(IsRawDevelop));
        }

        private void UpdateEditHeader()
        {
            _isRawDevelopEditForHeader = _filterModel.IsEditDevelopRaw();
            RaisePropertyChanged(nameof(IsRawDevelopEdit));
        }

        public override void CheckElementsVisibility()
        {
            OnFilterUpdated();
        }

        private void OnFilterUpdated()
        {
            _isRaw = _filterModel.IsFilterRaw;
            SetFilterItemsVisibility();
        }

        private void SetFilterItemsVisibility()
        {
            foreach (var item in Items)
            {
                SetFilterItemVisibility(item);

                // Sub-items are processed right after their parent, and both use the same cached
                // _isRaw value.
                var subItems = item.GetSubItems();
                SetSubItemsVisibility(subItems);
            }
        }

        protected override void StartExpand()
        {
            _filterModel.StartExpand();
            RaisePropertyChanged(nameof(IsMaskingVisible));
        }

        private void SetFilterItemVisibility(IFilterItem filterItem)
        {
            filterItem.CheckVisibilityElements();

            // The Camera Profile expander is shown only for raw input. The IsFirst marker moves
            // between it and the item at index 1, so exactly one of the two is flagged first; the
            // item at index 1 must be an expander for the cast to succeed.
            if (filterItem is ExpandableFilterItemViewModel expander && expander.Title == "Camera Profile")
            {
                if (!_isRaw)
                {
                    filterItem.SetIsVisible(false);
                    expander.IsFirst = false;
                    ((ExpandableFilterItemViewModel)Items[1]).IsFirst = true;
                }
                else
                {
                    filterItem.SetIsVisible(true);
                    expander.IsFirst = true;
                    ((ExpandableFilterItemViewModel)Items[1]).IsFirst = false;
                }
            }
        }

        private void SetSubItemsVisibility(List<IFilterItem> subItems)
        {
            if (_isRaw)
            {
                SetSubItemsVisibilityForRaw(subItems);
                return;
            }

            SetSubItemsVisibilityForNonRaw(subItems);
        }

        /// <summary>
        /// Hides raw-only sub-items and the single margin directly after each one, so no gap is
        /// left where the raw item was. Example: [raw slider, margin, slider] gives hidden, hidden,
        /// visible, while [slider, margin] leaves both visible.
        /// </summary>
        private void SetSubItemsVisibilityForNonRaw(List<IFilterItem> subItems)
        {
            var marginEnabled = false;

            foreach (var subItem in subItems)
            {
                subItem.CheckVisibilityElements();

                if (subItem.IsRaw)
                {
                    subItem.SetIsVisible(false);
                    marginEnabled = true;
                    continue;
                }

                if (marginEnabled && subItem is MarginItemViewModel)
                {
                    subItem.SetIsVisible(false);
                }
                else
                {
                    subItem.SetIsVisible(true);
                }

                // Reset after every non-raw item, so only a margin that directly follows a raw
                // item is hidden.
                marginEnabled = false;
            }
        }

        /// <summary>
        /// Shows raw items and margins. A plain effect is hidden when a raw slider with the same
        /// caption exists, so the raw variant takes its place. Sub-items of other types get
        /// CheckVisibilityElements but keep their visibility.
        /// </summary>
        private void SetSubItemsVisibilityForRaw(List<IFilterItem> subItems)
        {
            foreach (var subItem in subItems)
            {
                subItem.CheckVisibilityElements();

                if (subItem.IsRaw)
                {
                    subItem.SetIsVisible(true);
                    continue;
                }

                if (subItem is MarginItemViewModel)
                {
                    subItem.SetIsVisible(true);
                    continue;
                }

                if (subItem is BaseEffects.BaseEffectViewModel effect)
                {
                    var needHideEffect = false;
                    // Scans the whole list, including entries after the current one, so the raw
                    // slider may come before or after the effect it replaces.
                    foreach (var check in subItems)
                    {
                        if (check is BaseEffects.SliderViewModel checkSlider && checkSlider.Caption == effect.Caption && checkSlider.IsRaw)
                        {
                            needHideEffect = true;
                        }
                    }

                    subItem.SetIsVisible(!needHideEffect);
                }
            }
        }
    }
}
