/*
 * Holds one filter's adjusted values as string pairs, together with its original name and an
 * identifier; the dictionary passed in is kept by reference, not copied.
 */
using System.Collections.Generic;

namespace Luminar.Filters.Models
{
    public class FilterAdjustedData
    {
        public Dictionary<string, string> Values { get; }
        public string Guid { get; }
        public string FilterOriginalName { get; }

        public FilterAdjustedData(Dictionary<string, string> values, string filterOriginalName, string guid)
        {
            Values = values;
            FilterOriginalName = filterOriginalName;
            Guid = guid;
        }
    }
}
