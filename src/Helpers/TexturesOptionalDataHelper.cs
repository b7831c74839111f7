/*
 * Packs a texture's category and name into a single "category:name" optional-data string, and
 * splits such a string back apart. It combines the two parts with the data model's value, used as
 * the file path, to rebuild a ResourceInfo.
 */
using Common.Core.DataModels;
using Luminar.Filters.Interfaces;
using Luminar.Filters.Models.Effects;

namespace Luminar.Filters.Helpers
{
    public static class TexturesOptionalDataHelper
    {

        public static string GetOptionalDataInfo(ResourceInfo resourceInfo) =>
            resourceInfo.Category + ":" + resourceInfo.Name;
        public static string GetOptionalDataInfo(ITextureItem textureItem) =>
           textureItem.Category + ":" + textureItem.Name;
        public static ResourceInfo GetResourceInfo(ITextureDataModel dataModel)
        {
            string path = dataModel.Value;
            string category = GetCategory(dataModel.OptionalDataInfo);
            string name = GetName(dataModel.OptionalDataInfo);

            return new ResourceInfo(path, name, category);
        }
        /// <summary>
        /// The string is split at its first colon. For "Wood:Oak", IndexOf gives 4, so CreateName
        /// removes the first 5 characters and returns "Oak", and CreateCategory keeps "Wood". For
        /// "A:B:C", the name is "B:C" and the category is "A".
        /// </summary>
        public static string GetName(string optionalDataInfo) =>
                    IsValidData(optionalDataInfo) ? CreateName(optionalDataInfo) : null;
        private static string GetCategory(string optionalDataInfo) =>
            IsValidData(optionalDataInfo) ? CreateCategory(optionalDataInfo) : null;
        private static string CreateName(string optionalDataInfo)
        {
            int nameStartIndex = optionalDataInfo.IndexOf(':') + 1;
            return optionalDataInfo.Remove(0, nameStartIndex);
        }
        private static string CreateCategory(string optionalDataInfo)
        {
            int categoryIndex = optionalDataInfo.IndexOf(':');
            return  optionalDataInfo.Remove(categoryIndex);
        }
        /// <summary>
        /// Null input, empty input or input without a colon makes both GetName and GetCategory
        /// return null, so GetResourceInfo then builds a ResourceInfo with a null name and a null
        /// category.
        /// </summary>
        private static bool IsValidData(string optionalDataInfo) =>
           !string.IsNullOrEmpty(optionalDataInfo) && optionalDataInfo.Contains(':');

    }
}
