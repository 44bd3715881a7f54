using UnityEngine;

/// <summary>
/// Logs every frame while angry is set.
/// </summary>
public class MonsterState : MonoBehaviour {

    public bool angry;
    

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (angry == true)
        {
            Debug.Log("ANGRY");
        }
	}
}
