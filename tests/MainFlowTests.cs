/*
 * Walks the main scene's user flow through the options panel: the user panel's new, select, cancel
 * and view-intro actions, the quit dialog and the sound toggles. Each test checks the level
 * loaded, what is shown, and the GAME_SESSION_START lines written to the console.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MainFlowTests : GameTest
{
	UserManagementController ChangeUser()
	{
		Options.OnChangeUser();
		return Scene.Find<UserManagementController>("User panel");
	}

	[Fact]
	public void ChangeUserMakesSelectsCancelsAndViewsTheIntro()
	{
		Start();
		MainController.Instance.LoadModule(Module.ShadeTree);
		string log = Log(() =>
		{
			ChangeUser().OnNewUser("Bea");
			Assert.Equal(("ZoombiniIsle", false), (Application.loadedLevelName, Shown("User panel")));
			ChangeUser().OnSelectUser("Ann");
			// Selecting the first user lists both names, one per line, makes that user current and
			// loads ShadeTree again, though the new user had been sent to ZoombiniIsle.
			Assert.Equal(("Ann\nBea", "Ann", "ShadeTree"), (Label("User list"), dm.CurrentUserData.name, Application.loadedLevelName));
			ChangeUser().OnCancel();
			Assert.False(Shown("User panel"));
			ChangeUser().OnViewIntro();
			Assert.Equal(("Intro", false), (Application.loadedLevelName, Shown("User panel")));
			Scene.BuildIntro();
			Engine.RunFrames(25);
			Assert.Equal("Map", Application.loadedLevelName);
			ChangeUser().OnSelectUser("Bea");
		});
		// The whole run is expected to log three session starts.
		Assert.Equal(3, Regex.Matches(log, "GAME_SESSION_START").Count);
	}

	[Fact]
	public void SelectingAUserLogsAGameSessionStart()
	{
		Start();
		Options.AddSixeenShelterRock();
		Options.ChangePathLevel(0);
		Options.ChangePathLevel(0);
		string log = Log(() => ChangeUser().OnSelectUser("Ann"));
		// Sixteen are added at Shelter Rock and path 0 is raised twice, so the logged counts are
		// 16 there and 0 elsewhere, with highestLevel=2.
		Assert.Contains("GAME_SESSION_START zoombinivilleCount=0 shelterrockCount=16 shadetreeCount=0 highestLevel=2", log);
	}

	[Fact]
	public void QuitAsksAndOnlyYesQuits()
	{
		Start();
		DialogBoxController dialog = Scene.Find<DialogBoxController>("Dialog");
		Options.OnQuitButton();
		Assert.Equal(("Do you really want to quit?", "Yes", "No"), (Label("Dialog message"), Label("Dialog button 0 label"), Label("Dialog button 1 label")));
		// Button 1 is No and button 0 is Yes.
		dialog.OnButtonClicked(1);
		Assert.False(Shown("Dialog") || Application.quitRequested);
		Options.OnQuitButton();
		dialog.OnButtonClicked(0);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void DismissClicksOnlyWithSoundEffectsAndMusicIsMutedWhileOff()
	{
		Start();
		AudioSource click = Scene.Find<AudioSource>("Click"), music = Scene.Find<AudioSource>("Music");
		Options.Show();
		Options.OnSFXToggle(false);
		Options.OnMusicToggle(false);
		Options.OnDismiss();
		Engine.RunFrames();
		// With sound effects off, dismissing plays no click; with music off, the music source is
		// muted.
		Assert.Equal((false, false, true), (Options.IsVisible(), click.isPlaying, music.mute));
		Options.OnSFXToggle(true);
		Options.OnMusicToggle(true);
		Options.OnDismiss();
		Engine.RunFrames();
		Assert.Equal((true, false), (click.isPlaying, music.mute));
	}
}
