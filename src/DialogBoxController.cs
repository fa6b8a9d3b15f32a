using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogBoxController : MonoBehaviour
{
	public delegate void DialogBoxButtonEvent(Int32 buttonIndex);
	public event DialogBoxButtonEvent dialogBoxButtonEvent;

	[SerializeField] private Text _messageText;
	[SerializeField] private List<Button> _buttons;

	/// <summary>
	/// One button per label; buttons beyond the labels are hidden.
	/// </summary>
	public void Show(String message, List<String> labels)
	{
		this.gameObject.SetActive(true);
		_messageText.text = message;
		for (Int32 i = 0; i < _buttons.Count; i++)
		{
			_buttons[i].gameObject.SetActive(i < labels.Count);
			_buttons[i].GetComponentInChildren<Text>().text = i < labels.Count ? labels[i] : "";
		}
	}

	public void OnButtonClicked(Int32 buttonIndex)
	{
		if (dialogBoxButtonEvent != null)
			dialogBoxButtonEvent(buttonIndex);
	}
}
