/*
 * Plays clips through six audio sources, each with its own clip array picked by index. obj holds
 * the instance stored in Awake. Every play call goes through PlayClip, which sets the clip and
 * looping and starts playback after a delay in seconds. ismutesound silences every source except
 * music, and ismutemusic is checked only by EnableMusic.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager obj;
	public static bool ismutemusic;
	public static bool ismutesound;

	public AudioSource musicSource;
	public AudioClip[] musicClips;
	public AudioSource bikeSource;
	public AudioClip[] bikeClips;
	public AudioSource groundSource;
	public AudioClip[] groundClips;
	public AudioSource source1;
	public AudioClip[] source1Clips;
	public AudioSource source2;
	public AudioClip[] source2Clips;
	public AudioSource source3;
	public AudioClip[] source3Clips;

	void Awake()
	{
		obj = this;
	}

	// Sounds other than the music stay silent while muted.
	void PlayClip(AudioSource source, AudioClip clip, float delay, bool loop)
	{
		if (ismutesound && source != musicSource)
			return;
		source.clip = clip;
		source.loop = loop;
		// PlayDelayed restarts the source with the new clip, cutting off whatever that source was
		// playing.
		source.PlayDelayed(delay);
	}

	public void EnableMusic()
	{
		if (ismutemusic)
			return;
		// Music always uses the first clip, looped.
		PlayClip(musicSource, musicClips[0], 0, true);
	}

	public void EnableSounds()
	{
		// No sound source is switched off, so there is nothing to switch back on.
	}

	public void StopBgM()
	{
		// Stopping ignores both mute flags.
		musicSource.Stop();
	}

	public void stopBikeSound()
	{
		bikeSource.Stop();
	}

	public void playBikeSound(int index, float delay, bool loop)
	{
		// index must lie within bikeClips, or the lookup throws before anything plays.
		PlayClip(bikeSource, bikeClips[index], delay, loop);
	}

	public void playBikeGroundSound(int index, float delay, bool loop)
	{
		PlayClip(groundSource, groundClips[index], delay, loop);
	}

	public void PlaySource1Clip(int index, float delay = 0)
	{
		PlayClip(source1, source1Clips[index], delay, false);
	}

	public void PlaySource2Clip(int index, float delay)
	{
		PlayClip(source2, source2Clips[index], delay, false);
	}

	public void PlaySource3Clip(int index, float delay, string label)
	{
		PlayClip(source3, source3Clips[index], delay, false);
	}
}
