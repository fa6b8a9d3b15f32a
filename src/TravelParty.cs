using System;
using System.Collections.Generic;

/// <summary>
/// Holds indices into the user's created zoombinis.
/// </summary>
public class TravelParty
{
	public List<Int32> members = new List<Int32>();

	public void AddToParty(Int32 index)
	{
		members.Add(index);
	}
}
