/// <summary>
/// The parts that tell zoombinis apart; each has five traits, 0 to 4.
/// </summary>
public enum ZoombiniAttributes
{
	HAIR,
	EYES,
	NOSE,
	FEET
}
