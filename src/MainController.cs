using System.Collections.Generic;
using UnityEngine;

public class MainController : MonoBehaviour
{
	public static MainController Instance { get; private set; }

	[SerializeField] private AudioSource _clickSound;
	[SerializeField] private AudioSource _musicSource;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		UserData user = DataManager.Instance.CurrentUserData;
		_musicSource.mute = user != null && !user.music;
	}

	/// <summary>
	/// Every module but the intro is recorded as the current user's last one and as visited.
	/// </summary>
	public void LoadModule(Module module)
	{
		if (module != Module.Intro)
		{
			UserData user = DataManager.Instance.CurrentUserData;
			user.lastModule = module;
			user.SetVisited(module);
			DataManager.Instance.SaveCurrentUserData();
		}
		Application.LoadLevel(module.ToString());
	}

	public void PlayIntro()
	{
		LoadModule(Module.Intro);
	}

	public void PlayUIClick()
	{
		if (DataManager.Instance.CurrentUserData.sfx)
		{
			_clickSound.Play();
		}
	}

	/// <summary>
	/// The research logging server is not here, so each event is one line of the log.
	/// </summary>
	public void DataArcadeLog(ZMBLogEventType type, Dictionary<string, string> details)
	{
		string line = type.ToString();
		foreach (KeyValuePair<string, string> detail in details)
		{
			line += " " + detail.Key + "=" + detail.Value;
		}
		Debug.Log(line);
	}

	public void CheckForClosedCaptioning(string file)
	{
		string caption = DataManager.Instance.GetGameString(file);
		if (DataManager.Instance.CurrentUserData.captions && caption != "")
		{
			HUDController.Instance.SetCaption(caption);
		}
	}

	public void HideClosedCaptioning(string file)
	{
		HUDController.Instance.SetCaption(null);
	}
}
