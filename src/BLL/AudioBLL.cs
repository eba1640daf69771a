/*
 * Plays sounds. PlayAudio picks a random clip name from an entity's audio component, loads it by
 * name, plays it and then destroys the entity. MouseClickAudio requests a UI click sound when the
 * left mouse button is pressed.
 */
using UnityEngine;
using Random = UnityEngine.Random;

namespace BLL
{
    public class AudioBLL
    {
        public void PlayAudio(GameEntity entity)
        {
            var component = entity.audio;

            if (component.clips == null)
                return;

            //随机播放一个音效
            var index = Random.Range(0, component.clipNames.Length);
            var clipName = component.clipNames[index];
            var randomClip = AssetManager.Instance.LoadAsset<AudioClip>(clipName);

            if (randomClip != null)
            {
                PlaySoundEffect(randomClip, component.IsDefault);
            }

            // The entity is destroyed even when loading returns null, so each audio entity is
            // tried once. An entity whose clips are null returns earlier and is kept.
            entity.Destroy();
        }

        public void PlaySoundEffect(AudioClip clip, bool isDefault = false)
        {
            var fx = SoundController.Instance.EfxSource;
            var music = SoundController.Instance.MusicSource;

            fx.clip = clip;

            // Default sounds play through the music source; all others play at the world origin.
            // EfxSource's clip is set in both cases.
            if (isDefault)
            {
                SoundCommon.Playback(music, clip);
            }
            else
            {
                SoundCommon.PlaybackAtPoint(clip, new Vector3());
            }
        }

        public void MouseClickAudio()
        {
            var game = Contexts.sharedInstance.game;
            
            // GetMouseButtonDown is true only on the frame of the press, so this must be polled
            // every frame.
            if(Input.GetMouseButtonDown(0))
                game.PlayAudio("GT_Audio_UI_KeyInteraction", false);
        }
    }
}
