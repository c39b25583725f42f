namespace LostEmpire.NewStarmapStuff.Bloom
{
    /// <summary>
    /// One set of bloom parameters; PresetSettings holds the sets the renderers pick by index.
    /// </summary>
    public class BloomSettings
    {
        /// <summary>
        /// Only pixels brighter than this share of full brightness are bloomed.
        /// </summary>
        public readonly float BloomThreshold;
        /// <summary>
        /// Spread of the gaussian blur.
        /// </summary>
        public readonly float BlurAmount;
        public readonly float BloomIntensity;
        public readonly float BaseIntensity;
        public readonly float BloomSaturation;
        public readonly float BaseSaturation;

        public BloomSettings(float bloomThreshold, float blurAmount, float bloomIntensity, float baseIntensity, float bloomSaturation, float baseSaturation)
        {
            BloomThreshold = bloomThreshold;
            BlurAmount = blurAmount;
            BloomIntensity = bloomIntensity;
            BaseIntensity = baseIntensity;
            BloomSaturation = bloomSaturation;
            BaseSaturation = baseSaturation;
        }

        /// <summary>
        /// 0 default, 1 soft, 2 desaturated, 3 saturated, 4 blurry, 5 subtle.
        /// </summary>
        public static BloomSettings[] PresetSettings =
        {
            new BloomSettings(0.25f, 4, 1.25f, 1, 1, 1),
            new BloomSettings(0, 3, 1, 1, 1, 1),
            new BloomSettings(0.5f, 8, 2, 1, 0, 1),
            new BloomSettings(0.25f, 4, 2, 1, 2, 0),
            new BloomSettings(0, 2, 1, 0.1f, 1, 1),
            new BloomSettings(0.5f, 2, 1, 1, 1, 1),
        };
    }
}
