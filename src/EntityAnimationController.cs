using System;
using pumpkin.display;
using pumpkin.events;
using UnityEngine;

/// <summary>
/// Plays segments of the object's movie clip, from a start label to an end label where it loops back
/// or stops and calls back. The start label names the segment's spoken file.
/// </summary>
public class EntityAnimationController : MonoBehaviour
{
	public event Action<string> onSpokenTextStart;
	public event Action<string> onSpokenTextStop;

	public MovieClip Clip { get; set; }

	private string _startFrame;
	private string _endFrame;
	private bool _loop;
	private Action _callback;

	public void GoToAndPlay(string startFrame, string endFrame, bool loop, Action callback)
	{
		_startFrame = startFrame;
		_endFrame = endFrame;
		_loop = loop;
		_callback = callback;

		Clip.removeEventListener(CEvent.ENTER_FRAME, OnEnterFrame);
		Clip.addEventListener(CEvent.ENTER_FRAME, OnEnterFrame);
		Clip.gotoAndPlay(startFrame);

		if (onSpokenTextStart != null)
			onSpokenTextStart(startFrame);
	}

	public void SetFrameAndStop(int frame)
	{
		Clip.removeEventListener(CEvent.ENTER_FRAME, OnEnterFrame);
		Clip.gotoAndStop(frame);
	}

	private void OnEnterFrame(CEvent e)
	{
		if (Clip.currentFrameLabel != _endFrame)
		{
			return;
		}

		if (_loop)
		{
			Clip.gotoAndPlay(_startFrame);
			return;
		}

		Clip.stop();
		Clip.removeEventListener(CEvent.ENTER_FRAME, OnEnterFrame);
		if (onSpokenTextStop != null)
			onSpokenTextStop(_startFrame);

		// Cleared before the call, so a callback that plays the next segment keeps its own.
		Action callback = _callback;
		_callback = null;
		if (callback != null)
			callback();
	}
}
