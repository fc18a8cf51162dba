/*
 * The three built-in effects VibrationManager can play.
 */
public enum VibrationType
{
	HapticFeedback,
	SmallExplosion,
	LargeExplosion
}
