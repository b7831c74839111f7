/*
 * Builds a map from display names to the model's preset keys at construction, then serves the
 * display names, the current name and its index to bindings. When the model reports a new current
 * preset, the handler raises those properties again. It marks the index notification as automatic,
 * so the apply command refuses to run while a bound selector catches up. Running the command maps
 * the display name back to its key and applies it on the model.
 */
using Common.Localizer.Helpers;
using Luminar.Filters.Models;
using Prism.Commands;
using System.Collections.Generic;
using System.Linq;

namespace Luminar.Filters.ViewModels
{
    public abstract class BaseFilterPresetViewModel : BaseFilterViewModel
    {
        /// <summary>
        /// Keys are display names and values are model keys, so two presets that translate to the
        /// same text make Add throw.
        /// </summary>
        private Dictionary<string, string> _presets;

        private DelegateCommand<string> _applyPresetCommand;

        /// <summary>
        /// True only while the model's change handler raises the index notification.
        /// </summary>
        private bool _isAutoChange = false;

        protected FilterPresetModel _filterPresetModel;

        private string _separatorName => "separator";

        protected virtual bool IsPresetNamesTranslated()
        {
            return true;
        }

        public DelegateCommand<string> ApplyPresetCommand
        {
            get
            {
                return _applyPresetCommand ??
                    (_applyPresetCommand = new DelegateCommand<string>(ApplyPresetCommandExecute, ApplyPresetCommandCanExecute));
            }
        }

        public List<string> PresetNames => _presets?.Keys.ToList();

        public string CurrentPresetName => _filterPresetModel?.CurrentPresetName;

        /// <summary>
        /// Gives -1 when there are no presets or the current name is not among the display names.
        /// </summary>
        public int CurrentPresetIndex => PresetNames?.IndexOf(CurrentPresetName) ?? -1;

        public BaseFilterPresetViewModel(FilterPresetModel model)
        {
            _filterPresetModel = model;
            _filterPresetModel.CurrentPresetNameChanged += () =>
            {
                RaisePropertyChanged(nameof(CurrentPresetName));
                // The flag must surround only this notification, because a selector bound to the
                // index may run the command in response.
                _isAutoChange = true;
                RaisePropertyChanged(nameof(CurrentPresetIndex));
                _isAutoChange = false;
            };

            // Derived overrides of the virtual hooks run here, before any derived constructor
            // body.
            InitPresets();
        }

        private void InitPresets()
        {
            _presets = new Dictionary<string, string>();
            foreach (var presetName in _filterPresetModel.Presets)
            {
                var uiPresetName = IsPresetNamesTranslated() ? GetTranslatedPresetName(presetName.Key) : presetName.Key;
                _presets.Add(uiPresetName, presetName.Key);
            }

            RaisePropertyChanged(nameof(PresetNames));
            RaisePropertyChanged(nameof(CurrentPresetName));
        }

        protected virtual string GetTranslatedPresetName(string presetName)
        {
            return (presetName == _separatorName) ? 
                _separatorName 
                : presetName.Translate();
        }

        private void ApplyPresetCommandExecute(string presetUiName)
        {
            // Throws KeyNotFoundException for a name that is not a listed display name.
            _filterPresetModel.ApplyPreset(_presets[presetUiName], presetUiName);
        }

        private bool ApplyPresetCommandCanExecute(string presetUiName)
        {
            return (presetUiName != null) && !_isAutoChange;
        }
    }
}
