// A skill effect's stages, as SkillEffectStage tests EffectStage: 1 begin, 2 fly, 3 end, the
// numbers TurnEffect gives the same begin/fly/end resources.
public class SkillEffectItem
{
    public enum SkillEffectType
    {
        BEGIN = 1,
        FLY = 2,
        END = 3,
    }
}
