// Kinds of death animation, passed as AvatarDeadAction's delay (whole seconds) by PlayerHurtAction.
// src/ gives no value; the first in order, 0: the death plays at once.
public static class DeadAnimation
{
    public const int NORMAL_DEAD = 0;
}
