/// <summary>
/// Root of the Login scene, where LoginModule shows the roles and the character creation.
/// </summary>
public class LoginScene : Scene
{
}
