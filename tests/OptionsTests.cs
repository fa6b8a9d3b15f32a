/*
 * Checks the options panel against the current user's data: toggles filled from saved settings,
 * settings saved back, language relabelling, cheats that change progress and open map locations,
 * and path levels that wrap. The helpers read toggle states and control interactivity, and send a
 * language selection event.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class OptionsTests : GameTest
{
	static bool[] IsOn(params string[] toggles) => toggles.Select(name => Scene.Find<Toggle>(name).isOn).ToArray();
	static bool Open(Module location) => Scene.Find<Button>(location + " button").interactable;
	static bool CaptionsFree => Scene.Find<Toggle>("Captions").interactable;
	/// <summary>
	/// Sends a language event whose selected object is the toggle found by name, as a click on it
	/// would.
	/// </summary>
	void Select(string toggle) => Options.OnLanguageToggle(new BaseEventData { selectedObject = GameObject.Find(toggle) });

	[Fact]
	public void SetParentFillsTheTogglesFromTheUsersSettings()
	{
		Scene.BuildMain();
		dm.CreateNewUser("Ann");
		dm.SetSFX(false);
		dm.CurrentUserData.language = Language.SPANISH;
		dm.SetCaptions(true);
		Scene.BuildMap();
		Engine.RunFrames();
		Assert.Equal(new[] { false, true, false, true, true, false }, IsOn("SFX", "Music toggle", "English", "Spanish", "Captions", "Debug"));
		// With Spanish chosen the captions toggle is on and locked, and with Debug off the
		// Developer panel stays hidden.
		Assert.False(CaptionsFree || Shown("Developer"));
	}

	[Fact]
	public void SettingTogglesAreSavedForTheUser()
	{
		Start();
		Options.OnSFXToggle(false);
		Options.OnMusicToggle(false);
		Options.OnCaptionsToggle(true);
		Options.OnDebugToggle(true);
		// Reloading the user and calling SetParent again refills the toggles from the saved data,
		// so the check covers what was stored.
		dm.LoadUser("Ann");
		Options.SetParent(Scene.Find<MapController>("Map"));
		Assert.Equal(new[] { false, false, true, true }, IsOn("SFX", "Music toggle", "Captions", "Debug"));
		Assert.True(dm.ShowDebugContent && Shown("Developer"));
	}

	[Fact]
	public void LanguageToggleRelabelsThePanelAndSetsCaptions()
	{
		Start();
		int changes = 0;
		Options.languageChanged += () => changes++;
		Options.Show();
		Assert.Equal(("OPTIONS", "credits", "Captions"), (Label("Title"), Label("Credits button label"), Label("Captions label")));

		Select("Spanish");
		Assert.Equal(("OPCIONES", "créditos", "Subtítulos"), (Label("Title"), Label("Credits button label"), Label("Captions label")));
		// Spanish turns captions on, makes the toggle non-interactive and saves both for the user.
		Assert.Equal((true, false), (IsOn("Captions")[0], CaptionsFree));
		dm.LoadUser("Ann");
		Assert.Equal((Language.SPANISH, true), (dm.CurrentUserData.language, dm.CurrentUserData.captions));

		Select("English");
		// English turns captions off and frees the toggle; languageChanged fires once per
		// selection.
		Assert.Equal(("OPTIONS", false, true, false), (Label("Title"), IsOn("Captions")[0], CaptionsFree, dm.CurrentUserData.captions));
		Assert.Equal(2, changes);
		Assert.Equal("", dm.GetGameString("No_Such_Key"));
	}

	[Fact]
	public void CheatsChangeTheUsersProgressAndTheMap()
	{
		Start();
		Assert.False(Open(Module.Zoombiniville));
		Options.AddSixteenZoombiniville();
		Options.AddSixeenShelterRock();
		Options.AddSixteenShadeTree();
		Assert.All(new[] { Module.Zoombiniville, Module.ShelterRock, Module.ShadeTree }, site => Assert.Equal(16, dm.CurrentUserData.CountZoombinisAtSite(site)));
		// Sixteen at each of three sites makes 48 created; Zoombiniville opens but ZoombiniIsle
		// does not.
		Assert.Equal((48, true, false), (dm.CurrentUserData.createdZoombinis.zoombinis.Count, Open(Module.Zoombiniville), Open(Module.ZoombiniIsle)));
		Assert.Contains("\"shelterRockParty\":{\"members\":[16,", Log(Options.OnPrintUserDataTapped));

		Options.OnResetUserDataTapped();
		// Resetting clears the counts and closes Zoombiniville again.
		Assert.Equal((0, false), (dm.CurrentUserData.CountZoombinisAtSite(Module.Zoombiniville), Open(Module.Zoombiniville)));
		Options.VisitAll();
		Assert.All(Scene.Locations, location => Assert.True(Open(location)));
		Options.ShowLog();
		Assert.True(Shown("Log"));
	}

	[Fact]
	public void PathLevelGoesUpToThreeThenBackToZero()
	{
		Start();
		int changes = 0;
		Options.levelsChanged += () => changes++;
		for (int i = 0; i < 3; i++) Options.ChangePathLevel(1);
		// Three raises take path 1 to 3 and leave path 0 at 0; a fourth wraps path 1 to 0, and
		// levelsChanged fires on each of the four calls.
		Assert.Equal(("0", "3", 3), (Label("Path 0"), Label("Path 1"), dm.CurrentUserData.pathLevels.GetHighestLevelUnlocked()));
		Options.ChangePathLevel(1);
		Assert.Equal(("0", 4), (Label("Path 1"), changes));
	}
}
