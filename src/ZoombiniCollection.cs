using System;
using System.Collections.Generic;

public class ZoombiniCollection
{
	public List<Zoombini> zoombinis = new List<Zoombini>();

	public Int32 AddNewZoombini(Zoombini zee)
	{
		zoombinis.Add(zee);
		return zoombinis.Count - 1;
	}
}
