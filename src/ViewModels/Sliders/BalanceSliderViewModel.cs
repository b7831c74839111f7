/*
 * Slider view model with a caption for each end, both translated once when the slider is
 * constructed.
 */
using Prism.Commands;
using Common.Filters.Interfaces;
using Common.Localizer.Helpers;
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;

namespace Luminar.Filters.ViewModels.Sliders
{
	public class BalanceSliderViewModel: SliderViewModel
	{
        #region Properties

        public string LeftCaption { get; }

        public string RightCaption { get; }

        #endregion

		#region Constructors

		public BalanceSliderViewModel(ISliderEffectModel effect, string leftCaption, string rightCaption)
            : base(effect)
		{
			// Captions are translated here and stored, so later reads return the stored text and
			// nothing is translated again.
			LeftCaption = leftCaption.Translate();
			RightCaption = rightCaption.Translate();
		}

		#endregion
	}
}
