using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;


public class SecondRoomEvent : EventTutorial
{

    public Text text;
    public float printDelay;

    public GameObject bruyant;
    public GameObject agite;
    public GameObject sale;
    public GameObject goinfre;

    int index;
    int indexString;
    bool animString;
    List<String> stringToDraw = null;
    float timer = 0;
    bool specialNext;
    bool animMonster;
    float timerMonster;

    GameObject current;

    void Update()
    {
        // if there is no string to draw return
        if (stringToDraw == null)
            return;

        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetKeyDown(KeyCode.Space))
        {
            // if animation is not started we draw the next index anim
            if (!specialNext)
            {
                if (!animString)
                {
                    NextEvent();
                }
                else
                {
                    // i f animstring is true, make it faster
                    animString = false;
                    text.text = stringToDraw[index];
                }
            }
        }

        if (animString && timer > printDelay)
        {
            text.text += stringToDraw[index][indexString];
            indexString++;
            if (indexString == stringToDraw[index].Length)
            {
                animString = false;
                indexString = 0;
            }
            timer = 0;
        }

        if (animMonster)
            PlayAnimMonster();

        timer += Time.deltaTime;
        timerMonster += Time.deltaTime;
    }

    public void NextEvent()
    {
        if (index == stringToDraw.Count - 1)
        {
            finish_ = true;
            return;
        }

        index++;
        indexString = 0;
        animString = true;
        specialNext = false;
        timer = 0;
        text.text = string.Empty;
        if (index == 2)
        {
            animMonster = true;
            timerMonster = 0;
            current = bruyant;
        }
        else if (index == 3)
        {
            animMonster = true;
            current.SetActive(true);
            timerMonster = 0;
            current = agite;
        }
        else if (index == 4)
        {
            animMonster = true;
            current.SetActive(true);
            timerMonster = 0;
            current = sale;
        }
        else if (index == 5)
        {
            animMonster = true;
            current.SetActive(true);
            timerMonster = 0;
            current = goinfre;
        }
        else if (index == 6)
        {
            // Last line: blinking stops and goinfre, still held in current, is left visible.
            animMonster = false;
            current.SetActive(true);
            timerMonster = 0;
        }
    }


    #region EventTutorial implementation

    public override void StartEvent()
    {
        stringToDraw = new List<string>();
        stringToDraw.Insert(0, "Encore un goinfre énervé… Tu sais, le plus simple pour le calmer \n serait d’utiliser le DOM contre lequel il est faible. ");
        stringToDraw.Insert(1, "Tu vois tous ces monstres différents ? \n Chacun d’eux ont leurs mauvaises habitudes et se comportent différemment, mais heureusement \n ils sont aussi chacun plus faibles contre des sorts spécifiques. ");
        stringToDraw.Insert(2, "Tu peux les séparer en quatre catégories : les bruyants, qui sont faibles contre le mutisme.");
        stringToDraw.Insert(3, "Les agités, qui le sont contre l’apaisement. ");
        stringToDraw.Insert(4, "Les sales contre la purification. ");
        stringToDraw.Insert(5, "Et enfin, les goinfres contre le gavage. ");
        stringToDraw.Insert(6, "Maintenant que tu sais ça, va calmer ce goinfre !");

        finish_ = false;
        specialNext = false;
        animMonster = false;
        index = -1;
        NextEvent();
    }
    public override void StopEvent()
    {
    }

    #endregion

    public void PlayAnimMonster()
    {
        // A half-second toggle gives a one-second on/off cycle. NextEvent resets timerMonster, so
        // each new monster waits a full half second before its first flip.
        if (timerMonster > 0.5f)
        {
            current.SetActive(!current.activeSelf);
            timerMonster = 0;
        }
    }

}
