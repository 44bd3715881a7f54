/*
 * Plays a three-line alert before the spectre fight. Step 0 recolours the room slots and sets
 * specialNext, so the player can only move on by sliding the camera to index 3. Step 1 is ordinary
 * text. Step 2 is a blank line that makes the spectre blink until one more tap lets NextEvent mark
 * the event finished.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class FinalRoomEventStart : EventTutorial {
    public Text text;
    public float printDelay;
	public GameObject cameraSlider;
	public GameObject pointer2;
	public GameObject pointer3;
    public GameObject room2;
    public GameObject room3;
    public GameObject spectre;

    private int index;
    private int indexString;
    private bool animString;
    private float timer;

    private bool animSpectre;
    private float timerSpectre;

	private bool specialNext;

	List<string> stringToDraw;
	
	void Update() {
		if(stringToDraw == null)
			return ;
			
		if(Input.GetKeyDown(KeyCode.Space) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)) {
			if(! specialNext) {
				if(animString == false) {
					NextEvent();
				}
				else {
					animString = false;
					text.text = stringToDraw[index];
				}
			}
		}

		// The index check makes this fire only once. NextEvent moves to step 1 and clears
		// specialNext, which hands control back to Space or touch.
		if (cameraSlider.GetComponent<CameraSlider>().currentIndex == 3 && index == 0) {
            pointer2.SetActive(false);
            pointer3.SetActive(true);
			NextEvent();
		}
		// play string letter by letter
		if(animString && timer > printDelay) {
			text.text += stringToDraw[index][indexString];
			indexString++;
			if(indexString == stringToDraw[index].Length) {
				animString = false;
				indexString = 0;
			}
			timer = 0.0f;
		}
        if (animSpectre)
        {
            PlayANimSpectre();
        }

        // timerSpectre counts even while no blink is running. Step 2 of NextEvent resets it, so
        // the first toggle comes half a second later.
        timerSpectre += Time.deltaTime;
		timer += Time.deltaTime;
	}

	public void NextEvent() {
		if(index == stringToDraw.Count - 1) {
			finish_ = true;
			return ;
		}
		index++;
		indexString = 0;
		animString = true;
		specialNext = false;
		timer = 0.0f;
		text.text = string.Empty;

        if (index == 0)
        {
            room2.GetComponent<Image>().color = Color.white;
            room3.GetComponent<Image>().color = Color.red;
            specialNext = true;
        }
        else if (index == 2)
        {
            animSpectre = true;
            timerSpectre = 0;
        }
    }
	
	public override void StartEvent() {
		// push all string
		stringToDraw = new List<string>();
		stringToDraw.Insert(0, "Mince ! Il y a trop de monstres énervés en même temps, ils ont attiré un spectre noir ! \n Vite, il faut s’en débarrasser avant qu’il ne mange les monstres.");
		stringToDraw.Insert(1, "Oh non ! Il a mangé un des monstres de l’Oasis ! \n Il ne t’en reste plus que 9, dépêche-toi de battre le spectre ! ");
        stringToDraw.Insert(2, " ");
		
		finish_ = false;
		specialNext = false;
        animSpectre = false;
		index = -1;
		NextEvent();
	}
	
	public override void StopEvent()
	{
        // Blinking can end with the spectre hidden, so it is forced visible when the event stops.
        spectre.SetActive(true);
	}

    public void PlayANimSpectre()
    {
        if (timerSpectre > 0.5f)
        {
            spectre.SetActive(!spectre.activeSelf);
            timerSpectre = 0.0f;
        }
    }
}
