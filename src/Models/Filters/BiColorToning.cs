/*
 * Exposes a two-colour toning filter's effects as named properties, all looked up by key through
 * FilterModel. They cover an amount, hue, saturation and lightness for a top and a bottom colour,
 * an enable switch for each colour, and a preset value. BiColorToningPreset is a plain mutable
 * holder for one named preset: its two colours, a group name, a caption and whether a colour box
 * is shown.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters;
using System.Security.Cryptography;
using Luminar.Filters.Models.Effects;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;
using System.Windows;
using System.Windows.Media;

namespace Luminar.Filters.Models.Filters
{
    public class BiColorToning : FilterModel
    {
        #region Container

        public BiColorToning(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion

        #region Properties

        public EffectModel Amount => GetEffect("Amount");

        public EffectModel HueTop => GetEffect("HueTop");

        public EffectModel SaturationTop => GetEffect("SaturationTop");

        public EffectModel LightnessTop => GetEffect("LightnessTop");

        public EffectModel HueBottom => GetEffect("HueBottom");

        public EffectModel SaturationBottom => GetEffect("SaturationBottom");

        public EffectModel LightnessBottom => GetEffect("LightnessBottom");

        /// <summary>
        /// The enable switches use the same GetEffect lookup as the sliders, so they come back as
        /// EffectModel values, not booleans.
        /// </summary>
        public EffectModel TopColorEnabled => GetEffect("TopColorEnabled");

        public EffectModel BottomColorEnabled => GetEffect("BottomColorEnabled");
        public EffectModel Preset => GetEffect("Preset");

        #endregion
    }

    public class BiColorToningPreset
    {
        #region Properties

        public string Caption { get; set; }

        public string GroupName { get; set; }

        public Color ColorTop { get; set; }

        public Color ColorBottom { get; set; }

        public bool DoShowColorBox { get; set; }

        #endregion

        #region Container

        /// <summary>
        /// Caption and group name are stored exactly as given, without translation or null checks.
        /// doShowColorBox defaults to true when omitted.
        /// </summary>
        public BiColorToningPreset(Color colorTop, Color colorBottom, string groupName, string caption, bool doShowColorBox = true)
        {
            ColorTop = colorTop;
            ColorBottom = colorBottom;
            Caption = caption;
            GroupName = groupName;
            DoShowColorBox = doShowColorBox;
        }
        #endregion
    }
}
