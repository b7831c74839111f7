/*
 * Holds a filter's named presets and keeps `CurrentPresetName` matched to the live effect values.
 * At construction the presets come from the filter's expanded data, and the effects they mention
 * are collected once into `_presetEffects`. Every change to one of those effects re-runs the
 * preset match and raises `CurrentPresetNameChanged` when the name changes. `ApplyPreset` goes the
 * other way: it sends only the differing values to the document's filter service in a single
 * update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Common.Infrastructure.Extensions;
using Common.Localizer.Helpers;

namespace Luminar.Filters.Models
{
    /// <summary>
    /// Extends `FilterModel` with preset matching; `_presetEffects` must be filled before any call
    /// that reads it, which `InitPresets` ensures during construction.
    /// </summary>
    public class FilterPresetModel : FilterModel
    {
        /// <summary>
        /// Absolute tolerance for `IsEqual`; values whose difference is below 1e-10 count as the
        /// same.
        /// </summary>
        private const double TOLERANCE = 1e-10;

        public event Action CurrentPresetNameChanged;

        /// <summary>
        /// Maps preset key to parameter values; a null value means the preset leaves that parameter
        /// out, so it is ignored both when applying and when matching.
        /// </summary>
        public Dictionary<string, Dictionary<string, double?>> Presets { get; protected set; }

        /// <summary>
        /// Translated name of the matching preset, or translated "Custom" when none matches; set
        /// only by `UpdateCurrentPresetName`.
        /// </summary>
        public string CurrentPresetName { get; private set; }

        public event EventHandler FilterResetted;

        /// <summary>
        /// Distinct effects named with a value in any preset, captured once in `InitPresets` and
        /// watched for value changes.
        /// </summary>
        private List<EffectModel> _presetEffects;

        public FilterPresetModel(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory)
            : base(filtersGroup, filter, document, effectsFactory)
        {
            // Runs after the base constructor, so the effect lookups used by `GetPresetEffects`
            // already see this filter's effects.
            InitPresets();
        }

        public override void Reset()
        {
            base.Reset();

            // Raised after the base reset has run, so handlers observe the reset values.
            FilterResetted?.Invoke(new object(), EventArgs.Empty);
        }

        /// <summary>
        /// Builds a list of only the effects whose current value differs from the preset and sends
        /// it as one `UpdateEffects` call. For example, the preset {"A": 10, "B": null} against a
        /// current A of 10 yields an empty list, because B is skipped as null.
        /// </summary>
        internal virtual void ApplyPreset(string presetId, string presetName)
        {
            try
            {
                // The default-values key must also be a key in `Presets`, or this check returns
                // before the default branch is reached.
                if (_document == null || presetId == null || !Presets.ContainsKey(presetId))
                {
                    return;
                }

                // The default preset's values are derived from each preset effect's `DefaultValue`
                // rather than read from its stored dictionary.
                Dictionary<string, double?> presetDictionary = presetId == GetDefaultValuesPresetName()
                    ? GetDefaultValuesPreset()
                    : Presets[presetId];

                List<(IEffectDTO, double)> valuesSet = new List<(IEffectDTO, double)>();
                foreach (KeyValuePair<string, double?> effectChange in presetDictionary.Where(ec => ec.Value.HasValue))
                {
                    IEffectDTO effectDTO = GetEffectDTO(effectChange.Key);
                    if (effectDTO == null)
                        continue;

                    // Skips values that already match within `TOLERANCE`, so the update carries
                    // only real changes.
                    if (effectChange.Value.HasValue && !IsEqual(effectDTO.Value, effectChange.Value.Value))
                    {
                        valuesSet.Add((effectDTO, effectChange.Value.Value));
                    }
                }
                // Cancellation from the filter service is swallowed below, leaving the effects as
                // the service left them.
                _document.FiltersService.UpdateEffects(_document, GetPresetEffectsGroupName(), presetName, valuesSet);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Overridable group name passed with the preset update; the base returns an empty string.
        /// </summary>
        protected virtual string GetPresetEffectsGroupName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Overridable key marking the preset that stands for all default values; both applying and
        /// matching compare preset keys against it.
        /// </summary>
        protected virtual string GetDefaultValuesPresetName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Keys are parameter names from `_presetEffects`; they are already de-duplicated, so `Add`
        /// never meets a repeated key.
        /// </summary>
        protected Dictionary<string, double?> GetDefaultValuesPreset()
        {
            Dictionary<string, double?> res = new Dictionary<string, double?>();
            foreach (EffectModel effect in _presetEffects)
            {
                res.Add(effect.ParamName, effect.DefaultValue);
            }

            return res;
        }

        private bool IsDefaultValuesPreset()
        {
            return _presetEffects.All(effect => IsEqual(effect.Value, effect.DefaultValue));
        }

        /// <summary>
        /// Collects effects in the order they are first seen across all presets, skipping null
        /// values, repeated parameter names and names that `GetEffect` cannot resolve. It returns
        /// an empty list when `Presets` is null.
        /// </summary>
        protected virtual List<EffectModel> GetPresetEffects()
        {                    
            List<EffectModel> lst = new List<EffectModel>();
            if (Presets == null)
                return lst;

            foreach (Dictionary<string, double?> presetDictionary in Presets.Values.Where(preset => preset != null))
            {
                foreach (KeyValuePair<string, double?> effectChange in presetDictionary.Where(eff => eff.Value.HasValue))
                {
                    if (lst.Any(eff => eff.ParamName == effectChange.Key))
                        continue;

                    EffectModel effectModel = GetEffect(effectChange.Key);
                    if (effectModel != null)
                    {
                        lst.Add(effectModel);
                    }
                }
            }
            
            return lst;
        }

        protected IEffectDTO GetEffectDTO(string paramName)
        {
            return GetFullListEffects().FirstOrDefault(e => e.ParamName == paramName);
        }

        /// <summary>
        /// For example, 0.1 + 0.2 against 0.3 differs by about 5.5e-17 and counts as equal.
        /// </summary>
        protected bool IsEqual(double val1, double val2)
        {
            return Math.Abs(val1 - val2) < TOLERANCE;
        }

        private void InitPresets()
        {
            // Falls back to an empty preset map when the filter data has no presets of the
            // expected type. It must run before `GetPresetEffects`, which reads `Presets`.
            Presets = GetExpandedFilterData(nameof(Presets)) as Dictionary<string, Dictionary<string, double?>> ?? 
                new Dictionary<string, Dictionary<string, double?>>();

            _presetEffects = GetPresetEffects();
            SubscribePresetEffectsChanged();
            UpdateCurrentPresetName();
        }

        private void SubscribePresetEffectsChanged()
        {
            foreach (var effect in _presetEffects)
            {
                effect.ValueChanged += EffectOnValueChanged;
            }
        }

        private void EffectOnValueChanged()
        {
            UpdateCurrentPresetName();
        }

        /// <summary>
        /// Starts from "Custom" and takes the first preset in dictionary order that matches. The
        /// default preset matches when every preset effect equals its default. Any other preset
        /// matches when each of its non-null values equals the current effect value. A preset with
        /// no non-null values, or one naming an unknown effect, never matches.
        /// </summary>
        private void UpdateCurrentPresetName()
        {
            string currentPresetName = CurrentPresetName;

            CurrentPresetName = "Custom".Translate();

            foreach (var presetDict in Presets)
            {
                if (presetDict.Key == GetDefaultValuesPresetName() && IsDefaultValuesPreset())
                {
                    CurrentPresetName = GetDefaultValuesPresetName().Translate();
                    break;
                }

                if (presetDict.Value != null)
                {
                    List<KeyValuePair<string, double?>> valueSetList = presetDict.Value.Where(ec => ec.Value.HasValue).ToList();
                    if (valueSetList.Count > 0)
                    {
                        bool isEqual = true;
                        foreach (var v in valueSetList)
                        {
                            EffectModel effect = GetEffect(v.Key);
                            if (effect == null)
                            {
                                isEqual = false;
                                break;
                            }
                            isEqual &= IsEqual(effect.Value, v.Value.Value);
                            if (!isEqual)
                                break;
                        }
                        
                        if (isEqual)
                        {
                            CurrentPresetName = presetDict.Key.Translate();
                            break;
                        }
                    }
                }
            }

            // The previous name is compared so that the event fires only on a real change, not on
            // every effect edit.
            if (currentPresetName != CurrentPresetName)
            {
                RaiseCurrentPresetNameChanged();
            }
        }

        private void RaiseCurrentPresetNameChanged()
        {
            CurrentPresetNameChanged?.Invoke();
        }
    }
}
