using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does what the scene files would: makes the objects, adds the game's components and fills their
/// serialized fields. Every object can be found by its name.
/// </summary>
public static class Scene
{
	public static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}

	public static T Labelled<T>(string name, GameObject parent) where T : Component
	{
		T control = Add<T>(name, parent);
		Add<Text>(name + " label", control.gameObject);
		return control;
	}

	/// <summary>Sets serialized fields by name, as the engine does when it loads a scene.</summary>
	public static T Fill<T>(T component, params object[] namesAndValues)
	{
		for (int i = 0; i < namesAndValues.Length; i += 2)
		{
			component.GetType().GetField((string)namesAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.SetValue(component, namesAndValues[i + 1]);
		}
		return component;
	}

	public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	public static void BuildMain()
	{
		MainController main = Add<MainController>("Main");
		Fill(main, "_clickSound", Add<AudioSource>("Click", main.gameObject), "_musicSource", Add<AudioSource>("Music", main.gameObject));

		HUDController hud = Add<HUDController>("HUD");
		GameObject users = Make("User panel", hud.gameObject, false);
		GameObject dialog = Make("Dialog", hud.gameObject, false);
		Text caption = Add<Text>("Caption", hud.gameObject);
		caption.gameObject.SetActive(false);
		Fill(hud, "_captionText", caption,
			"_userManagement", Fill(users.AddComponent<UserManagementController>(), "_userList", Add<Text>("User list", users)),
			"_dialog", Fill(dialog.AddComponent<DialogBoxController>(), "_messageText", Add<Text>("Dialog message", dialog),
				"_buttons", new List<Button> { Labelled<Button>("Dialog button 0", dialog), Labelled<Button>("Dialog button 1", dialog) }));
	}

	public static readonly List<Module> Locations = new List<Module> { Module.ZoombiniIsle, Module.Zoombiniville, Module.ShelterRock, Module.ShadeTree };

	/// <summary>The map, with its options panel hidden.</summary>
	public static void BuildMap()
	{
		GameObject map = Make("Map");
		GameObject options = Make("Options", map, false);
		GameObject language = Make("Language", options);
		GameObject developer = Make("Developer", options);
		Fill(options.AddComponent<OptionsController>(), "_titleText", Add<Text>("Title", options),
			"_userButton", Labelled<Button>("User button", options), "_quitButton", Labelled<Button>("Quit button", options),
			"_creditsButtons", Labelled<Button>("Credits button", options),
			"_sfxToggle", Labelled<Toggle>("SFX", options), "_musicToggle", Labelled<Toggle>("Music toggle", options),
			"_languageElements", language, "_englishToggle", Labelled<Toggle>("English", language),
			"_spanishToggle", Labelled<Toggle>("Spanish", language), "_captionsToggle", Labelled<Toggle>("Captions", language),
			"_developerElements", developer, "_debugToggle", Labelled<Toggle>("Debug", developer),
			"_levelIndicators", new[] { Add<Text>("Path 0", developer), Add<Text>("Path 1", developer), Add<Text>("Path 2", developer) });
		Fill(map.AddComponent<MapController>(), "_options", options.GetComponent<OptionsController>(), "_logPanel", Make("Log", map, false),
			"_locationModules", Locations, "_locationButtons", Locations.ConvertAll(module => Add<Button>(module + " button", map)));
	}

	/// <summary>The intro, its video lasting two seconds.</summary>
	public static void BuildIntro()
	{
		GameObject video = Make("Video");
		video.AddComponent<AudioSource>();
		video.AddComponent<MeshRenderer>().material.mainTexture = Movie("Intro movie");
		IntroController intro = Add<IntroController>("Intro");
		Add<Camera>("Intro camera", intro.gameObject);
		Fill(intro, "_videoObject", video, "_clickToSkip", Make("Skip", intro.gameObject),
			"_englishCaptionsVideo", Movie("English captioned movie"), "_spanishCaptionsVideo", Movie("Spanish captioned movie"));
	}

	private static MovieTexture Movie(string name)
	{
		return new MovieTexture { name = name, duration = 2f, audioClip = new AudioClip { name = name + " audio" } };
	}
}
