/*
 * Base component for one piece of a player, monster, NPC or pet view, attached to the same
 * GameObject as that piece's tk2dSprite and AnimationFollow. InitPart stores the PlayerVO that
 * subclasses read later, and subclasses override InitPart, UpdatePart and ResetPart to load or
 * clear their animation. The sprite and animation follower are looked up lazily on first use and
 * then cached.
 */
using UnityEngine;
using static AnimationResData;

public class BasePart : MonoBehaviour, IAvatarPart
{
    protected PlayerVO vo;
    protected tk2dSprite partSprite;

    private AnimationFollow _bodyAniFollow;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public virtual void InitPart(PlayerVO data)
    {
        vo = data;
    }

    public virtual void UpdatePart(long configID)
    {
    }

    public virtual void SetColor(Color color)
    {
        // Looks the sprite up only once; if the GameObject has no tk2dSprite the call does nothing
        // and the lookup is repeated next time.
        if (partSprite == null)
        {
            partSprite = this.gameObject.GetComponent<tk2dSprite>();
        }
        if (partSprite != null)
        {
            partSprite.color = color;
        }
    }

    public virtual void SetDepth(float posZ)
    {
        // Keeps x and y and changes only the world z, which sets this part's draw depth against
        // the other parts.
        transform.position = new Vector3(transform.position.x, transform.position.y, posZ);
    }

    public AnimationFollow partAniFollow
    {
        get
        {
            // Caches the AnimationFollow on first access; if there is none, the property returns
            // null each time and callers must check for that.
            if (_bodyAniFollow == null)
            {

                _bodyAniFollow = this.gameObject.GetComponent<AnimationFollow>();
            }
            return _bodyAniFollow;
        }
    }

    public virtual void ResetPart()
    {
        if (partAniFollow != null)
        {
            partAniFollow.clean();
        }

    }

    public virtual string AniResId()
    {
        // A part without an AnimationFollow reports an empty resource id instead of throwing.
        if (partAniFollow == null) return string.Empty;
        return partAniFollow.GetAniResID;
    }
}
