/// <summary>
/// Root of a reward scene.
/// </summary>
public class RewardScene : Scene
{
}
