// Stand-in for the movie-clip plug-in (pumpkin): the art is missing, so a clip is blank, with only its
// frame labels, a playhead and named children. The engine stand-in moves every clip one frame a frame.
using System;
using System.Collections.Generic;
using pumpkin.events;

namespace pumpkin.events
{
	public class CEvent
	{
		public const string ENTER_FRAME = "enterFrame";
	}
}

namespace pumpkin.display
{
	public class MovieClip
	{
		internal static readonly List<MovieClip> all = new List<MovieClip>();
		private readonly string[] _frameLabels;
		private readonly List<MovieClip> _children = new List<MovieClip>();
		private event Action<CEvent> _enterFrame;
		private bool _playing;

		public string name;
		public int currentFrame { get; private set; }

		// A frame an entry, counted from 0; null leaves a frame unlabelled.
		public MovieClip(params string[] frameLabels)
		{
			_frameLabels = frameLabels;
			all.Add(this);
		}

		public string currentFrameLabel => _frameLabels[currentFrame];

		public void gotoAndPlay(string label)
		{
			currentFrame = Array.IndexOf(_frameLabels, label);
			_playing = true;
		}

		public void gotoAndStop(int frame)
		{
			currentFrame = frame;
			_playing = false;
		}

		public void stop() => _playing = false;

		// How the art would add a named child.
		public void addChild(MovieClip child) => _children.Add(child);

		public T getChildByName<T>(string name) where T : MovieClip => _children.Find(c => c.name == name) as T;

		public void removeChildInternal(MovieClip child) => _children.Remove(child);

		public void addEventListener(string type, Action<CEvent> listener)
		{
			if (type == CEvent.ENTER_FRAME) _enterFrame += listener;
		}

		public void removeEventListener(string type, Action<CEvent> listener)
		{
			if (type == CEvent.ENTER_FRAME) _enterFrame -= listener;
		}

		// Moves a playing playhead on, after the last frame back to the first, then calls the listeners.
		internal void NextFrame()
		{
			if (_playing) currentFrame = (currentFrame + 1) % _frameLabels.Length;
			_enterFrame?.Invoke(new CEvent());
		}
	}
}
