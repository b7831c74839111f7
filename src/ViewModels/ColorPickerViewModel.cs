/*
 * Runs white-balance presets for one layer. It reads named presets of parameter values from the
 * filter model, shows their translated names, applies a chosen preset, and sets Temperature and
 * Tint from a picked pixel. The constructor must fetch and subscribe the two effects before it
 * loads presets, builds the map from translated names to raw names and works out the current name.
 * Any change to either effect checks which preset matches the live values, falling back to a
 * translated "Custom". Writes go to the filter model first, and the stored value is then copied
 * back into the effect model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Common.Core.Interfaces.Filters;
using Common.Core.Models.Filters;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.ImageProcessing.Layers;
using Common.Localizer.Helpers;
using Luminar.Filters.DataModels.Args;
using Luminar.Filters.Models;
using Luminar.Filters.ViewModels.Base;
using Prism.Commands;

namespace Luminar.Filters.ViewModels
{
    public class ColorPickerViewModel : BaseFilterItem
    {
        private const string SeparatorName = "separator";
        private const string TemperatureParam = "Temperature";
        private const string TintParam = "Tint";

        private readonly FilterModel _filterModel;
        private readonly List<EffectModel> _presetEffects;
        private readonly LayerInfo _layerInfo;
        private readonly string _effectName;

        /// <summary>
        /// True only while CurrentPresetIndex change notification is raised, so
        /// ApplyPresetCommandCanExecute refuses a selection that a bound view makes in response,
        /// and no preset is applied again.
        /// </summary>
        private bool _isAutoChange;
        private bool? _isShowPickerChecked;
        /// <summary>
        /// Maps translated display name to raw preset name; PresetNames and
        /// ApplyPresetCommandExecute both read from it.
        /// </summary>
        private Dictionary<string, string> _presets;
        private DelegateCommand<string> _applyPresetCommand;
        /// <summary>
        /// Raw preset name to parameter name to value, where a null value means the preset leaves
        /// that parameter alone.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, double?>> _layerPresets;

        /// <summary>
        /// Compared with raw, untranslated preset keys; this preset matches on the effects' default
        /// values, not on its stored values.
        /// </summary>
        private static string DefaultValuesPresetName => "As Shot";

        private static string PresetEffectsGroupName => "White Balance".Translate();

        internal event Action<UpdatePresetArgs> PresetApplied;

        public ColorPickerViewModel(FilterModel filterModel, LayerInfo layerInfo, string effectName)
        {
            _filterModel = filterModel;
            _effectName = effectName;
            // ToList fixes these two effect instances, so the subscriptions and later lookups all
            // use the same objects.
            _presetEffects = GetEffects().ToList();
            _layerInfo = layerInfo;

            SubscribePresetEffectsChanged();

            _layerPresets = GetPresets(layerInfo);

            InitPresets();

            UpdateLayerInfo();

            UpdateCurrentPresetName();
        }

        public ICommand ApplyPresetCommand
        {
            get
            {
                // The command is created on first read and reused after that.
                return _applyPresetCommand ?? (_applyPresetCommand =
                           new DelegateCommand<string>(ApplyPresetCommandExecute, ApplyPresetCommandCanExecute));
            }
        }

        public ObservableCollection<string> PresetNames
        {
            get
            {
                // Every read builds a new collection from the map keys, or an empty one before
                // InitPresets has run.
                IEnumerable<string> keys = _presets?.Keys;
                return new ObservableCollection<string>(keys ?? Enumerable.Empty<string>());
            }
        }

        public string CurrentPresetName { get; private set; }

        /// <summary>
        /// Searches the translated names, so "Custom" gives -1 unless some preset is named that
        /// way; with presets "As Shot" and "Daylight" and a current name of "Daylight", the index
        /// is 1. Every read builds a new PresetNames collection.
        /// </summary>
        public int CurrentPresetIndex => PresetNames?.IndexOf(CurrentPresetName) ?? -1;

        public bool? IsShowPickerChecked
        {
            get => _isShowPickerChecked;
            set => SetProperty(ref _isShowPickerChecked, value);
        }

        #region IInitProcess implementation

        /// <summary>
        /// Visible only for the layer this instance was built for, compared with ==.
        /// </summary>
        public override bool GetIsVisible(LayerInfo layerInfo)
        {
            return layerInfo == _layerInfo;
        }

        #endregion

        #region Private methods

        private Dictionary<string, Dictionary<string, double?>> GetPresets(LayerInfo layerInfo)
        {
            // Data that is missing or of another type gives an empty map, so later loops always
            // have a collection to walk.
            return _filterModel.GetExpandedFilterData("Presets", layerInfo) as Dictionary<string, Dictionary<string, double?>>
                ?? new Dictionary<string, Dictionary<string, double?>>();
        }

        private IEnumerable<EffectModel> GetEffects()
        {
            // Yields Temperature, then Tint, for this effect name.
            yield return _filterModel.GetEffect(TemperatureParam, _effectName);

            yield return _filterModel.GetEffect(TintParam, _effectName);
        }

        private void InitPresets()
        {
            _presets = new Dictionary<string, string>();

            foreach (KeyValuePair<string, Dictionary<string, double?>> preset in _layerPresets)
            {
                string presetName = GetTranslatedPresetName(preset.Key);
                // Dictionary.Add throws if two raw names translate to the same text.
                _presets.Add(presetName, preset.Key);
            }
        }

        private void ApplyPresetCommandExecute(string presetUiName)
        {
            // presetUiName must be one of PresetNames, otherwise the indexer throws
            // KeyNotFoundException.
            string presetName = _presets[presetUiName];

            if (presetUiName == CurrentPresetName)
            {
                return;
            }

            ApplyPreset(presetName, presetUiName);
        }

        private bool ApplyPresetCommandCanExecute(string presetUiName)
        {
            // A null name comes from an empty selection.
            return presetUiName != null && !_isAutoChange;
        }

        public void UpdateLayerInfo()
        {
            // Unchecks the picker, then raises change notification for the list, the name and the
            // index so bindings read fresh values.
            IsShowPickerChecked = false;
            UpdateCurrentPresetName();

            RaisePropertyChanged(nameof(PresetNames));
            RaisePropertyChanged(nameof(CurrentPresetName));
            RaisePropertyChanged(nameof(CurrentPresetIndex));
        }

        /// <summary>
        /// Invoked when navigation to module changed.
        /// </summary>
        public void OnNavigationToModuleChanged(NavigationToViewEnum view)
        {
            // The picker is checked only while navigation points at the ColorPicker view.
            IsShowPickerChecked = view == NavigationToViewEnum.ColorPicker;
        }

        private Dictionary<string, double?> GetDefaultValuesPreset()
        {
            var dictionary = new Dictionary<string, double?>();

            foreach (EffectModel effect in _presetEffects)
            {
                // Builds a parameter-to-default map, so applying "As Shot" sets Temperature and
                // Tint back to their defaults.
                dictionary.Add(effect.ParamName, effect.DefaultValue);
            }

            return dictionary;
        }

        private bool IsDefaultValuesPreset()
        {
            // True only when both effects are within the IsCloseTo tolerance of their defaults.
            return _presetEffects.All(effect => effect.Value.IsCloseTo(effect.DefaultValue));
        }

        private void SubscribePresetEffectsChanged()
        {
            foreach (EffectModel effectModel in _presetEffects)
            {
                effectModel.ValueChanged += EffectOnValueChanged;
            }
        }

        private void EffectOnValueChanged()
        {
            UpdateCurrentPresetName();
        }

        private void UpdateCurrentPresetName()
        {
            string prevPresetName = CurrentPresetName;

            // Starts from "Custom" and keeps it unless a preset matches.
            CurrentPresetName = "Custom".Translate();

            // Presets are checked in dictionary order, and the first match wins.
            foreach (KeyValuePair<string, Dictionary<string, double?>> preset in _layerPresets.OrEmptyIfNull())
            {
                // When "As Shot" does not hold default values, the loop goes on and compares its
                // stored values like any other preset.
                if (preset.Key == DefaultValuesPresetName && IsDefaultValuesPreset())
                {
                    CurrentPresetName = DefaultValuesPresetName.Translate();
                    break;
                }

                if (preset.Value != null)
                {
                    var presetEffectsValues = preset.Value
                        .Where(ec => ec.Value.HasValue)
                        .ToList();

                    // A preset whose values are all null is never matched.
                    if (presetEffectsValues.Count != 0)
                    {
                        bool isSame = true;

                        foreach (KeyValuePair<string, double?> effectCharValue in presetEffectsValues)
                        {
                            // Keys are looked up in the filter model, so parameters other than
                            // Temperature and Tint are also compared; a key with no effect rules
                            // the preset out.
                            EffectModel effect = _filterModel.GetEffect(effectCharValue.Key, _effectName);

                            if (effect == null)
                            {
                                isSame = false;
                                break;
                            }

                            if (effectCharValue.Value.HasValue)
                            {
                                isSame = effect.Value.IsCloseTo(effectCharValue.Value.Value);
                            }

                            if (!isSame)
                            {
                                break;
                            }
                        }

                        if (isSame)
                        {
                            // A preset {Temperature: 10, Tint: null} matches whenever Temperature
                            // is close to 10, whatever Tint is.
                            CurrentPresetName = preset.Key.Translate();

                            break;
                        }
                    }
                }
            }

            // Change notification is raised only when the name really changes.
            if (prevPresetName != CurrentPresetName)
            {
                RaisePropertyChanged(nameof(CurrentPresetName));

                // Setting this flag around the index notification blocks the command while views
                // update their selection.
                _isAutoChange = true;
                RaisePropertyChanged(nameof(CurrentPresetIndex));
                _isAutoChange = false;
            }
        }

        private void ApplyPreset(string presetId, string presetName)
        {
            // A cancellation from any write ends the apply quietly; earlier writes stay and the
            // name is left as it was.
            try
            {
                // skip 'separator' or not existing
                if (presetId == null || _layerPresets == null || _layerPresets.ContainsKey(presetId) == false)
                {
                    return;
                }

                Dictionary<string, double?> presetAttrs = presetId == DefaultValuesPresetName
                ? GetDefaultValuesPreset()
                : _layerPresets[presetId];

                // a list of changed attributes
                var changes = new List<(IEffectDTO, double)>();

                // Go through all changed attributes and store them
                foreach (KeyValuePair<string, double?> presetAttr in presetAttrs.Where(ec => ec.Value.HasValue))
                {
                    // All differences are collected before any write, so every comparison uses the
                    // values from before this preset was applied.
                    IEffectDTO dto = _filterModel.GetEffectDTO(presetAttr.Key, _effectName);

                    if (dto != null)
                    {

                        if (presetAttr.Value.HasValue)
                        {
                            double presetValue = presetAttr.Value.Value;
                            // use a tolerance in double comparison instead of equals off the equality operator
                            bool isChanged = !dto.Value.IsCloseTo(presetValue);

                            if (isChanged)
                            {
                                changes.Add((dto, presetValue));
                            }
                        }
                    }
                }

                // Each write can fire ValueChanged and so a name check in UpdateCurrentPresetName.
                foreach ((IEffectDTO dto, double value) in changes)
                {
                    SetEffectValue(dto.ParamName, value);
                }

                // The display name chosen by the user is set last and replaces whatever the name
                // checks during the writes produced.
                CurrentPresetName = presetName;
                RaisePropertyChanged(nameof(CurrentPresetName));
                RaisePropertyChanged(nameof(CurrentPresetIndex));
            }
            catch (OperationCanceledException)
            {
            }
        }

        private static string GetTranslatedPresetName(string presetName)
        {
            // The separator entry keeps its raw name and is not translated.
            return presetName == SeparatorName ? SeparatorName :
                presetName.Translate();
        }

        private void SetEffectValue(string paramName, double newValue)
        {
            // Only Temperature and Tint are written; other preset keys are ignored here.
            EffectModel effectModel = _presetEffects.FirstOrDefault(x => x.ParamName == paramName);

            if (effectModel != null)
            {
                IEffectDTO dto = _filterModel.GetEffectDTO(paramName, _effectName);

                if (dto != null)
                {
                    _filterModel.SetEffectParameter(dto, newValue, true);

                    // Copies back dto.Value rather than newValue, so the effect model and its
                    // visual value show what the filter model stored.
                    effectModel.UpdateValue(dto.Value, true, false);
                    effectModel.SetVisualValue(dto.Value);
                }
            }
        }

        /// <summary>
        /// Set temperature and tint using image temperature and tint
        /// </summary>
        public void SetTemperatureTintFromPixel(Common.ImageProcessing.Primitives.TemperatureTint temperatureTint)
        {
            // Temperature is converted to the model scale by FiltersHelper, while Tint is passed
            // on unchanged; each write then checks the preset name again.
            float modelTemperature = FiltersHelper.ConvertTemperatureForPickerToModel(Convert.ToSingle(temperatureTint.Temperature));
            SetEffectValue(TemperatureParam, modelTemperature);
            SetEffectValue(TintParam, temperatureTint.Tint);
        }
        #endregion
    }
}
