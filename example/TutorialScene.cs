using UnityEngine;

public static partial class Scenes
{
    /// <summary>TutorielGold and Tuto: the story steps run by a TutorialManager.</summary>
    static void Tutorial()
    {
        MainCamera(0, 0);
    }
}
