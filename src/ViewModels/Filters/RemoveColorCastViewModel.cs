/*
 * Presents a color-cast removal model as a method combobox plus Amount and Color sliders. A method
 * change can park the Color value at its minimum, and a private field keeps that value so a later
 * change can bring it back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Filters
{
    public class RemoveColorCastViewModel : BaseFilterViewModel
    {
        private RemoveColorCast _model;
        #region Constructors

        private double _colorValue;

        public RemoveColorCastViewModel(RemoveColorCast model)
        {
            _model = model;
            Init();
        }

        #endregion

        #region Public Properties
        
        public ComboboxViewModel RemovalMethod { get; set; }

        public SliderViewModel Amount { get; set; }
        public SliderViewModel Color { get; set; }

        #endregion

        #region BaseFilter

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        #endregion BaseFilter

        #region Eventhandler

        private void OnRemovalMethodPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Methods 0 and 1 stash Color and pin it to its minimum, e.g. 35 with minimum 0
            // becomes 0 and 35 is kept; repeat events do nothing once Color sits at the minimum.
            if (sender is ComboboxViewModel comboBox && (comboBox.Value == 0 || comboBox.Value == 1) && Color.Value != Color.Minimum)
            {
                _colorValue = Color.Value;
                Color.Value = Color.Minimum;
            }

            // Method 2 restores the stash, so the 35 returns; any other value leaves Color as it
            // is.
            if (sender is ComboboxViewModel methodComboBox && methodComboBox.Value == 2 && Color.Value != _colorValue)
            {
                Color.Value = _colorValue;
            }
        }

        #endregion

        #region Private Methods

        private void Init()
        {
            var expandedValues =
                GetExpandedEffectData(nameof(_model.RemovalMethod)) as List<string>;
            RemovalMethod = new ComboboxViewModel(_model.RemovalMethod, expandedValues);
            RemovalMethod.PropertyChanged += OnRemovalMethodPropertyChanged;

            Amount = new SliderViewModel(_model.Amount);
            Color = new SliderViewModel(_model.Color);

            // Starting at the minimum means that choosing method 2 with nothing stashed moves
            // Color to its minimum.
            _colorValue = Color.Minimum;
        }

        #endregion
    }
}
