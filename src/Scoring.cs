using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the score read by ScoreDisplay through the ScoreManager object.
/// </summary>
public class Scoring : MonoBehaviour
{

    public int Score;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
