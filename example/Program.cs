using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the scenes, runs frames and clicks as a player would, printing what
/// the game shows.
/// </summary>
public static class Program
{
	static string Text(string name) => Scene.Find<Text>(name).text;

	public static void Main()
	{
		Scene.BuildMain();
		Engine.RunFrames();
		UserManagementController users = HUDController.Instance.ShowUserManagement(UserManagementMode.LOAD);
		Console.WriteLine("Saved users: " + Text("User list").Replace("\n", ", "));
		users.OnNewUser("Player");
		HUDController.Instance.HideUserManagement();
		Console.WriteLine("Made user: " + DataManager.Instance.CurrentUserData.name);

		MainController.Instance.LoadModule(Module.Map);
		Scene.BuildMap();
		Engine.RunFrames();
		Console.WriteLine("Loaded: " + Application.loadedLevelName + ", Zoombiniville open: " + Scene.Find<Button>("Zoombiniville button").interactable);

		OptionsController options = Scene.Find<OptionsController>("Options");
		options.Show();
		PrintOptions();
		options.OnLanguageToggle(new BaseEventData { selectedObject = GameObject.Find("Spanish") });
		PrintOptions();

		options.OnQuitButton();
		Console.WriteLine("Dialog: " + Text("Dialog message") + " [" + Text("Dialog button 0 label") + "] [" + Text("Dialog button 1 label") + "]");
		Scene.Find<DialogBoxController>("Dialog").OnButtonClicked(0);
		Console.WriteLine("Quit asked: " + Application.quitRequested);
	}

	static void PrintOptions()
	{
		Console.WriteLine("Options: " + String.Join(" | ", Text("Title"), Text("User button label"), Text("Quit button label"), Text("Credits button label"),
			Text("SFX label"), Text("Music toggle label"), Text("Captions label"), Scene.Find<Toggle>("Captions").isOn ? "on" : "off"));
	}
}
