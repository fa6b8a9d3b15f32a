using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the sprite beside it out and in.
/// </summary>
public class SpriteFader : MonoBehaviour
{
	[SerializeField] private float _fadeTime = 0.5f;

	public IEnumerator DoSingleBlink()
	{
		yield return StartCoroutine(Fade(false));
		yield return StartCoroutine(Fade(true));
	}

	/// <summary>
	/// Keeps fading out and in until started again; fadeInFirst says which way it starts.
	/// </summary>
	public void StartFadeLoop(bool fadeInFirst)
	{
		StopAllCoroutines();
		StartCoroutine(FadeLoop(fadeInFirst));
	}

	private IEnumerator FadeLoop(bool fadeIn)
	{
		while (true)
		{
			yield return StartCoroutine(Fade(fadeIn));
			fadeIn = !fadeIn;
		}
	}

	private IEnumerator Fade(bool fadeIn)
	{
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		Color color = sprite.color;
		for (float time = 0f; time < _fadeTime; time += Time.deltaTime)
		{
			color.a = fadeIn ? time / _fadeTime : 1f - time / _fadeTime;
			sprite.color = color;
			yield return null;
		}
		color.a = fadeIn ? 1f : 0f;
		sprite.color = color;
	}
}
