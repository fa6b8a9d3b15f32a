using pumpkin.display;
using System;
using pumpkin.events;
using UnityEngine;

/// <summary>
/// Controls the peg and chain animations of the gate
/// </summary>
public class GateAnimationController : SortedEntityAnimationController {

	const string pegClipName = "peg_{0}";
	const string holeClipName = "hole_{0}";

	const string startFrameFormat = "peg{0}";
	const string endFrameFormat = "peg{0}_end";
	const string crashStartFrameName = "chain";
	const string crashEndFrameName = "chain_end";
	
	private Action _savedAction;

	int _maxPegCount;
	public int MaxPegCount
	{
		get
		{
			return _maxPegCount;
		}
		set
		{
			_maxPegCount = value;

			UpdatePegAndHoleDisplay();
		}
	}

	public void UpdatePegAndHoleDisplay()
	{
		MovieClip clip = Clip;
		
		// Only pegs and holes 4 to 6 can be removed, so at least pegs 0 to 3 always stay; with a
		// max of 5, only index 5 and 6 go.
		for(int i=4; i<7; i++)
		{
			// pegs go missing from the top
			string pegName = string.Format(pegClipName, i);
			MovieClip pegClip = clip.getChildByName<MovieClip>(pegName);
			if(pegClip != null && i >= _maxPegCount)
			{
				// Removal is permanent for this clip instance, so raising MaxPegCount later does
				// not bring pegs back.
				clip.removeChildInternal(pegClip);
			}
			
			// holes go missing from the top
			string holeName = string.Format(holeClipName, i);
			MovieClip holeClip = clip.getChildByName<MovieClip>(holeName);
			if(holeClip != null && i >= _maxPegCount)
			{
				clip.removeChildInternal(holeClip);
			}
		}
	}

	public void PlayGateAnimation( int pegIndex, Action callback = null)
	{
		// Only one callback is kept; starting another animation before this one ends replaces the
		// earlier callback.
		_savedAction = callback;

		// starts counting at 1
		var startFrame = string.Format(startFrameFormat, pegIndex + 1);
		var endFrame = string.Format( endFrameFormat, pegIndex + 1);

		GoToAndPlay( startFrame, endFrame, false, InternalCallback );

		// watch for ENTER_FRAME events so some things can happen while the animation is playing
		Clip.addEventListener( CEvent.ENTER_FRAME, OnEnterFrame );
	}

	public void PlayGateCrash( Action callback = null )
	{
		_savedAction = callback;
		
		GoToAndPlay( crashStartFrameName, crashEndFrameName, false, InternalCallback );
		
		// watch for ENTER_FRAME events so some things can happen while the animation is playing
		Clip.addEventListener( CEvent.ENTER_FRAME, OnEnterFrame );
	}
	
	private void InternalCallback( )
	{
		// The frame listener is removed before the callback so a callback that starts a new
		// animation adds a fresh listener.
		Clip.removeEventListener( CEvent.ENTER_FRAME, OnEnterFrame );

		// Cleared before the call, so a callback that starts the next animation keeps that one's
		// callback.
		Action savedAction = _savedAction;
		_savedAction = null;
		if(savedAction != null)
		{
			savedAction();
		}
	}

	/// <summary>
	/// Called on every frame from the animation movieclip, so you can do mid-animation things
	/// </summary>
	public void OnEnterFrame( CEvent e )
	{
		// Reapplied each frame because playing the timeline can bring removed pegs and holes back
		// onscreen.
		UpdatePegAndHoleDisplay();
	}
}
