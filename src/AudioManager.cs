using Fabric;

/// <summary>
/// The music and sound switches, on at start, and the sound events posted to Fabric by name.
/// Callers check the switch that applies before they play.
/// </summary>
public static class AudioManager
{
    public static bool sound = true;
    public static bool music = true;

    public static void PlaySound(string name)
    {
        FabricManager.Instance.PostEvent(name);
    }

    public static void StopSound(string name)
    {
        FabricManager.Instance.StopEvent(name);
    }
}
