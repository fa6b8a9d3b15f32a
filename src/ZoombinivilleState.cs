using System.Collections.Generic;

public class ZoombinivilleState
{
	public List<TravelParty> parties = new List<TravelParty>();

	public void AddNewParty(TravelParty party)
	{
		parties.Add(party);
	}
}
