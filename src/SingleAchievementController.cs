/*
 * Fills the name and description fields with an achievement's text; English shows the English
 * text, and any other language shows the Spanish text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleAchievementController : MonoBehaviour
{

	[SerializeField] private Text _nameField;
	[SerializeField] private Text _descriptionField;



	public void DisplayAchievement( Achievement a, Language lang = Language.ENGLISH )
	{
		if( lang == Language.ENGLISH)
		{
			_nameField.text = a.name_en;
			_descriptionField.text = a.description_en;			
		}
		else
		{
			_nameField.text = a.name_es;
			_descriptionField.text = a.description_es;					
		}
	}

}
