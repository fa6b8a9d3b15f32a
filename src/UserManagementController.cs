using System;
using UnityEngine;
using UnityEngine.UI;

public class UserManagementController : MonoBehaviour
{
	public event Action newUserCreated;
	public event Action userSelected;
	public event Action userCancelled;
	public event Action userDeleted;
	public event Action viewIntro;

	[SerializeField] private Text _userList;

	public void Show()
	{
		this.gameObject.SetActive(true);
		_userList.text = String.Join("\n", DataManager.Instance.GetUserNames());
	}

	public void OnNewUser(string typedName)
	{
		DataManager.Instance.CreateNewUser(typedName);
		if (newUserCreated != null)
			newUserCreated();
	}

	public void OnSelectUser(string userName)
	{
		DataManager.Instance.LoadUser(userName);
		if (userSelected != null)
			userSelected();
	}

	public void OnDeleteUser(string userName)
	{
		DataManager.Instance.DeleteUser(userName);
		Show();
		if (userDeleted != null)
			userDeleted();
	}

	public void OnCancel()
	{
		if (userCancelled != null)
			userCancelled();
	}

	public void OnViewIntro()
	{
		if (viewIntro != null)
			viewIntro();
	}
}
