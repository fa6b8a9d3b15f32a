/*
 * Groups the doors at one tree position and passes setup and state changes on to each of them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A holder class for one or more door controllers, at each position on the tree.
/// </summary>
public class TreeSpotController : MonoBehaviour {

	public List<DoorController> doors;

	public int rowIndex = -1;
	public int columnIndex = -1;

	public void SetIndices(int row, int column)
	{
		// A single door gets hallway index -1. With several doors, each door's hallway index is
		// its position in the list, so two doors get 0 and 1.
		bool hasHallway = doors.Count > 1;

		for(int i=0; i<doors.Count; i++)
		{
			var door = doors[i];
			door.rowIndex = row;
			door.columnIndex = column;
			door.hallwayIndex = hasHallway ? i : -1;
		}
	}

	public void InitAppearance()
	{
		foreach(DoorController door in doors)
		{
			door.InitAppearance();
		}
	}

	public void SetDoorsBarred()
	{
		foreach(DoorController door in doors)
		{
			door.DoorIsBarred = true;
		}
	}

	public void SetCriterion(ZoombiniAttributes attribute, int trait)
	{
		foreach(DoorController door in doors)
		{
			door.SetCriterion(attribute, trait);
		}
	}

	public void SetInspectionEnabled( bool enabled)
	{
		foreach(DoorController door in doors)
		{
			door.InspectionEnabled = enabled;
		}
	}

	public void PutAwayAllInspectedZoombinis()
	{
		foreach(DoorController door in doors)
		{
			door.PutBackZoombinis();
		}
	}

	/// <summary>
	/// Passing null retracts every door's platform; otherwise the given door keeps its platform
	/// out.
	/// </summary>
	public void RetractAllPlatforms(DoorController exceptThisOne = null)
	{
		foreach(DoorController door in doors)
		{
			if(door != exceptThisOne)
			{
				door.RetractPlatform();
			}
		}
	}
}
