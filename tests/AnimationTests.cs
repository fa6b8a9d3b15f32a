/*
 * Steps the animation controllers through labelled clips with Engine.RunFrames, checking labels,
 * active objects, sorting, child clips and when callbacks fire. Entity builds each clip from
 * three-frame segments, and Squirrel builds the main scene first so the Caption object its caption
 * test reads already exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pumpkin.display;
using UnityEngine;
using Xunit;

public class AnimationTests : GameTest
{
	/// <summary>A blank clip of segments, each its start label, an unlabelled frame and its end label.</summary>
	static T Entity<T>(string name, params string[] starts) where T : EntityAnimationController
	{
		T entity = Scene.Add<T>(name);
		entity.gameObject.AddComponent<MeshRenderer>();
		// For starts roar and pawLift the frames are roar, null, roar_end, pawLift, null,
		// pawLift_end, so a segment needs two frames to get from its start label to its end label.
		entity.Clip = new MovieClip(starts.SelectMany(start => new[] { start, null, start + "_end" }).ToArray());
		return entity;
	}

	static EntityAnimationController Intro => Scene.Find<EntityAnimationController>("Intro");
	static EntityAnimationController Game => Scene.Find<EntityAnimationController>("Game");

	/// <summary>The squirrel on the main scene, which shows its captions.</summary>
	SquirrelController Squirrel()
	{
		Start(false);
		string[] starts = { "open1p1", "open2p2", "success1", "success2", "success3", "failure1", "failure2", "failure4" };
		SquirrelController squirrel = Scene.Fill(Scene.Add<SquirrelController>("Squirrel"),
			"_intro", Entity<SortedEntityAnimationController>("Intro", starts), "_game", Entity<SortedEntityAnimationController>("Game", starts));
		Engine.RunFrames();
		return squirrel;
	}

	[Fact]
	public void GateDropsPegsOverTheMaxAndCallsBackAfterEachAnimation()
	{
		GateAnimationController gate = Entity<GateAnimationController>("Gate", "peg2", "chain");
		for (int i = 0; i < 7; i++)
		{
			gate.Clip.addChild(new MovieClip { name = "peg_" + i });
			gate.Clip.addChild(new MovieClip { name = "hole_" + i });
		}
		Func<string, bool> has = child => gate.Clip.getChildByName<MovieClip>(child) != null;
		// A cap of 5 keeps peg_0 to peg_4 and their holes and drops peg_5, hole_5 and peg_6.
		gate.MaxPegCount = 5;
		Assert.True(has("peg_0") && has("peg_4") && has("hole_4") && !has("peg_5") && !has("hole_5") && !has("peg_6"));

		List<string> calls = new List<string>();
		// The peg callback starts the crash, so "chain" can only follow "peg"; peg_6, added after
		// the call, is expected to be gone one frame later, so the cap is applied again during
		// play.
		gate.PlayGateAnimation(1, () => { calls.Add("peg"); gate.PlayGateCrash(() => calls.Add("chain")); });
		gate.Clip.addChild(new MovieClip { name = "peg_6" });
		Engine.RunFrames();
		Assert.False(has("peg_6"));
		// Four frames in all: the peg segment runs to its end, then the chain segment does, two
		// frames each.
		Engine.RunFrames(3);
		Assert.Equal(new[] { "peg", "chain" }, calls);
	}

	[Fact]
	public void LionPlaysItsPawLiftAndCallsBack()
	{
		LionAnimationController lion = Entity<LionAnimationController>("Lion", "roar", "pawLift");
		bool done = false;
		lion.PlayEndSequence(() => done = true);
		Engine.RunFrames();
		// The callback waits for the pawLift segment to reach pawLift_end, two frames after the
		// call.
		Assert.False(done);
		Engine.RunFrames();
		Assert.Equal((true, "pawLift_end"), (done, lion.Clip.currentFrameLabel));
	}

	[Fact]
	public void SquirrelIntroStepOneShowsTheIntroClipAndStepTwoTheGameClip()
	{
		SquirrelController squirrel = Squirrel();
		int calls = 0;
		squirrel.PlayIntroAnimation(0, 1, () => calls++);
		Assert.Equal((true, false, "open1p1"), (Intro.gameObject.activeSelf, Game.gameObject.activeSelf, Intro.Clip.currentFrameLabel));
		squirrel.PlayIntroAnimation(1, 2, () => calls++);
		Assert.Equal((false, true, "open2p2"), (Intro.gameObject.activeSelf, Game.gameObject.activeSelf, Game.Clip.currentFrameLabel));
		Engine.RunFrames(2);
		Assert.Equal(2, calls);
	}

	[Fact]
	public void SquirrelCompleteAnimationFitsTheResultAndTheLevel()
	{
		SquirrelController squirrel = Squirrel();
		Renderer game = Game.GetComponent<Renderer>();
		int calls = 0;
		squirrel.PlayCompleteAnimation(2, true, () => calls++);
		Assert.Matches("^success[123]$", Game.Clip.currentFrameLabel);
		Engine.RunFrames(2);
		squirrel.PlayCompleteAnimation(3, true, () => calls++);
		// At level 3 a success calls back at once, with no frames run.
		Assert.Equal(2, calls);

		squirrel.PlayCompleteAnimation(2, false);
		Assert.Matches("^(failure[124]|success2)$", Game.Clip.currentFrameLabel);
		squirrel.PlayCompleteAnimation(3, false, () => calls++);
		// A level 3 failure plays failure2 and moves the game renderer to sorting layer Below at
		// order -1.
		Assert.Equal(("failure2", "Below", -1), (Game.Clip.currentFrameLabel, game.sortingLayerName, game.sortingOrder));
		Engine.RunFrames(2);
		Assert.Equal(3, calls);
	}

	[Fact]
	public void SquirrelForwardsCaptionsAndStopsAtFrameZero()
	{
		SquirrelController squirrel = Squirrel();
		squirrel.PlayIntroAnimation(0, 1);
		Assert.False(Shown("Caption"));

		dm.SetCaptions(true);
		bool done = false;
		squirrel.PlayIntroAnimation(0, 1, () => done = true);
		Assert.Equal((true, "[The squirrel speaks]"), (Shown("Caption"), Label("Caption")));
		Engine.RunFrames(2);
		Assert.False(Shown("Caption"));

		squirrel.PlayIntroAnimation(0, 1, () => done = false);
		// Stopping returns the intro clip to frame 0 and drops the pending callback, so done keeps
		// its earlier true value.
		squirrel.StopAndExitScreen();
		Engine.RunFrames(3);
		Assert.Equal((0, true), (Intro.Clip.currentFrame, done));
	}

	[Fact]
	public void MultipartBodyKeepsItsDataAndStopsItsTweensWhenDestroyed()
	{
		MultipartBodyController body = Scene.Add<MultipartBodyController>("Body");
		Zoombini zee = new Zoombini();
		body.InitWithData(zee);
		Assert.Same(zee, body.Data);

		body.gameObject.AddComponent<iTween>();
		// The test expects destroying the body component to remove the iTween component left on
		// its game object.
		UnityEngine.Object.Destroy(body);
		Assert.Null(body.gameObject.GetComponent<iTween>());
	}
}
