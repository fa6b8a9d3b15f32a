/*
 * Drives the options panel. SetParent must run first, because it caches the data manager and the
 * map and copies the current user's settings into the toggles; most handlers use _dm without
 * checking for null. Toggle handlers write settings through the data manager. A language change
 * saves the user, relabels the panel and raises languageChanged. Changing user opens the
 * user-management screen and stays subscribed to its events until a finishing handler
 * unsubscribes. Developer handlers add cheat parties, raise path levels or mark sites visited,
 * then refresh the map's buttons. Quitting asks for confirmation in a dialog first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class OptionsController : MonoBehaviour
{
	public delegate void LanguageChanged();
	/// <summary>
	/// Raised after the new language is saved and this panel is relabelled.
	/// </summary>
	public event LanguageChanged languageChanged;

	public delegate void LevelsChanged();
	/// <summary>
	/// Raised after a cheat path-level increase, once the indicators here are refreshed.
	/// </summary>
	public event LevelsChanged levelsChanged;

	private DataManager _dm;

	[SerializeField] private Text _titleText;
	[SerializeField] private Button _userButton;
	[SerializeField] private Button _quitButton;
	[SerializeField] private Button _creditsButtons;	
	
	[SerializeField] private GameObject _audioElements;
	[SerializeField] private Toggle _sfxToggle;
	[SerializeField] private Toggle _musicToggle;

	[SerializeField] private GameObject _languageElements;
	[SerializeField] private Toggle _englishToggle;
	[SerializeField] private Toggle _spanishToggle;
	[SerializeField] private Toggle _captionsToggle;
	/// <summary>
	/// When false, SetParent hides the language group and UpdateScreenText skips relabelling its
	/// toggles.
	/// </summary>
	[SerializeField] private Boolean _showLanguageElements = true;

	[SerializeField] private GameObject _developerElements;
	[SerializeField] private Toggle _debugToggle;
	
	/// <summary>
	/// Entry n shows the level of path n; null or inactive entries are skipped.
	/// </summary>
	[SerializeField] private Text[] _levelIndicators;

	private MapController _map;
	private UserManagementController _umc;

	private DialogBoxController _dialog;

	public void SetParent (MapController map)
	{
		_map = map;
		_dm = DataManager.Instance;

		// The sfx and music toggles are required; each later control is null-checked because it is
		// optional.
		_sfxToggle.isOn = _dm.CurrentUserData.sfx;
		_musicToggle.isOn = _dm.CurrentUserData.music;

		if (_developerElements != null)
		{
			_developerElements.SetActive(_dm.ShowDebugContent);
		}

		if (_englishToggle != null)
		{
			_englishToggle.isOn = (_dm.CurrentUserData.language == Language.ENGLISH);
		}

		if (_spanishToggle != null)
		{
			_spanishToggle.isOn = (_dm.CurrentUserData.language == Language.SPANISH);
		}

		if (_captionsToggle != null)
		{
			_captionsToggle.isOn = _dm.CurrentUserData.captions;
			// Captions can be changed only in English; in Spanish, OnLanguageToggle forces them on
			// and locks the toggle.
			_captionsToggle.interactable = (_dm.CurrentUserData.language == Language.ENGLISH);
		}

		if (_debugToggle != null)
		{
			_debugToggle.isOn = _dm.ShowDebugContent;
		}

		if (_languageElements != null )
		{
			_languageElements.SetActive(_showLanguageElements);
		}

		if ( _quitButton != null )
		{
			_quitButton.gameObject.SetActive(true);
		}

	}

	/// <summary>
	/// The panel is activated before relabelling because UpdateScreenText does nothing while it is
	/// inactive.
	/// </summary>
	public void Show()
	{
		this.gameObject.SetActive(true);
		UpdateScreenText();		
	}

	public void Hide()
	{
		this.gameObject.SetActive(false);
	}
	
	public bool IsVisible()
	{
		return this.gameObject.activeSelf;
	}

	public void UpdateScreenText()
	{
		if (this.gameObject.activeSelf)
		{
			_titleText.text = _dm.GetGameString("Options_Title").ToUpper();
			_userButton.GetComponentInChildren<Text>().text = _dm.GetGameString("Change_User").ToUpper();
			
			// The quit and credits labels are set only while those buttons are shown.
			if ( _quitButton != null && _quitButton.gameObject.activeSelf )
			{
				_quitButton.GetComponentInChildren<Text>().text = _dm.GetGameString("Quit_Btn").ToUpper();				
			}
			
			if( _creditsButtons != null && _creditsButtons.gameObject.activeSelf )
			{
				_creditsButtons.GetComponentInChildren<Text>().text = _dm.GetGameString("Credits").ToLower();								
			}
			
			_sfxToggle.GetComponentInChildren<Text>().text = _dm.GetGameString("Options_SFX");
			_musicToggle.GetComponentInChildren<Text>().text = _dm.GetGameString("Options_Music");

			// The language toggles themselves are not null-checked here, only the group that holds
			// them.
			if (_languageElements != null && _showLanguageElements)
			{
				_englishToggle.GetComponentInChildren<Text>().text = _dm.GetGameString("Options_Lang_English");
				_spanishToggle.GetComponentInChildren<Text>().text = _dm.GetGameString("Options_Lang_Spanish");
				_captionsToggle.GetComponentInChildren<Text>().text = _dm.GetGameString("Options_Captions");
			}

		}
	}

	public void OnChangeUser()
	{
		// The outgoing user's data is saved before the user-management screen can switch users.
		_dm.SaveCurrentUserData();

		UserManagementMode mode = UserManagementMode.LOAD;
		// Each subscription here is removed in CleanUpUserManagement. Every exit path except
		// delete must call it, or a second OnChangeUser would subscribe a second time.
		_umc = HUDController.Instance.ShowUserManagement(mode);
		_umc.newUserCreated += OnNewUserCreated;
		_umc.userSelected += OnUserSelected;
		_umc.userCancelled += OnUserCancelled;
		_umc.userDeleted += OnUserDeleted;
		_umc.viewIntro += OnViewIntro;

	}

	/// <summary>
	/// After _umc is cleared this does nothing, so repeated calls have no effect.
	/// </summary>
	private void CleanUpUserManagement()
	{
		if (_umc != null)
		{
			_umc.newUserCreated -= OnNewUserCreated;
			_umc.userSelected -= OnUserSelected;
			_umc.userCancelled -= OnUserCancelled;
			_umc.userDeleted -= OnUserDeleted;
			_umc.viewIntro -= OnViewIntro;
			_umc = null;
		}
	}

	private void OnNewUserCreated()
	{
		HUDController.Instance.HideUserManagement();
		CleanUpUserManagement();
		LogGameSessionStart();
		
		// A new user always starts at ZoombiniIsle, while OnUserSelected resumes at the module the
		// data manager picks for that user.
		MainController.Instance.LoadModule(Module.ZoombiniIsle);
	}

	private void OnUserSelected()
	{
		HUDController.Instance.HideUserManagement();
		CleanUpUserManagement();
		LogGameSessionStart();

		Module newCampsite = _dm.GetStartupModuleForCurrentUser();
		MainController.Instance.LoadModule(newCampsite);
	}

	private void OnUserDeleted()
	{
	}

	private void OnUserCancelled()
	{
		HUDController.Instance.HideUserManagement();
		CleanUpUserManagement();
	}


	/// <summary>
	/// Sends a session-start event. Its details are the current user's Zoombini counts at the three
	/// campsites and the highest unlocked level, all as strings.
	/// </summary>
	private void LogGameSessionStart()
	{
		Dictionary<string,string> details = new Dictionary<string, string>();
		
		details["zoombinivilleCount"] = _dm.CurrentUserData.CountZoombinisAtSite(Module.Zoombiniville).ToString();
		details["shelterrockCount"] = _dm.CurrentUserData.CountZoombinisAtSite(Module.ShelterRock).ToString();
		details["shadetreeCount"] = _dm.CurrentUserData.CountZoombinisAtSite(Module.ShadeTree).ToString();
		details["highestLevel"] = _dm.CurrentUserData.pathLevels.GetHighestLevelUnlocked().ToString();
		
		MainController.Instance.DataArcadeLog( ZMBLogEventType.GAME_SESSION_START, details);
		
	}

	private void OnViewIntro()
	{
		HUDController.Instance.HideUserManagement();
		CleanUpUserManagement();

		// Tells the data manager to return to the map after the intro ends.
		_dm.moduleAfterIntro = Module.Map;
		MainController.Instance.PlayIntro();
	}

	public void OnResetUserDataTapped()
	{
		_dm.ResetCurrentUserData();
		// The map's buttons are refreshed so they reflect the reset data.
		_map.UpdateButtonStates();
	}

	public void OnPrintUserDataTapped()
	{
		_dm.PrintCurrentUserData();
	}

	public void OnSFXToggle(Boolean value)
	{
		// Ignored before SetParent, while _dm is still null.
		if (_dm != null)
		{
			_dm.SetSFX(value);
		}
	}

	public void OnMusicToggle(Boolean value)
	{
		if (_dm != null)
		{
			_dm.SetMusic(value);
		}
	}

	/// <summary>
	/// Any toggle other than English selects Spanish. English clears captions and unlocks their
	/// toggle; Spanish turns captions on and locks it.
	/// </summary>
	public void OnLanguageToggle(BaseEventData e)
	{
		// The selected object must carry a Toggle, so this handler expects to be raised from one
		// of the language toggles.
		Toggle whichTog = e.selectedObject.GetComponent<Toggle>();

		if (whichTog == _englishToggle)
		{
			_dm.CurrentUserData.language = Language.ENGLISH;
			this.OnCaptionsToggle(false);
			_captionsToggle.isOn = false;
			_captionsToggle.interactable = true;
		}
		else
		{
			_dm.CurrentUserData.language = Language.SPANISH;
			this.OnCaptionsToggle(true);
			_captionsToggle.isOn = true;
			_captionsToggle.interactable = false;
		}

		// The language is saved and the panel relabelled before listeners are told of the change.
		_dm.SaveCurrentUserData();
		this.UpdateScreenText();

		if( languageChanged != null )
			languageChanged();
	}

	public void OnCaptionsToggle(Boolean value)
	{
		if (_dm != null)
		{
			_dm.SetCaptions(value);
		}
	}

	public void OnDebugToggle(Boolean value)
	{
		if (_dm != null)
		{
			_dm.SetDebugStatus(value);
		}
	}

	public void VisitAll()
	{
		// Developer cheat: the map marks every site visited, then its buttons are refreshed.
		_map.CheatVisitAll();
		_map.UpdateButtonStates();
	}

	public void AddSixeenShelterRock()
	{
		AddSixteen(Module.ShelterRock);
	}

	public void AddSixteenShadeTree()
	{
		AddSixteen(Module.ShadeTree);
	}

	/// <summary>
	/// Unlike AddSixteen, this builds a new party and registers it with the Zoombiniville state
	/// instead of filling an existing party.
	/// </summary>
	public void AddSixteenZoombiniville()
	{
		TravelParty cheatParty = new TravelParty();

		List<Zoombini> cheatSet = Zoombini.GenerateRandomSet(16, null);
		foreach( Zoombini zee in cheatSet )
		{
			// The returned index is what the party stores, not the Zoombini object.
			Int32 index = _dm.CurrentUserData.createdZoombinis.AddNewZoombini(zee);
			cheatParty.AddToParty(index);
			
		}
		
		_dm.CurrentUserData.zoombinivilleState.AddNewParty(cheatParty);		
		
		_map.UpdateButtonStates();		
	}

	
	/// <summary>
	/// Any module other than ShadeTree falls back to the Shelter Rock party.
	/// </summary>
	private void AddSixteen(Module whichCampsite)
	{
		TravelParty cheatParty = _dm.CurrentUserData.shelterRockParty;
		if (whichCampsite == Module.ShadeTree)
		{
			cheatParty = _dm.CurrentUserData.shadeTreeParty;
		}

		List<Zoombini> cheatSet = Zoombini.GenerateRandomSet(16, null);
		foreach( Zoombini zee in cheatSet )
		{
			Int32 index = _dm.CurrentUserData.createdZoombinis.AddNewZoombini(zee);
			cheatParty.AddToParty(index);

		}

		_map.UpdateButtonStates();
		
	}

	public void ShowLog()
	{
		_map.OnLogButton();
	}

	public void ChangePathLevel(Int32 path)
	{
		// The level is raised through the user's path levels; the indicators and levelsChanged
		// listeners are then updated.
		_dm.CurrentUserData.pathLevels.CheatIncrementPathLevel(path);
		
		UpdatePathLevels();
		
		if( levelsChanged != null )
			levelsChanged();
	}

	public void UpdatePathLevels()
	{
		for(Int32 number = 0; number < _levelIndicators.Length; number++)
		{
			Text txt = _levelIndicators[number];
			if (txt != null && txt.gameObject.activeSelf)
			{
				_levelIndicators[number].text = _dm.CurrentUserData.pathLevels.GetLevelForPath(number).ToString();
			}			
		}
	}


	public void OnDismiss ()
	{
		MainController.Instance.PlayUIClick();
		Hide();
	}


	public void OnQuitButton()
	{
		List<String> buttons = new List<String>(){DataManager.Instance.GetGameString("Yes_Btn"),
													DataManager.Instance.GetGameString("No_Btn")};

		_dialog = HUDController.Instance.ShowDialog(DataManager.Instance.GetGameString("Quit_Confirm"), buttons);
		// OnQuitConfirm removes this subscription on any answer, so repeated quit requests do not
		// stack handlers.
		_dialog.dialogBoxButtonEvent += OnQuitConfirm;
	}

	private void OnQuitConfirm(Int32 buttonIndex)
	{
		_dialog.dialogBoxButtonEvent -= OnQuitConfirm;
		_dialog = null;
		
		HUDController.Instance.HideDialog();
		
		// Index 0 is "Yes" because it comes first in the button list.
		if (buttonIndex == 0)
		{
			Application.Quit();
		}
	}

}
