/*
 * Passes the GOangry flag once to the child's MonsterOasisIA by setting its angry field, then
 * latches isAlreadyAngry.
 */
using UnityEngine;

public class AngryScript : MonoBehaviour
{
	public bool GOangry;
	public bool isAlreadyAngry;

	public GameObject Child;
	public MonsterOasisIA monsterOasisIA;

	void Start()
	{
		monsterOasisIA = Child.GetComponent<MonsterOasisIA> ();
	}

	void Update () 
	{
		if (GOangry && !isAlreadyAngry)
		{
			monsterOasisIA.angry = true;
			isAlreadyAngry = !isAlreadyAngry;
		}
	
	}
}
