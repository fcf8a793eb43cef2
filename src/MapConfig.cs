/*
 * MonoBehaviour holding only the PositionTag enum, whose explicit values 0-5 tag kinds of map
 * positions.
 */
using UnityEngine;

public class MapConfig : MonoBehaviour
{
	
    public enum PositionTag
    {
        NPCPosition     = 0,
        SafePosition    = 1,
        TransformPosition = 2,
        BrithPosition   = 3,
        RebornPosition  = 4,
        MonsterPosition = 5,
    }
}
