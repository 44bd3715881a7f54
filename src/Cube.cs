using UnityEngine;

/// <summary>
/// Debug helper: each click on this object lowers the global threat bar by one hundredth.
/// </summary>
public class Cube : MonoBehaviour {

    //test pour la baisse de la barre de menace via un clique de souris en gameplay
	void OnMouseDown()
	{
		BordelBar.BarAmount -= 0.01f;
	}

}
