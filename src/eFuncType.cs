/// <summary>
/// Function ids (as FunctionHider.FunctionModule) that managers check by name.
/// </summary>
public static class eFuncType
{
    public const int JJC = (int)FunctionHider.FunctionModule.FM_MODULE_CLASH;
}
