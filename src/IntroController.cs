/*
 * Plays the intro movie in the main scene, sizing the camera to the screen and using a captioned
 * video when the current user has captions on. Update polls the movie, and once it stops, the
 * intro is recorded as played and reported done.
 */
using UnityEngine;

public class IntroController : ModuleControllerBase
{
	private DataManager _dm;

	[SerializeField] GameObject _videoObject;
	[SerializeField] GameObject _clickToSkip;

	[SerializeField] Texture _englishCaptionsVideo;	
	[SerializeField] Texture _spanishCaptionsVideo;	

	MovieTexture movie;

	void Start ()
	{
		if( CheckForMainScene() )
		{
			_dm = DataManager.Instance;

			_clickToSkip.SetActive( false );
			// The skip control appears only for users who have already seen the intro.
			if( _dm.HavePlayedIntro() ) {
				_clickToSkip.SetActive( true );
			}

			StartVideo();
		}
	}

	public void OnAnimationDone()
	{
		_dm.SetIntroAsPlayed();
		_dm.IntroDone();
	}

	public void OnPlayClick()
	{
		_dm.IntroDone();
	}

	protected override void Update( )
	{
		base.Update();

		// Once the movie stops, movie is cleared so OnAnimationDone runs only once.
		if( movie!=null)
		{
			if( movie.isPlaying==false)
			{
				movie = null;
				OnAnimationDone();
			}
		}
	}

	void StartVideo()
	{
		
		float aspect = (float)Screen.width / Screen.height;

		Camera camera = this.GetComponentInChildren<Camera>();

		// For example, 1920x1080 gives about 1.78 and size 576, 1280x800 gives 1.6 and size 640,
		// and 1024x768 gives about 1.33 and size 768.
		if( aspect >= 1.7 )
		{
			//aspect ratio of 1.7 and wider
			camera.orthographicSize = 576;
		}
		else if ( aspect >= 1.6 )
		{
		    //aspect ratio of 8 to 5 (1.6) and wider
			camera.orthographicSize = 640;
		}
		else
		{
		    //narrower than 16 to 10 aspect ratio
			camera.orthographicSize = 768;
		}

		Material m = _videoObject.GetComponent<MeshRenderer>().material;

		// With captions off the material's own texture plays, and users whose language is not
		// English get the Spanish video.
		if (DataManager.Instance != null && DataManager.Instance.CurrentUserData != null && DataManager.Instance.CurrentUserData.captions) {
			if (DataManager.Instance.CurrentUserData.language == Language.ENGLISH) {
				m.mainTexture = _englishCaptionsVideo as MovieTexture;
			} else {
				m.mainTexture = _spanishCaptionsVideo as MovieTexture;
			}
		}

		movie = m.mainTexture as MovieTexture;

		AudioSource audio = _videoObject.GetComponent<AudioSource>();
		audio.clip= movie.audioClip;

		movie.Play();
		audio.Play();
	}

}
