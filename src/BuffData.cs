/*
 * Plain holder pairing one buff's server record with its config row.
 */
using UnityEngine;
using NetProtocol;
using Config;

public class BuffData
{
    public long id;
    public long cfgID;
    public PlayerBuffInfo info;
    public Buffcfg infoCfg;

    public BuffData()
    {

    }
}
