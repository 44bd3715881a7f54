using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Writes the current score into a Text each frame.
/// </summary>
public class ScoreDisplay : MonoBehaviour
{

    public Text text;
    // Use this for initialization
    void Start()
    {
        text.GetComponent<Text>();
        // Throws if no object named ScoreManager with a Scoring component exists in the scene.
        text.text = "Score : " + GameObject.Find("ScoreManager").GetComponent<Scoring>().Score;
    }

    // Update is called once per frame
    void Update()
    {
        text.text = "Score : " + GameObject.Find("ScoreManager").GetComponent<Scoring>().Score;
    }
}
