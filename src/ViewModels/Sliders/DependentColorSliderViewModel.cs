/*
 * Dynamic color slider that reports its selection range as disabled; everything else is inherited.
 */
using Common.Filters.Interfaces;

namespace Luminar.Filters.ViewModels.Sliders
{
    public class DependentColorSliderViewModel: DynamicColorSliderViewModel
    {
        public override bool IsSelectionRangeEnabled => false;

        public DependentColorSliderViewModel(ISliderEffectModel effect) : base(effect)
        {
        }
    }
}
