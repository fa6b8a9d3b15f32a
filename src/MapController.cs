using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapController : ModuleControllerBase
{
	[SerializeField] private OptionsController _options;
	[SerializeField] private List<Module> _locationModules;
	[SerializeField] private List<Button> _locationButtons;
	[SerializeField] private GameObject _logPanel;

	void Start()
	{
		_options.SetParent(this);
		UpdateButtonStates();
	}

	/// <summary>
	/// A location opens once it has been visited or zoombinis wait there.
	/// </summary>
	public void UpdateButtonStates()
	{
		UserData user = DataManager.Instance.CurrentUserData;
		for (int i = 0; i < _locationButtons.Count; i++)
		{
			Module module = _locationModules[i];
			_locationButtons[i].interactable = user.visitedModules.Contains(module) || user.CountZoombinisAtSite(module) > 0;
		}
	}

	public void CheatVisitAll()
	{
		foreach (Module module in _locationModules)
		{
			DataManager.Instance.CurrentUserData.SetVisited(module);
		}
		DataManager.Instance.SaveCurrentUserData();
	}

	public void OnLogButton()
	{
		_logPanel.SetActive(true);
	}
}
