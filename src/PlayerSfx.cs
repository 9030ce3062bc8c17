/*
 * Start caches the AudioSource on the same object, and every play method goes through that cached
 * reference, so none may be called before Start has run. Effects use PlayOneShot, which layers a
 * clip over whatever the source is already playing. The music instead becomes the source's own
 * clip, and PlayMusicTrack and StopMusic set and clear the static flag that tells any caller
 * whether it is on.
 */
using UnityEngine;

/// <summary>
/// The player's sounds, one clip each, played on the player's audio source. MusicPlaying is true
/// from PlayMusicTrack until StopMusic.
/// </summary>
public class PlayerSfx : MonoBehaviour
{
	public static bool MusicPlaying;
	public AudioClip Whoosh;
	public AudioClip PickUp;
	public AudioClip Twinkle;
	public AudioClip OpenInventory;
	public AudioClip CloseInventory;
	public AudioClip TorchOn;
	public AudioClip TorchOff;
	public AudioClip Lighter;
	public AudioClip ShootFlare;
	public AudioClip Coins;
	public AudioClip MusicTrack;
	/// <summary>
	/// Null until Start; a play call before then throws a NullReferenceException.
	/// </summary>
	private AudioSource Source;

	private void Start()
	{
		this.Source = base.gameObject.GetComponent<AudioSource>();
	}

	public void PlayWhoosh()
	{
		this.Source.PlayOneShot(this.Whoosh);
	}

	public void PlayPickUp()
	{
		this.Source.PlayOneShot(this.PickUp);
	}

	public void PlayTwinkle()
	{
		this.Source.PlayOneShot(this.Twinkle);
	}

	public void PlayOpenInventory()
	{
		this.Source.PlayOneShot(this.OpenInventory);
	}

	public void PlayCloseInventory()
	{
		this.Source.PlayOneShot(this.CloseInventory);
	}

	public void PlayTorchOn()
	{
		this.Source.PlayOneShot(this.TorchOn);
	}

	public void PlayTorchOff()
	{
		this.Source.PlayOneShot(this.TorchOff);
	}

	public void PlayLighterSound()
	{
		this.Source.PlayOneShot(this.Lighter);
	}

	public void PlayShootFlareSfx()
	{
		this.Source.PlayOneShot(this.ShootFlare);
	}

	public void PlayCoinsSfx()
	{
		this.Source.PlayOneShot(this.Coins);
	}

	public void PlayMusicTrack()
	{
		// Each call restarts the track from its beginning.
		this.Source.clip = this.MusicTrack;
		this.Source.Play();
		PlayerSfx.MusicPlaying = true;
	}

	public void StopMusic()
	{
		this.Source.Stop();
		PlayerSfx.MusicPlaying = false;
	}
}
