/*
 * Models a black-and-white conversion filter. Named properties expose saturation and luminance
 * sliders for six colour ranges, plus exposure, contrast, tone, clarity and amount sliders, all
 * looked up by key. ApplyPreset looks up the preset's values and keeps only those that differ from
 * the current effect values. It then sends them to the document's filters service in one call,
 * under a translated group name.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Core.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Common.Filters;
using Luminar.Filters.Models.Effects;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Common.Localizer.Helpers;
using Common.Files;

namespace Luminar.Filters.Models.Filters
{
    public class BWConversion : FilterPresetModel
    {
        #region Container

        public BWConversion(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion

        #region Effects

        public EffectModel SaturationRed => GetEffect("sRed");

        public EffectModel SaturationYellow => GetEffect("sYellow");

        public EffectModel SaturationGreen => GetEffect("sGreen");

        public EffectModel SaturationCyan => GetEffect("sCyan");

        public EffectModel SaturationBlue => GetEffect("sBlue");

        public EffectModel SaturationViolet => GetEffect("sViolet");

        public EffectModel LuminanceRed => GetEffect("lRed");

        public EffectModel LuminanceYellow => GetEffect("lYellow");

        public EffectModel LuminanceGreen => GetEffect("lGreen");

        public EffectModel LuminanceCyan => GetEffect("lCyan");

        public EffectModel LuminanceBlue => GetEffect("lBlue");

        public EffectModel LuminanceViolet => GetEffect("lViolet");

        public EffectModel Exposure => GetEffect("Exposure");

        public EffectModel Contrast => GetEffect("Contrast");

        public EffectModel Highlights => GetEffect("Highlights");

        public EffectModel Shadows => GetEffect("Shadows");

        public EffectModel Whites => GetEffect("Whites");

        public EffectModel Blacks => GetEffect("Blacks");

        public EffectModel Clarity => GetEffect("Clarity");

        public EffectModel Amount => GetEffect("Amount");

        #endregion

        #region Presets

        #region Private

        internal override void ApplyPreset(string presetId, string presetName)
        {
            try
            {
                // Returns without any change when there is no document, no ID, or an ID missing
                // from Presets. The default-values ID must therefore also be a key in Presets to
                // be applied.
                if (_document == null || presetId == null || !Presets.ContainsKey(presetId))
                {
                    return;
                }

                // For the default-values ID, the values come from GetDefaultValuesPreset and not
                // from the stored entry.
                var preset = presetId == GetDefaultValuesPresetName() ? GetDefaultValuesPreset() : Presets[presetId];

                var effects = new List<(IEffectDTO effect, double value)>();

                // Null entries are dropped here, and keys with no effect DTO are skipped below, so
                // a preset may name effects this filter lacks.
                foreach (var pr in preset.Where(ec => ec.Value != null))
                {
                    var effect = GetEffectDTO(pr.Key);
                    if (effect == null)
                        continue;

                    if (pr.Value.HasValue)
                    {
                        // Example: an effect at 20 with a preset value of 20 is left out; an
                        // effect at 10 is queued as (effect, 20).
                        if (!IsEqual(effect.Value, pr.Value.Value))
                        {
                            effects.Add((effect, pr.Value.Value));
                        }
                    }
                }

                // The service is called even when the list is empty.
                _document.FiltersService.UpdateEffects(_document, GetPresetEffectsGroupName(), "Activated".Translate(), effects);
            }
            catch (OperationCanceledException)
            {
                // Ignored
            }
        }

        protected override string GetPresetEffectsGroupName()
        {
            return "Preset B&W Conversion".Translate();
        }

        #endregion

        #endregion
    }
}
