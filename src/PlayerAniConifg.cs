/// <summary>
/// The avatar animation states: what the avatar does and which of the eight directions it faces
/// (1 north, then clockwise to 8 north-west; 0 is none, and a direction of 0 or less falls back
/// to 5, south).
/// </summary>
public class PlayerAniConifg
{
    public enum actionStatus
    {
        IDEL,
        WALK,
        ATTACK,
        HURT,
        DIE,
        RIDEIDEL,
        RIDEWALK,
    }

    public enum directionStatus
    {
        None = 0,
        NORTH = 1,
        NORTHEAST = 2,
        EAST = 3,
        SOUTHEAST = 4,
        SOUTH = 5,
        SOUTHWEST = 6,
        WEST = 7,
        NORTHWEST = 8,
    }
}
