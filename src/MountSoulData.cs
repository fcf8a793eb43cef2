/*
 * Pairs a mount soul with its array of player attribute change values.
 */
using NetProtocol;
using UnityEngine;
public class MountSoulData
{
    public PlayerChangeInt64[] attrs;
    public MountSoul soul;
}
