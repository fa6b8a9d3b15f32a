using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HUDController : MonoBehaviour
{
	public static HUDController Instance { get; private set; }

	[SerializeField] private UserManagementController _userManagement;
	[SerializeField] private DialogBoxController _dialog;
	[SerializeField] private Text _captionText;

	void Awake()
	{
		Instance = this;
	}

	public UserManagementController ShowUserManagement(UserManagementMode mode)
	{
		_userManagement.Show();
		return _userManagement;
	}

	public void HideUserManagement()
	{
		_userManagement.gameObject.SetActive(false);
	}

	public DialogBoxController ShowDialog(String message, List<String> buttons)
	{
		_dialog.Show(message, buttons);
		return _dialog;
	}

	public void HideDialog()
	{
		_dialog.gameObject.SetActive(false);
	}

	/// <summary>
	/// Null hides the caption.
	/// </summary>
	public void SetCaption(string caption)
	{
		_captionText.text = caption;
		_captionText.gameObject.SetActive(caption != null);
	}
}
