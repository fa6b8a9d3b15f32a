/*
 * Builds the intro scene under different screens and user settings and checks the camera size, the
 * Skip button, which plain or captioned movie plays with its own audio, and the single load of the
 * next module when the video ends or Skip is pressed.
 */
using UnityEngine;
using Xunit;

public class IntroTests : GameTest
{
	[Fact]
	public void SkipShowsOnceTheIntroIsPlayedAndTheCameraFitsTheAspect()
	{
		Start(false);
		// Each expected size is 1024 × height ÷ width, e.g. 1024 × 1080 ÷ 1920 = 576; Skip stays
		// hidden only on the first pass, before the intro is marked played.
		foreach (var (width, height, size) in new[] { (1920, 1080, 576f), (1280, 800, 640f), (1024, 768, 768f) })
		{
			Screen.SetResolution(width, height, true);
			Scene.BuildIntro();
			Engine.RunFrames();
			Assert.Equal((size, width != 1920), (Scene.Find<Camera>("Intro camera").orthographicSize, Shown("Skip")));
			dm.SetIntroAsPlayed();
		}
	}

	[Fact]
	public void CaptionedVideoPlaysInTheUsersLanguage()
	{
		Start(false);
		foreach (var (captions, language, movie) in new[] { (false, Language.SPANISH, "Intro movie"),
			(true, Language.ENGLISH, "English captioned movie"), (true, Language.SPANISH, "Spanish captioned movie") })
		{
			dm.SetCaptions(captions);
			dm.CurrentUserData.language = language;
			Scene.BuildIntro();
			Engine.RunFrames();
			MovieTexture shown = (MovieTexture)Scene.Find<MeshRenderer>("Video").material.mainTexture;
			AudioSource audio = Scene.Find<AudioSource>("Video");
			Assert.Equal((movie, true, shown.audioClip, true), (shown.name, shown.isPlaying, audio.clip, audio.isPlaying));
		}
	}

	[Fact]
	public void EndOfTheVideoLoadsTheNextModuleOnceAndSkipLoadsItAtOnce()
	{
		Start(false);
		dm.moduleAfterIntro = Module.ShadeTree;
		Scene.BuildIntro();
		// The video ends between frames 20 and 21: nothing is loaded after 19, ShadeTree and the
		// played flag are set after 21, and later frames load nothing more.
		Engine.RunFrames(19);
		Assert.Null(Application.loadedLevelName);
		Engine.RunFrames(2);
		Assert.Equal(("ShadeTree", true), (Application.loadedLevelName, dm.HavePlayedIntro()));
		Application.LoadLevel("Zoombiniville");
		Engine.RunFrames(5);
		Assert.Equal("Zoombiniville", Application.loadedLevelName);

		Scene.BuildIntro();
		Engine.RunFrames();
		Scene.Find<IntroController>("Intro").OnPlayClick();
		Assert.Equal("ShadeTree", Application.loadedLevelName);
	}
}
