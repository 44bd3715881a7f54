/*
 * Tints this object's material green and caches the BordelBar from the object named Bar.
 */
using UnityEngine;

public class Monsters : MonoBehaviour {

    public bool Bordel;
    public BordelBar bordelbar;

    // Use this for initialization
    void Start () {
        this.gameObject.renderer.material.color = Color.green;
        bordelbar = GameObject.Find("Bar").GetComponent<BordelBar>();
    }
	
}
