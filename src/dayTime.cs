// The phases of DayCycle, in the order they follow each other.
public enum dayTime
{
	mourning,
	afternoon,
	night
}
