/*
 * Fills a monster's menace bar by one unit per frame and switches the bar's material through a
 * list of textures as it fills. When the bar reaches its maximum, it marks the parent AngryScript
 * as angry. Start and Update both do nothing while SymbolTaskManager.freezeAgi is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenaceBar : MonoBehaviour
{
    public List<Material> textures;
    public float MenaceMax;
    public float ValeurDincrementation;
    public float myMenace;
    Material myMaterial;
    int currentIndex;
    GameObject[] typeMO;

    public float MenaceValue
    {
        get { return myMenace; }
    }

    // Use this for initialization
    void Start()
    {

        if (!GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeAgi)
        {
            // The bar's own monster is the Child of the AngryScript above it; its type sets
            // MenaceMax.
            typeMO = new GameObject[] { GetComponentInParent<AngryScript>().Child };
            // Works on a copy of the material, which Update destroys and replaces whenever the
            // texture step changes.
            myMaterial = new Material(textures[0]);
            renderer.material = myMaterial;
            currentIndex = 0;

            foreach (GameObject MO in typeMO)
            {
                // The monster type sets how many frames the bar takes to fill: type 1 gives 700, 2
                // gives 350, 3 gives 550 and 4 gives 1100.
                if (MO.GetComponent<MonsterOasisIA>().TypeMO == 1)
                {
                    MenaceMax = 700;
                }
                if (MO.GetComponent<MonsterOasisIA>().TypeMO == 2)
                {
                    MenaceMax = 350;
                }
                if (MO.GetComponent<MonsterOasisIA>().TypeMO == 3)
                {
                    MenaceMax = 550;
                }
                if (MO.GetComponent<MonsterOasisIA>().TypeMO == 4)
                {
                    MenaceMax = 1100;
                }
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (!GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeAgi)
        {
            if (myMenace < 0)
            {
                myMenace = 0;
            }
            // The index is taken before the increment. With 5 textures, MenaceMax 700 and myMenace
            // 350, percent is 0.5, step is 2.0 and index is 2; at the maximum the index reaches
            // the last texture.
            float percent = myMenace / MenaceMax;
            float step = (textures.Count - 1) * percent;
            int index = (int)step;
            if (myMenace < MenaceMax)
            {
                myMenace++;//pour que la barre n depasse pas le maximum
            }
            // A new material is created only when the index moves, not every frame.
            if (currentIndex != index)
            {
                Destroy(myMaterial);
                myMaterial = new Material(textures[index]);
                renderer.material = myMaterial;
                currentIndex = index;
            }

            if (myMenace >= MenaceMax)
            {
                // This is set again on every frame that the bar stays full.
                this.GetComponentInParent<AngryScript>().GOangry = true;
            }
        }
    }
}
