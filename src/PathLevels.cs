using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The level, 0 to 3, reached on each path; a path not yet stored is at 0.
/// </summary>
public class PathLevels
{
	public List<Int32> levels = new List<Int32>();

	public Int32 GetLevelForPath(Int32 path)
	{
		return path < levels.Count ? levels[path] : 0;
	}

	public void CheatIncrementPathLevel(Int32 path)
	{
		while (levels.Count <= path)
		{
			levels.Add(0);
		}
		levels[path] = (levels[path] + 1) % 4;
	}

	public Int32 GetHighestLevelUnlocked()
	{
		return levels.Count > 0 ? levels.Max() : 0;
	}
}
