/*
 * Checks that random Zoombini sets repeat no trait combination, within a set or against an
 * excluded set, and that a saved user reloads unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void RandomSetHasNoTwoAlikeAndNoneAlikeTheOthers()
	{
		List<Zoombini> others = Zoombini.GenerateRandomSet(600, null);
		List<Zoombini> rest = Zoombini.GenerateRandomSet(25, others);
		// 600 plus 25 must give 625 distinct trait strings, so the second set avoids the first.
		Assert.Equal(625, others.Concat(rest).Select(zee => string.Join(",", zee.traits)).Distinct().Count());
	}

	[Fact]
	public void SavedUserLoadsBackWithTheSameData()
	{
		dm.CreateNewUser("Ann");
		UserData user = dm.CurrentUserData;
		user.shadeTreeParty.AddToParty(user.createdZoombinis.AddNewZoombini(new Zoombini { traits = new[] { 1, 2, 3, 4 } }));
		user.pathLevels.CheatIncrementPathLevel(2);
		user.SetVisited(Module.ShelterRock);
		dm.SetCaptions(true);
		string saved = Log(dm.PrintCurrentUserData);
		dm.CreateNewUser("Bea");
		dm.LoadUser("Ann");
		// Switching users and back must print the same saved data, captions included.
		Assert.Equal(saved, Log(dm.PrintCurrentUserData));
		Assert.Contains("\"captions\":true", saved);
	}
}
