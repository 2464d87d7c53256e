using System.Diagnostics;

// Development trace: kept in editor builds only, compiled out of the player
public static class Debugger
{
    [Conditional("UNITY_EDITOR")]
    public static void Print(object message)
    {
        UnityEngine.Debug.Log(message);
    }
}
