/*
 * Plays the lion's paw-lift segment once and passes the caller's callback through for when it
 * ends.
 */
using pumpkin.events;
using UnityEngine;
using System;

public class LionAnimationController : SortedEntityAnimationController {

	const string animStartFrame = "pawLift";
	const string animEndFrame = "pawLift_end";

	public void PlayEndSequence(Action callback = null)
	{
		GoToAndPlay( animStartFrame, animEndFrame, false, callback );
	}
}
