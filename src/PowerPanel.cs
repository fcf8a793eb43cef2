/*
 * Runs the power overview panel. _Init shows level, power and recommended power, picks a rank
 * sprite from the ratio of power to recommended power, loads the role's head texture and sends
 * request 13006 with no body. CreatePowBt lays out pooled PowerBT entries for the power data the
 * reward manager holds.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using PrireLin.Managers;

public class PowerPanel : Panel
{
    public PowerBT nTempPowerBT;
    public UITexture nRoleTex;
    public UILabel nLvLab;
    public UILabel nPowLab;
    public UILabel nPowExLab;
    public UISprite nDesginSpr;
    private List<PowerBT> mPowerList = new List<PowerBT>();
    string[] spriBuf = new string[] { "WYBQ_TB_09", "WYBQ_TB_10", "WYBQ_TB_11", "WYBQ_TB_12" };
    float[] powerFlo = new float[] { 0.5f, 1f, 1.5f, 1000000.8f };
    /// <summary>
    /// Returns the sprite of the first threshold the ratio of player power to recommended power is
    /// below, e.g. 9000 against 10000 gives 0.9 and the second sprite; a ratio past every threshold
    /// gives an empty name.
    /// </summary>
    private string _getDesignSprName(float powers)
    {

        float fPowerStep = PlayerManager.me.power / powers;
        for (int i = 0; i < powerFlo.Length; i++)
        {
            if (fPowerStep < powerFlo[i])
                return spriBuf[i];
        }
        return string.Empty;
    }
    protected override void _Init()
    {
        nLvLab.text = PlayerManager.me.lv.ToString();
        nPowLab.text = PlayerManager.me.power.ToString();
        int rePower = ManagerTemplate<PlayerManager>.instance.GetPlayerlvCfg(PlayerManager.me.lv, PlayerManager.me.career).mpRecPow;
        nPowExLab.text = rePower.ToString();
        nDesginSpr.spriteName = _getDesignSprName(rePower);
        // The path ends with the career value followed directly by the sex value, with no
        // separator.
        string texStr = "UI/Texture/Login/HEAD_" + PlayerManager.me.career.ToString() + PlayerManager.me.sex.ToString();
        Texture tex = Resources.Load(texStr) as Texture;
        nRoleTex.mainTexture = tex;
        ProtocolManager.instance.SendMessage(13006, null);
    }
    void _Clear()
    {
        for (int i = 0; i < mPowerList.Count; i++)
        {
            mPowerList[i].gameObject.SetActive(false);
        }
    }
    public void CreatePowBt()
    {
        // Hides every pooled entry first, so unused entries stay hidden when the data shrinks.
        _Clear();
        nTempPowerBT.gameObject.SetActive(false);
        List<PowerFData> datas = ManagerTemplate<RewardManager>.instance.nMyPowerFDataTbl.data;
        // At most six entries, two per row: i % 2 picks the column (312 units apart) and i / 2 the
        // row (95 units down), so i = 3 lands at +312, -95.
        for (int i = 0; i < datas.Count && i < 6; i++)
        {
            Vector3 pos = nTempPowerBT.gameObject.transform.localPosition;
            pos .x += i % 2 * 312;
            pos .y -= i / 2 * 95;
            if (mPowerList.Count <= i)
            {
                GameObject temp = (GameObject)GameObject.Instantiate(nTempPowerBT.gameObject);
                temp.transform.parent = nTempPowerBT.gameObject.transform.parent;
                temp.transform.localScale = new Vector3(1, 1, 1);
                temp.transform.localPosition = pos;
                mPowerList.Add(temp.GetComponent<PowerBT>());
            }
            mPowerList[i].gameObject.SetActive(true);
            mPowerList[i].setInfo(datas[i], powerFlo);
        }
    }
}
