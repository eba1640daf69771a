/*
 * A singleton holding an effects AudioSource and a music AudioSource, with a private method that
 * stops the music source.
 */
using UnityEngine;

public class SoundController : Singleton<SoundController>
{
    public AudioSource EfxSource;
    public AudioSource MusicSource;

    private void StopMusic() {
        MusicSource.Stop();
    }
}
