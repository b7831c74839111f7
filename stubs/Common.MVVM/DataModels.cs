/*
 * Stand-in for the host's MVVM helpers (Common.MVVM.DataModels, .PropertyValueExtensions): the
 * parameters of a drag-and-drop reorder and the changed check of an effect DTO.
 */
using System.Collections;
using System.Linq;
using Common.Core.Interfaces.Filters;

namespace Common.MVVM.DataModels
{
    public class ItemsReorderCommandParameters
    {
        public object Item { get; set; }

        public object MovedOver { get; set; }
    }
}

namespace Common.MVVM.PropertyValueExtensions
{
    public static class EffectValueExtensions
    {
        /// <summary>True when the value or the optional data differs from its default.</summary>
        public static bool IsEffectChanged(this IEffectDTO effect)
        {
            if (effect.Value != effect.Default)
            {
                return true;
            }

            if (effect.OptionalData is IEnumerable data && !(data is string) && effect.OptionalDataDefault is IEnumerable defaults)
            {
                return !data.Cast<object>().SequenceEqual(defaults.Cast<object>());
            }

            return !Equals(effect.OptionalData, effect.OptionalDataDefault);
        }
    }
}
