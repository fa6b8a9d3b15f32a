/// <summary>
/// The game's scenes; a scene is loaded by this name.
/// </summary>
public enum Module
{
	ZoombiniIsle,
	Map,
	Zoombiniville,
	ShelterRock,
	ShadeTree,
	Intro
}
