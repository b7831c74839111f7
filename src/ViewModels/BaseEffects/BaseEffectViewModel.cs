/*
 * Connects one slider-style effect model to a bindable control. The constructor copies the model's
 * value and enabled state into local fields, then subscribes to the model's ValueChanged and
 * IsEnabledChanged events. From then on, values flow both ways without feeding back: the Value
 * setter sends a preview to the model, while the model's events write the fields directly. Derived
 * controls override the two virtual methods to change how a commit is made or to raise their own
 * properties after a model change.
 */
using Common.Filters.Interfaces;
using Common.Localizer.Helpers;
using Common.MVVM;
using MiplWrapper;
using Prism.Commands;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    /// <summary>
    /// One effect control. Setting Value (the control moving) previews it through the effect
    /// model; UpdateValueCommand commits it. A value coming back from the model (a commit, the
    /// host's SetVisualValue, a reset) is shown through OnModelValueChanged without a new preview.
    /// </summary>
    public abstract class BaseEffectViewModel : ObservableItem
    {
        #region [  Fields  ]

        protected readonly ISliderEffectModel _model;
        protected double _tolerance = 1e-5;
        /// <summary>
        /// Sent with every preview from the Value setter; derived classes may pick another overlay
        /// type.
        /// </summary>
        protected OverlayPixelsTypeEnum _currentOverlayPixelsType = OverlayPixelsTypeEnum.ViewRect;
        protected bool _altKeyPressed;

        private double _value;
        private bool _isEnabled;
        private DelegateCommand<double?> _updateValueCommand;

        #endregion

        #region [  Properties  ]

        public string Caption => _model.Name.Translate();

        public double Value
        {
            get => _value;
            set
            {
                // SetProperty returns false when the value is unchanged, so setting 0.5 twice
                // sends only one preview.
                if (SetProperty(ref _value, value))
                {
                    _model.PreviewUpdateValue(value, _currentOverlayPixelsType);
                }
            }
        }

        public double Minimum => _model.MinValue;

        public double Maximum => _model.MaxValue;

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        public virtual bool IsSelectionRangeEnabled => true;

        /// <summary>
        /// Created on first access and reused after that.
        /// </summary>
        public DelegateCommand<double?> UpdateValueCommand => _updateValueCommand ?? (_updateValueCommand = new DelegateCommand<double?>(UpdateValueCommandExecute));

        protected double Default => _model.DefaultValue;

        #endregion

        #region [  c-tor  ]

        protected BaseEffectViewModel(ISliderEffectModel model)
        {
            _model = model;
            // The fields are filled before subscribing, so the control starts at the model's value
            // without sending a preview.
            _value = _model.Value;
            _isEnabled = _model.IsEnabled;
            _model.ValueChanged += OnModelValueChanged;
            _model.IsEnabledChanged += OnModelIsEnabledChanged;
        }

        #endregion

        #region [  Methods  ]

        protected virtual void UpdateValueCommandExecute(double? update)
        {
            // A command fired with no value commits nothing.
            if (update == null)
            {
                return;
            }

            _model.UpdateValue(update.Value);
        }

        protected virtual void OnModelValueChanged()
        {
            // Writes the field, not Value, so a value the model already holds is never previewed
            // again.
            _value = _model.Value;
            RaisePropertyChanged(nameof(Value));
        }

        private void OnModelIsEnabledChanged(bool isEnabled)
        {
            // Goes through the setter so that a real change raises PropertyChanged.
            IsEnabled = isEnabled;
        }

        #endregion
    }
}
