using UnityEngine;

/// <summary>
/// Gives other scripts access to the root object holding the rooms and monsters.
/// </summary>
public class MapGetter : MonoBehaviour
{
    public GameObject theMap;


	// Use this for initialization
	void Start ()
	{
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        		
	}

    //pour recuperer le gameObject pricipal qui contient les salles et les monstres
    public GameObject Map
    {
        get
        {
            return theMap;
        }
    }
}
