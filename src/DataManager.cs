using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The game's strings, the users' saved data (one file per user under Application.persistentDataPath)
/// and the settings of this run.
/// </summary>
public class DataManager
{
	private static DataManager _instance;
	public static DataManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new DataManager();
			}
			return _instance;
		}
	}

	private static readonly JsonSerializerOptions _saveFormat = new JsonSerializerOptions { IncludeFields = true };

	private Dictionary<string, string[]> _gameStrings;

	public UserData CurrentUserData { get; private set; }
	public Boolean ShowDebugContent { get; private set; }
	public Module moduleAfterIntro = Module.Map;

	/// <summary>
	/// Resources/GameStrings.txt: a key, its English and its Spanish text on each line, tab separated.
	/// </summary>
	public string GetGameString(string key)
	{
		if (_gameStrings == null)
		{
			_gameStrings = Resources.Load<TextAsset>("GameStrings").text.Split('\n', StringSplitOptions.RemoveEmptyEntries)
				.Select(line => line.TrimEnd('\r').Split('\t'))
				.ToDictionary(columns => columns[0]);
		}

		string[] texts;
		if (!_gameStrings.TryGetValue(key, out texts))
		{
			return "";
		}
		return texts[CurrentUserData != null && CurrentUserData.language == Language.SPANISH ? 2 : 1];
	}

	private static string DataFile(string fileName)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		return Path.Combine(Application.persistentDataPath, fileName);
	}

	public void CreateNewUser(string userName)
	{
		CurrentUserData = new UserData();
		CurrentUserData.name = userName;
		SaveCurrentUserData();
	}

	public void LoadUser(string userName)
	{
		CurrentUserData = JsonSerializer.Deserialize<UserData>(File.ReadAllText(DataFile(userName + ".user")), _saveFormat);
	}

	public void DeleteUser(string userName)
	{
		File.Delete(DataFile(userName + ".user"));
	}

	public List<string> GetUserNames()
	{
		return Directory.GetFiles(DataFile(""), "*.user")
			.Select(Path.GetFileNameWithoutExtension).OrderBy(userName => userName).ToList();
	}

	public void SaveCurrentUserData()
	{
		File.WriteAllText(DataFile(CurrentUserData.name + ".user"), JsonSerializer.Serialize(CurrentUserData, _saveFormat));
	}

	public void ResetCurrentUserData()
	{
		CreateNewUser(CurrentUserData.name);
	}

	public void PrintCurrentUserData()
	{
		Debug.Log(JsonSerializer.Serialize(CurrentUserData, _saveFormat));
	}

	public Module GetStartupModuleForCurrentUser()
	{
		return CurrentUserData.lastModule;
	}

	public void SetSFX(Boolean value)
	{
		CurrentUserData.sfx = value;
		SaveCurrentUserData();
	}

	public void SetMusic(Boolean value)
	{
		CurrentUserData.music = value;
		SaveCurrentUserData();
	}

	public void SetCaptions(Boolean value)
	{
		CurrentUserData.captions = value;
		SaveCurrentUserData();
	}

	public void SetDebugStatus(Boolean value)
	{
		ShowDebugContent = value;
	}

	/// <summary>
	/// Kept beside the users' files, for every user.
	/// </summary>
	public Boolean HavePlayedIntro()
	{
		return File.Exists(DataFile("intro.played"));
	}

	public void SetIntroAsPlayed()
	{
		File.WriteAllText(DataFile("intro.played"), "");
	}

	public void IntroDone()
	{
		MainController.Instance.LoadModule(moduleAfterIntro);
	}
}
