/*
 * Adds white-balance behaviour on top of FilterPresetModel: Temperature and Tint make up the
 * preset's effect list, and the picker is a separate navigation module. ToggleShowPicker leaves
 * the WBSelect module for Develop when it is active. Otherwise it raises the picker event with
 * this filter's DTO before navigating to WBSelect.
 */
using System.Collections.Generic;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Common.Localizer.Helpers;
using Luminar.Filters.Models.Effects;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Logics;

namespace Luminar.Filters.Models.Filters
{
	public class WhiteBalanceContainer : FilterPresetModel
    {
        public EffectModel Temperature => GetEffect("Temperature");
        public EffectModel Tint => GetEffect("Tint");

        public bool IsPickerMode { get { return NavigationManager.Instance.IsCurrentModule(NavigationToViewEnum.WBSelect); } }

        public WhiteBalanceContainer(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document,
            IEffectsFactory effectsFactory) 
            : base(filtersGroup, filter, document, effectsFactory)
        {
            
        }

        internal void ToggleShowPicker()
        {
            if (IsPickerMode)
            {
                NavigationManager.Instance.NavigateToModule(NavigationToViewEnum.Develop);
            }
            else
            {
                RaisePickerFilterChanged();
                NavigationManager.Instance.NavigateToModule(NavigationToViewEnum.WBSelect);
            }
        }

        /// <summary>
        /// If WBSelect is the current module when this filter is deleted, navigation returns to
        /// Develop after the base delete has run.
        /// </summary>
        public override void Delete()
        {
            base.Delete();

            if (IsPickerMode)
            {
                NavigationManager.Instance.NavigateToModule(NavigationToViewEnum.Develop);
            }
        }

        private void RaisePickerFilterChanged()
        {
            GetFiltersGroupModel().RaisePickerFilterChanged(GetDTO());
        }

        protected override string GetPresetEffectsGroupName()
        {
            return TranslatorExtension.Translate("White Balance");
        }

        /// <summary>
        /// Name of the preset that holds the default values; unlike the group name, it is returned
        /// untranslated.
        /// </summary>
        protected override string GetDefaultValuesPresetName()
        {
            return "As Shot";
        }

        /// <summary>
        /// The preset covers only these two effects, in this order.
        /// </summary>
        protected override List<EffectModel> GetPresetEffects()
        {
            return new List<EffectModel>() {Temperature, Tint};
        }
    }
}
