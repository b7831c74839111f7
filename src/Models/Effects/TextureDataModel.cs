/*
 * Texture effect model whose value is a file path. UpdateTexture stores the resource's
 * "category:name" string as optional data, raises a user-change notice, and then writes the path
 * as the new value.
 */
using Common.Core.DataModels;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Helpers;

namespace Luminar.Filters.Models.Effects
{

    public class TextureDataModel : OptionalDataModel<string>, ITextureDataModel
    {
        public TextureDataModel(IFilterModel filter, IEffectDTO effect) : base(filter, effect)
        {
        }

        public void UpdateTexture(ResourceInfo resourceInfo,
            bool saveToHistory = true)
        {
           string newValue = resourceInfo?.FilePath;
           // A null resource, or one with a null or empty path, leaves the model unchanged and
           // raises nothing.
           if(resourceInfo == null || string.IsNullOrEmpty(newValue))
               return;

            // The optional data is set before the user-change notice and the value update run.
            string totalOptionalDataInfo = TexturesOptionalDataHelper.GetOptionalDataInfo(resourceInfo);
            SetOptionalDataInfo(totalOptionalDataInfo);
            RaiseUserChangedValue();
            UpdateValue(newValue, saveToHistory, true);
        }  
    }
}
