/*
 * Plays one named sound on its AudioSource and, for timed sounds, hands itself back to
 * MusicManager after a delay. setInfo first checks MusicManager's clip cache. On a miss, PlayMusic
 * loads the sound asset bundle once into the static mAudioList, plays the clip and registers it
 * with MusicManager so later calls hit the cache. A timeDp of zero loops with no release. A clip
 * that can't be found is released after timeDp seconds.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class AudioObj : MonoBehaviour
{
    public AudioSource fAudioSource;
    private float mEndVolume;
	
    /// <summary>
    /// Number of delayDelete waits in progress across all instances: raised before the wait,
    /// lowered after the object is released.
    /// </summary>
    public static int count = 0;
    /// <summary>
    /// Shared by every instance and filled from the bundle only while empty, keyed by asset name;
    /// the "as AudioClip" cast stores null for assets that are not clips.
    /// </summary>
    public static Dictionary<string, AudioClip> mAudioList = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Set true when the bundle download starts and back to false if the download yields no bundle.
    /// </summary>
    public static bool mIsInit = false;

    public float GetTime()
    {
        if (fAudioSource)
        {
            return fAudioSource.time;
        }
        return 0;
    }

    public void SetTime(float times)
    {
        if (fAudioSource)
        {
            fAudioSource.time = times;
        }
    }	
	
    public void setMusicVolume(float vo)
    {
        if (fAudioSource != null)
        {
            fAudioSource.volume = vo;
        }
    }
    public void setInfo(string name, float timeDp)
    {
        AudioClip ac = null;
        fAudioSource.playOnAwake = true;
        // Loops only when timeDp is exactly zero; e.g. 0 loops until released elsewhere, 2.5 plays
        // once and is released after 2.5 s.
        fAudioSource.loop = timeDp == 0;
        if (MusicManager.instance.AudioSourcesList.ContainsKey(name))
        {
            ac = MusicManager.instance.AudioSourcesList[name];
            fAudioSource.clip = ac;
            if (ac != null)
            {
                fAudioSource.Play();
            }
            // A cached entry that is null is still released, so the object does not linger silent.
            if (timeDp > 0 || ac == null)
            {
                StartCoroutine(delayDelete(timeDp));
            }
        }
        else
        {
            // ac is still null here; PlayMusic fills it from mAudioList if the name is found.
            StartCoroutine(PlayMusic(ac, name, timeDp));
        }

    }

    IEnumerator PlayMusic(AudioClip ac, string name, float timeDp)
    {
        AssetBundle aas = null;
        // The download happens only while the shared cache is empty, so a filled cache skips
        // straight to the lookup.
        if (mAudioList.Count == 0)
        {
          mIsInit = true;
          WWW w = new WWW(GameConfig.DATA_PATH_EX + "Sound/Sound.unity3d");
          yield return w;
          aas = w.assetBundle;
          if (aas == null)
          {
              mIsInit = false;
          }
        }
        // aas is non-null only when this call did the download itself.
        if (aas != null && mAudioList.Count == 0)
        {
            UnityEngine.Object[] allMusic = aas.LoadAll();
            for (int i = 0; i < allMusic.Length; i++)
            {
                mAudioList[allMusic[i].name] = allMusic[i] as AudioClip;
            }
            // Unload(false) frees the bundle but keeps the clips already loaded into mAudioList
            // usable.
            aas.Unload(false);
        }
        if (mAudioList.ContainsKey(name))
        {
            ac = mAudioList[name];
        }
        fAudioSource.clip = ac;
        if (ac != null)
        {  
            // Adding to MusicManager makes the next setInfo for this name take the fast path.
            MusicManager.instance.addClip(name, ac);
			fAudioSource.Play();
		}
        if (timeDp > 0 || ac == null)
        {
            StartCoroutine(delayDelete(timeDp));
        }
        yield return 0;
    }

    IEnumerator delayDelete(float timeDp)
    {
        count++;
        yield return new WaitForSeconds(timeDp);
        MusicManager.instance.ResAudioObject(this);
        count--;
        yield return 0;

    }



}
