/*
 * Stand-in for the host's shared enums (Common.Infrastructure.Enums): the members the module names.
 * FilterType keeps both naming sets that the module's two factories use.
 */
namespace Common.Infrastructure.Enums
{
    public enum FilterType
    {
        Invalid,
        AdjustableGradient, AdvancedContrast, BWConversion, BiColorToning, BlacksWhites, BrightnessContrast,
        BrillianceWarmth, BrushDTO, ChannelMixer, Clarity, ColorBalance, ColorContrast, ColorFilter,
        ColorTemperature, ContrastMaster, CrossProccesing, CrossProcessing, Curve, Curves, Dehaze, DehazeLayer,
        Denoise, DetailsEnhancer, DetailsEnhancerViewMask, Develop, Digest, DodgeBurn, DodgeBurnLayer, Dramatic,
        DynamicContrast, Exposure, ExposureTreatment, Fog, Foliage, FoliageEnhancer, GoldenHour, GradientOverlay,
        Grain, HDRAdvanced, HDRBasic, HDRBasicFilter, HDRTone, HDRToneLayer, HDRTonemapping, HIDDEN_FILTER, HSL,
        HighKey, HighlightsShadows, HueShift, ImageRadiance, LUTMappingEffect, Layers, LensCorrection,
        LensVignette, LensVignetteControl, MatteLook, Microstructure, OrtonEffect, PhotoFilter, PhotoFilterColor,
        PolarizingFilter, QuickDenoise, RemoveColorCast, SaturationVibrance, Sharpening, SkinEnhancer,
        SkyEnhancer, SoftFocus, SoftGlow, SplitColorWarmth, SplitToning, Structure, StructureLayer, StructureNew,
        SunLightRays, Temperature, TextureOverlay, Tone, TopBottomLighting, Vignette, WorkSpaceShadow
    }

    public enum EffectType
    {
        Slider,
        Switch,
        OptionalData
    }

    public enum LayerEnabledEnum
    {
        Disabled,
        Enabled
    }

    public enum LayerTypeEnum
    {
        Image,
        ImageLayer = Image,
        Adjustment
    }

    public enum NavigationToViewEnum
    {
        MainView, ImageView, Develop, ColorPickerView, DodgeBurnView, FastPreviewProView, PhotosProEdit,
        PhotosProView, ShineAdvancedV2View, SunRays, WBSelect, AfterBorder, AfterCaption, AfterFilters,
        AfterOpenPreferences, AfterRotate, AfterTransform, AfterTransformCaption
    }

    public enum HistogramEnum
    {
        Combined,
        Red,
        Green,
        Blue
    }
}
