/*
 * Exposes the sun-rays filter's effects as properties looked up by their stored names and switches
 * the app between the Develop and SunRays modules. TogglePainting checks the current module
 * through NavigationManager. When SunRays is active it returns to Develop. Otherwise it navigates
 * to SunRays first and then tells the filters group which layer and filter DTO that module should
 * work on.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using System.Windows.Forms;
using Luminar.Filters.Models.Effects;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Logics;

namespace Luminar.Filters.Models.Filters
{
    public class SunLightRays : FilterModel
    {
        public EffectModel X => GetEffect("X");
        public EffectModel Y => GetEffect("Y");
	    /// <summary>
	    /// Property names can differ from effect names; for example, Amount reads the effect called
	    /// Rays Opacity.
	    /// </summary>
	    public EffectModel Amount => GetEffect("Rays Opacity");
        public EffectModel Look => GetEffect("Look");
        public EffectModel Number => GetEffect("Rays Number");
        public EffectModel Length => GetEffect("Rays Length");
        public EffectModel SunraysWarmth => GetEffect("Rays Warmth");
        public EffectModel Radius => GetEffect("Sun Radius");
        public EffectModel GlowRadius => GetEffect("Sun Glow Radius");
        public EffectModel GlowAmount => GetEffect("Sun Glow Amount");
        public EffectModel SunWarmth => GetEffect("Sun Warmth");
        public EffectModel Penetrarion => GetEffect("Sun Penetration");
        public EffectModel Randomize => GetEffect("Randomize");

        public bool IsSunRaysMode { get { return NavigationManager.Instance.IsCurrentModule(NavigationToViewEnum.SunRays); } }

        public SunLightRays(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document,
            IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        internal void TogglePainting()
        {
            if (IsSunRaysMode)
            {
                NavigationManager.Instance.NavigateToModule(NavigationToViewEnum.Develop);
            }
            else
            {
                NavigationManager.Instance.NavigateToModule(NavigationToViewEnum.SunRays);
                // Processes pending Windows Forms messages so the navigation can be handled before
                // the filter-changed event is raised.
                Application.DoEvents();
                RaiseSunRaysLayerFilterChanged();
            }
        }

        private void RaiseSunRaysLayerFilterChanged()
        {
            // Passes the group's current layer along with this filter's DTO.
            FiltersGroupModel fg = GetFiltersGroupModel();
            fg.RaiseSunLightRaysFilterChanged(fg.GetCurrentLayer(), GetDTO());
        }
    }
}
