/*
 * Slider view model that carries a color and passes every change of it on to bindings and to
 * ColorChanged subscribers.
 */
using System;
using System.Windows.Media;
using Common.Filters.Interfaces;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Filters.ViewModels.Sliders
{
    public class DynamicColorSliderViewModel: SliderViewModel
    {
        #region Fields
        private Color _color;
        #endregion

        #region Events

        public event Action<Color> ColorChanged;

        #endregion

        #region Properties

        public Color Color
        {
            get => _color;
            set
            {
                // ColorChanged fires only when SetProperty reports a real change, so setting the
                // same color twice raises it once.
                if (SetProperty(ref _color, value))
                {
                    ColorChanged?.Invoke(_color);
                }
            }
        }

        #endregion

		#region Constructors

		public DynamicColorSliderViewModel(ISliderEffectModel effect): base(effect)
		{
		}

		#endregion
	}
}
