/*
 * Carries a preset update as a group name, a preset name and a list of effect/double pairs, all
 * set once through the constructor.
 */
using System.Collections.Generic;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.DataModels.Args
{
    internal class UpdatePresetArgs
    {
        public string PresetEffectsGroupName { get; }

        public string PresetName { get; }

        public List<(IEffectDTO, double)> FilterPreset { get; }

        public UpdatePresetArgs(string presetEffectsGroupName, string presetName,
            List<(IEffectDTO, double)> filterPreset)
        {
            PresetEffectsGroupName = presetEffectsGroupName;
            PresetName = presetName;
            FilterPreset = filterPreset;
        }
    }
}
