/*
 * Shows the two-colour toning filter. It offers an amount slider, a top and a bottom colour each
 * held as hue, saturation and lightness, an on/off checkbox per colour, a list of ready-made
 * colour pairs and the same orientation toggle as the gradient filter. Colours change in three
 * ways: a preset choice, the system colour dialog for either colour, or the boxes themselves. The
 * first two also write a named undo-history step through the model, and checkbox changes reach the
 * history through their WriteToHistory events.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.Filters.Models;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;
using Prism.Commands;
using MSColor = System.Windows.Media.Color;

namespace Luminar.Filters.ViewModels.Filters
{
    public class BiColorToningViewModel : BaseFilterViewModel
    {
        private BiColorToning _model;
        private SetOrientationModeSwitcherModel _setOrientationModeSwitcher;
        private DelegateCommand _startSetOrientationCommand = null;
        private bool? _isStartSetOrientationChecked;
        private DelegateCommand _selectTopColorCommand = null;
        private DelegateCommand _selectBottomColorCommand = null;
        /// <summary>
        /// The chosen preset; it starts as Presets[0] without going through the setter.
        /// </summary>
        private BiColorToningPreset _preset;
        /// <summary>
        /// True at start and after choosing a preset whose DoShowColorBox is false; any other
        /// preset sets it to false.
        /// </summary>
        private bool _isCustomSelected;

        /// <summary>
        /// Built on first read and cached, so the view always binds the same command.
        /// </summary>
        public DelegateCommand SelectTopColorCommand
        {
            get
            {
                if (_selectTopColorCommand == null)
                {
                    _selectTopColorCommand = new DelegateCommand(SelectTopColorCommandExecute);
                }
                return _selectTopColorCommand;
            }
            private set
            {
                _selectTopColorCommand = value;
                RaisePropertyChanged(nameof(SelectTopColorCommand));
            }
        }

        /// <summary>
        /// Same lazy pattern as SelectTopColorCommand, for the bottom colour.
        /// </summary>
        public DelegateCommand SelectBottomColorCommand
        {
            get
            {
                if (_selectBottomColorCommand == null)
                {
                    _selectBottomColorCommand = new DelegateCommand(SelectBottomColorCommandExecute);
                }
                return _selectBottomColorCommand;
            }
            private set
            {
                _selectBottomColorCommand = value;
                RaisePropertyChanged(nameof(SelectBottomColorCommand));
            }
        }
        public BiColorToningPreset Preset
        {
            get { return _preset; }
            // The setter raises the change first, then SetColors applies the preset and logs a
            // history step. The value is never compared with the old one, so even reassigning the
            // current preset adds a step.
            set
            {
                _preset = value;
                RaisePropertyChanged(nameof(Preset));
                SetColors(value);
            }
        }
        public bool IsCustomSelected
        {
            get { return _isCustomSelected; }
            set
            {
                _isCustomSelected = value;
                RaisePropertyChanged(nameof(IsCustomSelected));
            }
        }
        public SliderViewModel Amount { get; set; }
        public BiColorToningColorViewModel ColorTop { get; set; }
        public BiColorToningColorViewModel ColorBottom { get; set; }
        public BiColorToningCheckboxViewModel TopColorEnabled { get; set; }
        public BiColorToningCheckboxViewModel BottomColorEnabled { get; set; }
        public List<BiColorToningPreset> Presets { get; set; }

        public BiColorToningViewModel(BiColorToning model)
        {
            _model = model;
            Init();
        }

        public override FilterModel GetModel()
        {
            return _model;
        }

        public bool? IsStartSetOrientationChecked
        {
            get => _isStartSetOrientationChecked;
            set
            {
                _isStartSetOrientationChecked = value;
                RaisePropertyChanged(nameof(IsStartSetOrientationChecked));
            }
        }

        public DelegateCommand SetOrientationCommand => _startSetOrientationCommand ?? (_startSetOrientationCommand = new DelegateCommand(StartSetOrientationExecute));

        public override void OnCurrentActiveLayoutChanged(ILayout layout)
        {
            base.OnCurrentActiveLayoutChanged(layout);

            IFilterDTO filterDto = GetModel().GetDTO();
            // Same rule as the gradient filter: checked only while this filter's DTO is the active
            // layout and the orientation mode is on.
            IsStartSetOrientationChecked = (layout == filterDto) && (_setOrientationModeSwitcher.IsSetOrientationMode);
        }

        private void Init()
        {
            Amount = new SliderViewModel(_model.Amount);

            // Each colour is tied to three separate model effects, so the model holds it as HSL,
            // not RGB.
            ColorTop = new BiColorToningColorViewModel(_model.HueTop, _model.SaturationTop, _model.LightnessTop);
            ColorBottom = new BiColorToningColorViewModel(_model.HueBottom, _model.SaturationBottom, _model.LightnessBottom);

            TopColorEnabled = new BiColorToningCheckboxViewModel(_model.TopColorEnabled);
            // Both checkboxes share one handler, which tells them apart by the effect model passed
            // with the event.
            TopColorEnabled.WriteToHistory += ColorsEnableHistoryEvent;
            BottomColorEnabled = new BiColorToningCheckboxViewModel(_model.BottomColorEnabled);
            BottomColorEnabled.WriteToHistory += ColorsEnableHistoryEvent;

            Presets = InitPresets();
            // Assigned to the field, not the property, so building the panel neither overwrites
            // the model's colours nor adds a history step. IsCustomSelected is set to match the
            // first, Custom, entry.
            _preset = Presets[0];
            IsCustomSelected = true;

            _setOrientationModeSwitcher = new SetOrientationModeSwitcherModel(_model.GetCurrentLayer(), _model.GetDTO());
            IsStartSetOrientationChecked = _setOrientationModeSwitcher.IsSetOrientationMode;
            _setOrientationModeSwitcher.SetOrientationModeSwitchedOff += OnSetOrientationModeSwitchedOff;
        }

        /// <summary>
        /// Builds the preset pairs in group order, top colour first, then bottom. Only the first
        /// entry of each group gets a translated display name; the rest get an empty one. All
        /// entries share the group name that the history step shows, so any of the three Brown
        /// entries logs Brown. Custom is the only entry built with false as its last argument.
        /// </summary>
        private List<BiColorToningPreset> InitPresets()
        {
            return new List<BiColorToningPreset>()
            {
                new BiColorToningPreset(MSColor.FromRgb(255, 255, 255), MSColor.FromRgb(0, 0, 0), "Custom", Common.Localizer.Helpers.TranslatorExtension.Translate("Custom"), false),
                new BiColorToningPreset(MSColor.FromRgb(59, 0, 0), MSColor.FromRgb(241, 215, 70), "Brown", Common.Localizer.Helpers.TranslatorExtension.Translate("Brown"), true),
                new BiColorToningPreset(MSColor.FromRgb(84, 25, 0), MSColor.FromRgb(238, 202, 91), "Brown", "", true),
                new BiColorToningPreset(MSColor.FromRgb(191, 69, 0), MSColor.FromRgb(255, 242, 13), "Brown", "", true),
                new BiColorToningPreset(MSColor.FromRgb(0, 91, 163), MSColor.FromRgb(242, 196, 13), "Cool/Warm", Common.Localizer.Helpers.TranslatorExtension.Translate("Cool/Warm"), true),
                new BiColorToningPreset(MSColor.FromRgb(0, 75, 160), MSColor.FromRgb(242, 150, 13), "Cool/Warm", "", true),
                new BiColorToningPreset(MSColor.FromRgb(0, 32, 70), MSColor.FromRgb(219, 127, 13), "Cool/Warm", "", true),
                new BiColorToningPreset(MSColor.FromRgb(9, 61, 0), MSColor.FromRgb(255, 211, 10), "Green/Brown", Common.Localizer.Helpers.TranslatorExtension.Translate("Green/Brown"), true),
                new BiColorToningPreset(MSColor.FromRgb(33, 50, 0), MSColor.FromRgb(242, 219, 80), "Green/Brown", "", true),
                new BiColorToningPreset(MSColor.FromRgb(106, 113, 0), MSColor.FromRgb(255, 219, 33), "Green/Brown", "", true),
                new BiColorToningPreset(MSColor.FromRgb(2, 50, 0), MSColor.FromRgb(185, 211, 91), "Moss", Common.Localizer.Helpers.TranslatorExtension.Translate("Moss"), true),
                new BiColorToningPreset(MSColor.FromRgb(145, 136, 0), MSColor.FromRgb(240, 200, 53), "Moss", "", true),
                new BiColorToningPreset(MSColor.FromRgb(9, 60, 65), MSColor.FromRgb(202, 217, 141), "Moss", "", true),
                new BiColorToningPreset(MSColor.FromRgb(90, 3, 83), MSColor.FromRgb(188, 120, 105), "Violet/Pink", Common.Localizer.Helpers.TranslatorExtension.Translate("Violet/Pink"), true),
                new BiColorToningPreset(MSColor.FromRgb(104, 2, 42), MSColor.FromRgb(187, 120, 105), "Violet/Pink", "", true),
                new BiColorToningPreset(MSColor.FromRgb(204, 51, 76), MSColor.FromRgb(202, 105, 38), "Violet/Pink", "", true),
            };
        }

        private void SelectTopColorCommandExecute()
        {
            // An OperationCanceledException from any step ends the command quietly, skipping the
            // steps after it.
            try
            {
                // The dialog opens on the current top colour, rebuilt from its HSL boxes. A null
                // result means the dialog was dismissed; then nothing changes and no history step
                // is written.
                MSColor? color = GetColor(ColorTop.GetColor());
                if (!color.HasValue) return;
                // The colour is applied first, and a single history step afterwards covers all
                // three component changes.
                ColorTop.SetColor(color.Value);
                string stepTittle = $"{_model.Name}: {Common.Localizer.Helpers.TranslatorExtension.Translate("Top Color")}";
                _model.AddHistoryStep(stepTittle, Common.Localizer.Helpers.TranslatorExtension.Translate("Changed"));
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void SelectBottomColorCommandExecute()
        {
            try
            {
                // Mirrors the top colour command, using the bottom colour and a Bottom Color
                // history title.
                MSColor? color = GetColor(ColorBottom.GetColor());
                if (!color.HasValue) return;
                ColorBottom.SetColor(color.Value);
                string stepTittle = $"{_model.Name}: {Common.Localizer.Helpers.TranslatorExtension.Translate("Bottom Color")}";
                _model.AddHistoryStep(stepTittle, Common.Localizer.Helpers.TranslatorExtension.Translate("Changed"));
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void SetColors(BiColorToningPreset preset)
        {
            try
            {
                // Presets with DoShowColorBox set copy both colours into the boxes and clear
                // IsCustomSelected. Any other preset only sets IsCustomSelected and leaves the
                // current colours as they are.
                if (preset.DoShowColorBox)
                {
                    IsCustomSelected = false;
                    ColorTop.SetColor(preset.ColorTop);
                    ColorBottom.SetColor(preset.ColorBottom);
                }
                else
                {
                    IsCustomSelected = true;
                }
                string stepTittle = $"{_model.Name}: {Common.Localizer.Helpers.TranslatorExtension.Translate("Preset")}";
                // The step is logged in both branches, with the preset's translated group name as
                // its detail.
                _model.AddHistoryStep(stepTittle, Common.Localizer.Helpers.TranslatorExtension.Translate(preset.GroupName));
            }
            catch (OperationCanceledException)
            {
            }
        }

        private MSColor? GetColor(MSColor dialogInitColor)
        {
            // Uses the Windows Forms colour dialog, so the WPF colour is turned into a
            // System.Drawing colour on the way in and back on the way out.
            using ColorDialog dialog = new ColorDialog();
            dialog.AllowFullOpen = true;
            dialog.AnyColor = true;
            // AllowFullOpen and FullOpen open the dialog with its custom-colour section already
            // expanded; AnyColor lets it show every available colour.
            dialog.FullOpen = true;
            dialog.Color = Color.FromArgb(dialogInitColor.A, dialogInitColor.R, dialogInitColor.G, dialogInitColor.B);

            // Any result other than OK, such as Cancel, returns null.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return null;
            }

            return DrawingColorToMediaColor(dialog.Color);
        }

        private MSColor DrawingColorToMediaColor(Color color)
        {
            // Only red, green and blue are copied; FromRgb gives the result alpha 255.
            return MSColor.FromRgb(color.R, color.G, color.B);
        }

        private void OnSetOrientationModeSwitchedOff()
        {
            IsStartSetOrientationChecked = false;
        }

        private void StartSetOrientationExecute()
        {
            _setOrientationModeSwitcher.SetOrientation(_model.GetCurrentLayer(), _model.GetDTO());
            SetActiveModeLayoutToCurrent();
        }

        private void ColorsEnableHistoryEvent(IValueEffectModel<double> effectModel)
        {
            try
            {
                // A null effect model writes nothing.
                if (effectModel == null)
                {
                    return;
                }
                string stepTittle = $"{_model.Name}: {Common.Localizer.Helpers.TranslatorExtension.Translate(effectModel.Name)}";
                // The value is compared exactly with 1: a value of 1 logs Enabled, and any other,
                // such as 0 or 0.5, logs Disabled.
                string stepInfo = effectModel.Value == 1 ? Common.Localizer.Helpers.TranslatorExtension.Translate("Enabled") : Common.Localizer.Helpers.TranslatorExtension.Translate("Disabled");
                _model.AddHistoryStep(stepTittle, stepInfo);
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
