using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// One trait, 0 to 4, for each of the four ZoombiniAttributes, in their order.
/// </summary>
public class Zoombini
{
	public Int32[] traits = new Int32[4];

	public static List<Zoombini> GenerateRandomSet(Int32 count, List<Zoombini> others)
	{
		List<Zoombini> taken = new List<Zoombini>(others ?? new List<Zoombini>());
		List<Zoombini> set = new List<Zoombini>();
		while (set.Count < count)
		{
			Zoombini zee = new Zoombini();
			for (Int32 i = 0; i < zee.traits.Length; i++)
			{
				zee.traits[i] = UnityEngine.Random.Range(0, 5);
			}

			if (!taken.Any(other => other.traits.SequenceEqual(zee.traits)))
			{
				taken.Add(zee);
				set.Add(zee);
			}
		}
		return set;
	}
}
