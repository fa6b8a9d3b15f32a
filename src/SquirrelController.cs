/*
 * Drives a squirrel built from two animation controllers, an intro one and a game one, and keeps
 * only the one in use active. Frame labels are built from the level, the step and random indices.
 * Both controllers' spoken-text events are routed to closed captioning from Start until OnDestroy.
 */
using pumpkin.display;
using pumpkin.events;
using UnityEngine;
using System;

/// <summary>
/// Squirrel controller.
/// </summary>
public class SquirrelController : MonoBehaviour {

	[SerializeField] SortedEntityAnimationController _intro;
	[SerializeField] SortedEntityAnimationController _game;

	/// <summary>
	/// Intro is 0 indexed but animations are 1 indexed
	/// </summary>
	public void PlayIntroAnimation(int level = 0, int step = 1, Action callback = null) {
		var format = "open{0}p{1}";
		// Level 0 step 1 gives frames open1p1 to open1p1_end on the intro controller, and any step
		// other than 1 plays on the game controller.
		var startFrame = string.Format(format, level+1, step);
		var endFrame = startFrame + "_end";

		_intro.gameObject.SetActive(step == 1);
		_game.gameObject.SetActive(step == 2);

		if(step == 1)
		{
			_intro.GoToAndPlay(startFrame, endFrame, false, callback);
			return;
		}

		_game.GoToAndPlay(startFrame, endFrame, false, callback);
	}

	public void StopAndExitScreen(){
		if(_intro.gameObject.activeSelf){
			_intro.SetFrameAndStop(0);			
		}
		if(_game.gameObject.activeSelf){
			_game.SetFrameAndStop(0);			
		}
	}

	public void PlayCompleteAnimation( int level, bool success, Action callback = null )
	{
		_intro.gameObject.SetActive( false );
		_game.gameObject.SetActive( true );

		if( success )
		{
			// From level 3 up, success plays nothing and calls the callback at once. Below level
			// 3, one of success1 to success3 is picked, because the integer Range excludes its
			// upper bound.
			if( level < 3 )
			{
				int successAnimationIndex = UnityEngine.Random.Range(1,4);
				var successAnimationName = string.Format("success{0}", successAnimationIndex);
				var successAnimationEndFrame = successAnimationName + "_end";

				_game.GoToAndPlay( successAnimationName, successAnimationEndFrame, false, callback );
			}
			else
			{
				if( callback != null )
				{
					callback();
				}
			}
			return;
		}

		// Picks failure1 to failure4, with 3 replaced by success2. Level 3 always uses failure2
		// and first moves the game clip to the Below sorting layer.
		int failureAnimationIndex = UnityEngine.Random.Range(1,5);
		var animationName = string.Format("failure{0}", failureAnimationIndex);
		if(failureAnimationIndex == 3){
			animationName = "success2";
		}
		if(level == 3){
			
			_game._sortingLayerName = "Below";
			_game._orderInLayer = -1;
			_game.UpdateLayerSorting();
			animationName = "failure2";
		}
		var animationEndFrame = animationName + "_end";
		_game.GoToAndPlay( animationName, animationEndFrame, false, callback );
	}

	void Start()
	{
		_intro.onSpokenTextStart += OnShowCaption;
		_game.onSpokenTextStart += OnShowCaption;

		_intro.onSpokenTextStop += OnHideCaption;
		_game.onSpokenTextStop += OnHideCaption;
	}

	void OnDestroy()
	{
		_intro.onSpokenTextStart -= OnShowCaption;
		_game.onSpokenTextStart -= OnShowCaption;

		_intro.onSpokenTextStop -= OnHideCaption;
		_game.onSpokenTextStop -= OnHideCaption;
	}

	private void OnShowCaption( string filename)
	{
		MainController.Instance.CheckForClosedCaptioning(filename);
	}

	private void OnHideCaption(string filename)
	{
		MainController.Instance.HideClosedCaptioning(filename);
	}
}
