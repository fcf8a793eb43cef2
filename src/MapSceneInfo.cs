// Kinds of map scene the views test SceneTemplate.sceneType against (PlayerHeader): the battle is
// the cross-server fight, where players carry the kingdom of CrossServiceBattleManager.
public class MapSceneInfo
{
    public enum MapSceneType
    {
        Battle = Config.ConfigGroup.SCENE_TYPE_CROSS_FIGHT,
    }
}
