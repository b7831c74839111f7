/*
 * Base for factories that build filter item view models. Subclasses supply the item list, and
 * CreateItem maps each effect model to a view model by its runtime type, taking combo box data and
 * slider view models from the shared filter model.
 */
using System.Collections.Generic;
using Common.Filters.Interfaces;
using Common.Infrastructure.ImageProcessing.Layers;
using Luminar.Filters.Interfaces;
using Luminar.Filters.Models.Effects;
using Luminar.Filters.ViewModels;
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.ViewModels.Buttons;

namespace Luminar.Filters.Models
{
   public abstract class FilterItemsFactoryBase : IFilterItemsFactory
   {
       private readonly FilterModel _filterModel;
       /// <summary>
       /// Static, so every factory instance and subclass shares this one separator object.
       /// </summary>
       protected static readonly FilterSeparatorViewModel Separator = new FilterSeparatorViewModel();
       protected FilterItemsFactoryBase(FilterModel filterModel)
       {
           _filterModel = filterModel;
       }
       public abstract List<IFilterItem> GetFilterItems();
       protected IFilterItem CreateItem(IEffectModel effect, LayerInfo layerInfo)
       {
           // The type checks run in this order and the first match wins. An effect that matches
           // none of them yields null, which callers must handle.
           if (effect is ComboBoxModel comboBoxModel)
           {
               // The `as` cast gives null when the expanded data is not a List<string>, and the
               // combo box view model then receives null items.
               var dataItems = _filterModel.GetExpandedFilterData(comboBoxModel.ParamName, layerInfo) as List<string>;
               return new ComboboxViewModel(comboBoxModel, dataItems);
           }

           if (effect is CheckBoxModel checkModel)
           {
               return new CheckboxViewModel(checkModel, layerInfo);
           }
           if (effect is ToggleButtonModel buttonModel)
           {
               return new ToggleButtonViewModel(buttonModel);
           }

           if (effect is ISliderEffectModel sliderEffect)
           {
               return _filterModel.CreateSliderViewModel(sliderEffect, layerInfo);
           }
           return null;
       }


    }
}
