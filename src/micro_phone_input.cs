/*
 * Records voice messages while the microphone button is held, through the native SDK on Android or
 * iOS. The native side reports back by calling methods on this GameObject by name: RecordInitComp
 * when recording starts and RecordComp with the upload results. RecordComp collects the uploaded
 * sound URL and the recognised text into soundData across callbacks. Once both are present, it
 * sends a copy with SEND_MICRO_MSG.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;


public class MicroPhoneInput : SDKInterface<MicroPhoneInput>
{
    private const int HEADER_SIZE = 44;
    private const int RECORD_TIME = 60;
    private const int RECORD_HZ = 8000;

    public GameObject SpeakAnimation;

    static MicroPhoneInput m_instance;

    public float sensitivity = 100;
    public float loudness = 0;

    float time = 0;
    bool isRecording = false;

    float recordTime = 0f;
    bool isRecordingState = false;

    SoundData soundData;

    void Start()
    {

        SpeakAnimation.SetActive(false);

    }

    void Awake()
    {

    }

    /// <summary>
    /// A press is refused without a usable microphone or below player level 20. wasHeld makes a
    /// release stop recording only if the earlier press was accepted, so a refused press followed
    /// by a release does nothing.
    /// </summary>
    public void OnPressbtnMicro(GameObject go, bool state)
    { 
        if (!MicroInputManager.instance.CanMicroInput())
        {
            TipsManager.ShowOTTip("no_find_micro");
            return;
        }
        if (PlayerManager.me.lv<20)
        {
            TipsManager.ShowOTTip("chat_world_lv_limit");
            return;
        }
        bool wasHeld = isRecordingState;
        isRecordingState = state;
        if (state)
        {
            StartRecord();
        }
        else if (wasHeld)
        {
            StopRecord();
        }
    }

    void OnDisable()
    {
        if (isRecording)
            StopRecord();
    }


    /// <summary>
    /// Counts recording time and stops automatically after RECORD_TIME seconds, also clearing the
    /// held state so the later release does not call StopRecord again.
    /// </summary>
    void Update()
    {
        if (isRecording)
        {
            time += Time.deltaTime;
            if (time > RECORD_TIME)
            {
                StopRecord();
                isRecordingState = false;
            }
        }
    }

    public void StartRecord()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            CallAPI("StartRecord", this.name, "RecordInitComp");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IosManager.instance.MicStartRecord(this.name, "RecordInitComp");
        }
    }

    /// <summary>
    /// Recording is marked active only if the button is still held. If the user released before the
    /// native side was ready, the timer and animation never start.
    /// </summary>
    void RecordInitComp(string errCode)
    {
        if(isRecordingState)
        {
            isRecording = true;
            SpeakAnimation.SetActive(true);
            MusicManager.instance.SetJingYin(true);
        }
      
    }


    /// <summary>
    /// Saves the elapsed time for RecordComp, resets the timer and hides the animation before
    /// asking the native side to stop and upload. The upload call receives the player id, the
    /// upload URL and the callback target.
    /// </summary>
    public void StopRecord()
    {
        recordTime = time;
        time = 0;
        isRecording = false;
        SpeakAnimation.SetActive(false);
        MusicManager.instance.SetJingYin(false);
        if (!MicroInputManager.instance.CanMicroInput())
        {
            return;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            CallAPI("StopRecord", PlayerManager.me.id.ToString(), GetVoiceUploadUrl(), this.name, "RecordComp");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IosManager.instance.MicStopRecord(PlayerManager.me.id.ToString(), GetVoiceUploadUrl(), this.name, "RecordComp");
        }
    }


    string GetVoiceUploadUrl()
    {
        
        return ConfigManager.instance.GetValue("Voice", "Url") + "rs/updown/up_sound";
    }


    /// <summary>
    /// Recordings shorter than 0.2 seconds are dropped. The length is rounded up to whole seconds
    /// and capped at RECORD_TIME, so 3.4 becomes 4 and 60.2 becomes 60. A reply of type "url"
    /// stores the sound URL, and any other type stores the recognised text and also sends
    /// GET_SOUND_SPEECH.
    /// </summary>
    public void RecordComp(string path)
    {
        DaltaVo.LogError("------------RecordComp----: "+path);
        if (recordTime < 0.2f)
            return;
      
        var txtData = JsonFx.Json.JsonReader.Deserialize<Dictionary<string, object>>(path);

        if (txtData["result"].ToString() == "1")
        {
            if (soundData == null)
                soundData = new SoundData();
            
            soundData.time = (int)recordTime + 1 > RECORD_TIME ? RECORD_TIME : (int)recordTime + 1;

            //返回的是路径
            if (txtData["type"].ToString() == "url")
            {
                soundData.soundURL = txtData["value"].ToString();
            }
            //返回的是文字
            else
            {
                soundData.voiceTxt = txtData["value"].ToString();
                Facade.Instance.SendNotification("GET_SOUND_SPEECH", soundData);
            }
            // The message is sent only after both parts have arrived, possibly over two callbacks.
            // The copy is sent and soundData is cleared, so the next recording starts empty.
            if (!string.IsNullOrEmpty(soundData.soundURL) && !string.IsNullOrEmpty(soundData.voiceTxt))
            {
                SoundData tempData = new SoundData();
                tempData.time = soundData.time;
                tempData.soundURL = soundData.soundURL;
                tempData.voiceTxt = soundData.voiceTxt;
                
                Facade.Instance.SendNotification("SEND_MICRO_MSG", tempData);
                soundData = null;
            }
        }
    }


    protected override string GetJavaClass()
    { 
        return "com.zalmerio.voice.SDKVoice";
    }
    //--- 强制关掉当前连接
    public void CloseConnection()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            CallAPI("CloseConnection");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IosManager.instance.MicCloseConnection();
        }
    }


}

/// <summary>
/// Carries one voice message between the recorder and the notification receivers: the uploaded
/// sound URL, the length in whole seconds and the recognised text.
/// </summary>
public class SoundData
{
    public string soundURL;
    public int time;
    public string voiceTxt;
}
