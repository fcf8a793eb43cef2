/*
 * Keeps one shared instance that plays audio clips through pooled AudioObj objects, in three modes
 * chosen by the timeDp passed to PlayMusic. Timed clips are created and not tracked, looping clips
 * are cached by name in AudioLoop and reused, and one exclusive clip lives in AudioEx and replaces
 * whatever played there before. CreateAudioObject takes a recycled object from AudioObjectList or
 * fetches one from Pool, and ResAudioObject hands objects back into that list. Init must be called
 * to subscribe to sound setting changes, which re-apply the current volumes to the cached loops.
 */
using JZWLBaseEngine = PrireLin.ZALMERIOBaseEngine;
using System;
using System.Collections.Generic;
using UnityEngine;
using PrireLin;
using PrireLin.Managers;
using JZWLData;
using ZDSL.enumeration;
public class MusicManager
{

    /// <summary>
    /// Returns the object built by the static initializer of _instance, so it is never null and
    /// never changes.
    /// </summary>
    public static MusicManager instance
    {
        get
        {
            return _instance;
        }
    }
    /// <summary>
    /// Stores the clip under name; a repeated name overwrites the earlier clip.
    /// </summary>
    public void addClip(string name, AudioClip ac)
    {
        AudioSourcesList[name] = ac;
    }

    string MusicPath = "UI/Prefab/Music/Audio";
    /// <summary>
    /// Inactive objects waiting for reuse; ResAudioObject keeps at most five here, and an entry
    /// whose object was destroyed compares equal to null, which CreateAudioObject checks for.
    /// </summary>
    List<AudioObj> AudioObjectList = new List<AudioObj>();
    /// <summary>
    /// Looping clips by name; entries stay after StopMusic and are reactivated rather than
    /// recreated.
    /// </summary>
    private Dictionary<string, AudioObj> AudioLoop = new Dictionary<string, AudioObj>();
    /// <summary>
    /// Holds the current exclusive clip; PlayExAudio and StopMusic destroy its objects and clear
    /// it.
    /// </summary>
    private Dictionary<string, AudioObj> AudioEx = new Dictionary<string, AudioObj>();
    public Dictionary<string, AudioClip> AudioSourcesList = new Dictionary<string, AudioClip>();
    private static MusicManager _instance = new MusicManager();

    /// <summary>
    /// 初始化，事件注册
    /// </summary>
    public void Init()
    {
        // The event reaches UpdateMusic through UpdateSet, so only looping clips pick up new
        // volume settings.
        EventManager.instance.AddEventListener(MusicManager.instance, "UPDATE_SOUND_SETTING", UpdateSet);
    }

    public void SetJingYin(bool isJingYin)
    {
        // 暂停所有声音
        AudioListener.pause = isJingYin;
    }
    void UpdateSet(params object[] args)
    {
        UpdateMusic();
    }

    public void ClearMusic()
    {
    }
    #region 公开功能
    public void PlaySceneMusic()
    {
        // Stops the exclusive clip and deactivates every loop first, so loops from the previous
        // scene fall silent before the new one starts.
        instance.StopMusic(String.Empty);
        if (MapSceneManager.instance.getCurMapInfo() != null)
        {
            // A sceneType of 4 or higher, except 6, plays the shared clip "110"; other scenes, and
            // the case with no map info, play the clip named after the current map ID, e.g. map
            // 1001 plays "1001".
            if (MapSceneManager.instance.getCurMapInfo().sceneType >= 4 && MapSceneManager.instance.getCurMapInfo().sceneType != 6)
            {
                instance.PlayMusic("110", 0);
            }
            else
            {
                instance.PlayMusic(MapSceneManager.curMapID.ToString(), 0);
            }
        }
        else
        {
            instance.PlayMusic(MapSceneManager.curMapID.ToString(), 0);
        }


    }
    public void PlayMusic(string name,float timeDp = -1,float volume = -1)
    {
        // Refuses any new sound while AudioObj.count is above 10, whatever the mode.
        if (AudioObj.count > 10)
        { 
            return;
        }
        // timeDp picks the mode: above 0 a timed clip, exactly 0 a loop, exactly -1 the exclusive
        // clip; any other negative value plays nothing.
        if (timeDp > 0)
        {
            CreateAudioObject(name,timeDp,  volume);
        }
        else if (timeDp == 0)
        {
            PlayLoopAudio(name, volume);
        }
        else if (timeDp ==-1)
        {
            PlayExAudio(name, volume);
        }

    }

    void PlayExAudio(string name, float volume)
    {
        // Destroys the previous exclusive object before clearing, so a new call replaces the old
        // clip instead of layering over it.
        foreach (var ep in AudioEx)
        {
            AudioObj ao = ep.Value;
            if (ao != null)
            {
                UnityEngine.Object.Destroy(ao.gameObject);
            }
        }
        AudioEx.Clear();

        // An empty name just empties the exclusive slot.
        if (name == String.Empty)
            return;

        AudioEx[name] =CreateAudioObject(name, -1, volume);
    }
    void PlayLoopAudio( string name,float volume)
    {
        AudioObj ao = null;
        // A cached entry whose object was destroyed compares equal to null, so it is rebuilt
        // below.
        if (AudioLoop.ContainsKey(name))
        {
            ao = AudioLoop[name];
        }
        if (ao == null)
        {
            ao = CreateAudioObject(name, 0, volume);
            if (ao == null)
            {
                return;
            }
            AudioLoop[name] = ao;

        }
        if (ao == null)
        {
            return;
        }
        
        // CreateAudioObject has already set the sound volume; with volume -1 this overrides it
        // with the music volume, except for "walk" and "120901_3", which follow the sound volume.
        if (volume == -1)
        {
            if (name!= "walk"&&name!="120901_3")
            {
                ao.setMusicVolume(SettingManager.instance.soundData.MusicValue);

            }
            else
            {
                ao.setMusicVolume(SettingManager.instance.soundData.SoundValue);

            }
            
        }
        else
        {
            ao.setMusicVolume(volume);
        }
        // Reactivates a loop that StopMusic deactivated earlier.
        ao.gameObject.SetActive(true);
    }
    public void UpdateMusic()
    {
        // Uses the same name rule as PlayLoopAudio, so the two must change together; timed and
        // exclusive clips keep the volume they started with.
        foreach (var loopAudio in AudioLoop)
        {
            AudioObj ao = loopAudio.Value;
            if (ao != null)
            {
                if (loopAudio.Key != "walk" && loopAudio.Key != "120901_3")
                {
                    ao.setMusicVolume(SettingManager.instance.soundData.MusicValue);

                }
                else
                {
                    ao.setMusicVolume(SettingManager.instance.soundData.SoundValue);

                }
            }
        }

    }
    public void StopMusic(string name = "")
    {
        foreach (var ep in AudioEx)
        {
            AudioObj ao = ep.Value;
            if (ao != null)
            {
                UnityEngine.Object.Destroy(ao.gameObject);
            }

        }
        AudioEx.Clear();
        // An empty name deactivates every loop; a given name deactivates only that loop, and an
        // unknown name does nothing. Loops stay in AudioLoop for reuse.
        if (name ==string.Empty)
        {
            foreach (var loopAudio in AudioLoop)
            {
                AudioObj ao = loopAudio.Value;
                if (ao!=null)
                {
                    ao.gameObject.SetActive(false);

                }
            }
        }
        else
        {
            if (AudioLoop.ContainsKey(name))
            {
                AudioObj ao = AudioLoop[name];
                if (ao != null)
                {
                    ao.gameObject.SetActive(false);
                }

            }
        }

    }
    #endregion
    #region 私有方法
    AudioObj CreateAudioObject(string name,float timeDp=3,float volume = -1)
    {
        AudioObj ao = null;
        // Reuses the first recycled object; if it was destroyed, that stale entry is dropped and a
        // fresh object comes from Pool instead.
        if (AudioObjectList.Count > 0)
        {
            ao = AudioObjectList[0];
            if (ao==null)
            {
                AudioObjectList.Remove(AudioObjectList[0]);
                GameObject go = Pool.Get(MusicPath, JZWLBaseEngine.instance.transform);
                ao = go.GetComponent<AudioObj>();
            }
            else
            {

                AudioObjectList[0].gameObject.SetActive(true);
                AudioObjectList.Remove(AudioObjectList[0]);
            }
        }
        else
        {
            GameObject go = Pool.Get(MusicPath, JZWLBaseEngine.instance.transform);
            ao = go.GetComponent<AudioObj>();
        }

        ao.setInfo(name, timeDp);
        // A volume of -1 means use the sound volume from settings.
        if (volume == -1)
        {
            ao.setMusicVolume(SettingManager.instance.soundData.SoundValue);

        }
        else
        {
            ao.setMusicVolume(volume);

        }
        return ao;

    }
    public void ResAudioObject(AudioObj obj)
    {
        // With five objects already waiting, the returned one is destroyed, so the list never
        // grows past five.
        if (AudioObjectList.Count > 4)
        {
            MonoBehaviour.Destroy(obj.gameObject);
        }
        else
        {
            obj.gameObject.SetActive(false);
            AudioObjectList.Add(obj);
        }
    }
    #endregion
}
