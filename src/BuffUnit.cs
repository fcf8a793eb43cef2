/*
 * Shows one buff icon with a cooldown overlay, plus its description while the icon is pressed.
 * SetBuffUnit fills the icon and description from the buff config, then CheckBuffType reads the
 * first key_value pair. Key 1 selects the mode by its value: 1 is time-limited, with a countdown
 * repeated every second; 2 is use-count based; 3 clears the overlay. The second pair holds the
 * expiry in milliseconds or the remaining uses. Pressing sends TOWN_SHOW_BUFF_DES with a formatted
 * BuffDes, and releasing sends TOWN_HIDE_BUFF_DES. ResetBuffUnit clears the state and cancels the
 * countdown.
 */
using GameProtocol;
using PrireLin.Managers;
using UnityEngine;

/// <summary>
/// Text fields sent with TOWN_SHOW_BUFF_DES; they stay empty when there is no buff.
/// </summary>
public class BuffDes
{
    public string buffName = string.Empty;

    public string buffType = string.Empty;

    public string buffDes = string.Empty;

    public string buffLeftTime = string.Empty;
}

public class BuffUnit : MonoBehaviour
{
    public UIButton btnBuffUnit;

    public UISprite spbuffICON;

    public UISprite spbuffCD;

    private BuffData mBuffData;

    private Config.Buffcfg mBuffCfgData;

    public UILabel des;

    /// <summary>
    /// Expiry in server seconds, taken from the millisecond value in the second key_value pair.
    /// </summary>
    private long expireTime;

    private long validTime;

    /// <summary>
    /// Seconds left, recomputed on each countdown tick.
    /// </summary>
    private long leftTime;

    /// <summary>
    /// Remaining uses for use-count buffs.
    /// </summary>
    private long leftChance;

    /// <summary>
    /// Looks up the config lazily and caches it. ResetBuffUnit and SetBuffUnit clear the cache
    /// when the buff changes.
    /// </summary>
    private Config.Buffcfg mBuffcfg
    {
        get
        {
            if (this.mBuffData != null)
            {
                if (this.mBuffCfgData == null)
                {
                    this.mBuffCfgData = ManagerTemplate<PlayerManager>.instance.GetBuffCfg(this.mBuffData.cfgID);
                }
                return this.mBuffCfgData;
            }
            return null;
        }
    }

    public BuffData buffData
    {
        get { return this.mBuffData; }
    }

    private void Start()
    {
        Pool.GetComponent<UIEventListener>(this.btnBuffUnit).onPress = new UIEventListener.BoolDelegate(this.OnPressBuffUnit);
    }

    private BuffDes FormatBuffDes()
    {
        BuffDes result = new BuffDes();
        if (this.mBuffData != null)
        {
            result.buffName = this.mBuffcfg.name;
            // The type text is looked up under "BUFF_TYPE_" followed by the config's benefit
            // value.
            result.buffType = OTManager.instance.GetOT("BUFF_TYPE_" + this.mBuffcfg.benefit, new string[0]);
            result.buffDes = this.mBuffcfg.desc;
            result.buffLeftTime = this.PrintBuffCD();
        }
        return result;
    }

    private string PrintBuffCD()
    {
        string result = string.Empty;
        // A negative remaining time is clamped to 0, so an expired buff shows zero instead of a
        // negative time.
        if (this.leftTime < 0L)
        {
            this.leftTime = 0L;
        }
        // validType 1 formats remaining time and 2 formats remaining uses; any other value yields
        // an empty string.
        switch (this.mBuffcfg.validType)
        {
            case 1:
                string text = TimeManager.TimeFormat_Full(this.leftTime);
                result = OTManager.instance.GetOT("BUFF_LEFT_TIME", new string[]
				{
					text
				});
                break;
            case 2:
                result = OTManager.instance.GetOT("BUFF_LEFT_CHANCE", new string[]
				{
					this.leftChance.ToString()
				});
                break;
        }
        return result;
    }

    private void OnPressBuffUnit(GameObject go, bool state)
    {
        if (state)
        {
            if (this.mBuffData != null)
            {
                PureMVC.Patterns.Facade.Instance.SendNotification("TOWN_SHOW_BUFF_DES", this.FormatBuffDes());
            }
        }
        else
        {
            PureMVC.Patterns.Facade.Instance.SendNotification("TOWN_HIDE_BUFF_DES");
        }
    }

    public void SetBuffUnit(BuffData buff)
    {
        // For the same buff object, only use-count buffs (key 1, value 2) are refreshed, since a
        // time buff's countdown is already running.
        if (this.mBuffData != buff)
        {
            this.mBuffData = buff;
            // Clearing the cached config makes mBuffcfg load the new buff's entry on its next
            // read.
            this.mBuffCfgData = null;
            if (this.mBuffData != null)
            {
                if (this.spbuffICON != null)
                {
                    Config.Buffcfg buffCfg = ManagerTemplate<PlayerManager>.instance.GetBuffCfg(this.mBuffData.cfgID);
                    this.spbuffICON.spriteName = buffCfg.icon;
                    this.spbuffCD.spriteName = buffCfg.icon;
                    this.spbuffCD.fillAmount = 0f;
                    this.des.text = buffCfg.desc;
                }
                if (this.spbuffCD != null)
                {
                    this.CheckBuffType();
                }
            }
        }
        else if (this.spbuffCD != null && this.mBuffData.info.key_value[0].key == 1 && this.mBuffData.info.key_value[0].value == 2L)
        {
            this.CheckBuffType();
        }
    }

    public void ResetBuffUnit()
    {
        this.mBuffData = null;
        this.mBuffCfgData = null;
        this.spbuffCD.spriteName = string.Empty;
        this.spbuffICON.spriteName = string.Empty;
        this.spbuffCD.fillAmount = 0f;
        this.expireTime = 0L;
        this.validTime = 0L;
        this.leftTime = 0L;
        this.leftChance = 0L;
        base.CancelInvoke();
        this.des.text = string.Empty;
    }

    public void CheckBuffType()
    {
        if (this.mBuffData != null)
        {
            byte key = this.mBuffData.info.key_value[0].key;
            long value = this.mBuffData.info.key_value[0].value;
            switch (key)
            {
                case 1:
                    this.SetBuffCD(value);
                    break;
                case 2:
                    break;
            }
        }
    }

    public void SetBuffCD(long bufftype)
    {
        switch (bufftype)
        {
            case 1L:
                this.SetTimeCD();
                break;
            case 2L:
                this.SetChanceCD();
                break;
            case 3L:
                base.CancelInvoke();
                this.spbuffCD.fillAmount = 0f;
                break;
        }
    }

    private void SetTimeCD()
    {
        if (this.mBuffData != null)
        {
            this.expireTime = this.mBuffData.info.key_value[1].value / 1000L;
            this.validTime = this.expireTime - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
            // The first tick runs at once (delay 0) and then every second.
            base.InvokeRepeating("CountDownBuffCD", 0f, 1f);
        }
    }

    private void SetChanceCD()
    {
        if (this.mBuffData != null)
        {
            // Any countdown left from a time-limited mode is stopped.
            base.CancelInvoke();
            this.leftChance = this.mBuffData.info.key_value[1].value;
            // The overlay shows the used share; for example, validValue 5 with 2 uses left gives a
            // fill of 0.6.
            this.spbuffCD.fillAmount = 1f - this.leftChance / (float)this.mBuffcfg.validValue;
        }
    }

    private void CountDownBuffCD()
    {
        this.leftTime = this.expireTime - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
        // validValue is in milliseconds here; for example, 60000 gives 60 s, and 15 s left gives a
        // fill of 0.75.
        int validSeconds = this.mBuffcfg.validValue / 1000;
        this.spbuffCD.fillAmount = 1f - this.leftTime / (float)validSeconds;
    }
}
