/*
 * Exposes effects taken from two effect groups of one filter and uses the two-argument GetEffect
 * to select each one by effect name and group name.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Effects;


namespace Luminar.Filters.Models.Filters
{
    public class StructureLayer : FilterModel
    {
        /// <summary>
        /// Amount and Softness exist in both groups, so only the second argument tells MicroAmount
        /// apart from Amount.
        /// </summary>
        public EffectModel MicroAmount => GetEffect("Amount", "MIPLMicroStructureEffect");
        public EffectModel MicroSoftness => GetEffect("Softness", "MIPLMicroStructureEffect");

        public EffectModel Amount => GetEffect("Amount", "MIPLStructureHDREffect");
        public EffectModel Softness => GetEffect("Softness", "MIPLStructureHDREffect");
        public EffectModel Boost => GetEffect("Boost", "MIPLStructureHDREffect");

        public StructureLayer(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }
    }
}
