using System;
using System.Collections.Generic;
using System.Linq;

public class UserData
{
	public string name;
	public Boolean sfx = true;
	public Boolean music = true;
	public Language language = Language.ENGLISH;
	public Boolean captions;

	public ZoombiniCollection createdZoombinis = new ZoombiniCollection();
	public ZoombinivilleState zoombinivilleState = new ZoombinivilleState();
	public TravelParty shelterRockParty = new TravelParty();
	public TravelParty shadeTreeParty = new TravelParty();
	public PathLevels pathLevels = new PathLevels();

	public List<Module> visitedModules = new List<Module>();
	public Module lastModule = Module.ZoombiniIsle;

	public Int32 CountZoombinisAtSite(Module site)
	{
		switch (site)
		{
			case Module.Zoombiniville:
				return zoombinivilleState.parties.Sum(party => party.members.Count);
			case Module.ShelterRock:
				return shelterRockParty.members.Count;
			case Module.ShadeTree:
				return shadeTreeParty.members.Count;
			default:
				return 0;
		}
	}

	public void SetVisited(Module module)
	{
		if (!visitedModules.Contains(module))
		{
			visitedModules.Add(module);
		}
	}
}
