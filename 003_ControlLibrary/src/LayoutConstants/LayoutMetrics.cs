/*
 * Holds fixed width bounds as float constants, 50 minimum and 230 maximum.
 */
namespace LayoutConstants
{
    internal struct LayoutMetrics {
        public const float MinWidth = 50f;
        public const float MaxWidth = 230f;
    }
}
