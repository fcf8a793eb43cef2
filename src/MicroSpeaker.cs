/*
 * Plays one recorded voice message when its button is clicked. The file is loaded through
 * CacheLoader and then played with the platform's native recorder API on Android or iOS. A static
 * CurVoiceSpeaker makes sure only one speaker plays at a time. While a speaker plays, its disabled
 * BtnToggle is the playing flag, and Update stops playback once the elapsed time passes the
 * message length.
 */
using UnityEngine;

public class MicroSpeaker : CacheLoader
{

    private SDKUtil sdkUtil = new SDKUtil("com.zalmerio.voice.SDKVoice");

    public UILabel txtTime;
    public UIButton BtnToggle;
    //为读秒的按钮增加一个背景和声音提示
    public UISprite SpBg;
    public UISprite SpIcon;
    //控制是否可以播放声音
    private bool canPlaySound = true;
    string SoundUrl;
    float SoundTime ;
    //**************** static member
    public static MicroSpeaker CurVoiceSpeaker;

    public float PlayTime;

    string SoundFileName;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(this).onClick += OnPlayMicroMSG;
    }

    /// <summary>
    /// Counts seconds only while the button is disabled. For a 5-second message, StopVoice runs on
    /// the first frame after PlayTime passes 5.
    /// </summary>
    private void Update()
    { 
        if (!BtnToggle.isEnabled)
        {
            PlayTime += Time.deltaTime;
            if (PlayTime>SoundTime)
            {
                StopVoice();
            }
        }
    }



    /// <summary>
    /// Stops native playback, clears the shared current speaker, resets the timer and re-enables
    /// the button. It is also called when nothing is playing, to reset state before a new load.
    /// </summary>
    public void StopVoice()
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            sdkUtil.CallAPI("StopPlayRecord");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IosManager.instance.MicStopPlayRecord();
        }
        CurVoiceSpeaker = null;
        PlayTime = 0;

        BtnToggle.isEnabled = true;
        MusicManager.instance.SetJingYin(false);
    }



    /// <summary>
    /// time is the length in whole seconds, shown with a trailing quote mark: 5 becomes 5".
    /// </summary>
    public void SetData(string url, byte time, string speech)
    {
 
        SoundUrl = url;
        SoundTime = time;
        txtTime.text = SoundTime.ToString() + "\"";
    }

    void PlayerSound()
    {
        CurVoiceSpeaker = this;
        
        PlayTime = 0;
        BtnToggle.isEnabled = false;
        
        MusicManager.instance.SetJingYin(true);
    }

    /// <summary>
    /// Stops playback if the speaker is disabled while playing, so the native player and the shared
    /// state are not left running.
    /// </summary>
    void OnDisable() { 
        if (!BtnToggle.isEnabled)
        {
            StopVoice();
        }
    }
    /// <summary>
    /// Stops whichever speaker is current, then derives the cache file name by removing every '/'
    /// from the URL before starting the load.
    /// </summary>
    void OnPlayMicroMSG(GameObject go = null)
    {
        if (!canPlaySound) return;

        if (CurVoiceSpeaker != null)
        {
            CurVoiceSpeaker.StopVoice();
        }
        else
        {
            StopVoice();
        }

        
        SoundFileName = SoundUrl.Replace("/", string.Empty);
        StartLoad(string.Empty, SoundFileName);


    }

    /// <summary>
    /// Marks this speaker as current and playing, then passes the cached local file and the voice
    /// volume setting to the native player.
    /// </summary>
    protected override void LoadComp(WWW request)
    {
        PlayerSound();

        if (Application.platform == RuntimePlatform.Android)
        {
            sdkUtil.CallAPI("PlayRecord", GetLocalPath(SoundFileName), SettingManager.instance.soundData.VoiceValue.ToString());
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        { 
            IosManager.instance.MicPlayRecord(GetLocalPath(SoundFileName), SettingManager.instance.soundData.VoiceValue.ToString());
        }
    }

    protected override string GetLocalPath(string fileName)
    {
        return GameConfig.CACHE_ASSETS_PATH + fileName;
    }

    protected override string WWWPath()
    {
        return ConfigManager.instance.GetValue("Voice", "Url") + "rs/sound/";
    }

    /// <summary>
    /// The download address is the configured voice server base plus "rs/sound/" plus the stored
    /// URL, whatever fileName is passed in.
    /// </summary>
    protected override string GetWWWPath(string filePath, string fileName)
    {
        return WWWPath() + SoundUrl;
    }

    /// <summary>
    /// Shrinks the button, lowers its background, time label and icon, and disables its collider
    /// for use inside the ticker. Each call moves the parts down again, so it must run once per
    /// button.
    /// </summary>
    public void Resize(bool canPlay = true)
    {
        //如果该语音是走马灯中获取,则此语音播放无效
        this.canPlaySound = canPlay;
        this.txtTime.width = 30;
        this.txtTime.height = 20;
        this.txtTime.fontSize = 20;
        this.SpBg.transform.localScale = new Vector3(0.7f, 0.4f, 1);
        this.SpBg.transform.localPosition += Vector3.down * 9;

        this.txtTime.transform.localPosition += Vector3.down * 8;
        this.SpIcon.transform.localPosition += Vector3.down * 8;

        this.SpIcon.transform.localScale = new Vector3(0.4f, 0.4f, 1);

        GetComponent<BoxCollider>().enabled = false;

        transform.localScale = new Vector3(0.8f, 0.8f, 1);
    
  

    }

}
