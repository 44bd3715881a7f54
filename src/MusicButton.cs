/*
 * Toggles either music or sound, chosen by the object's name, Music or Sound. Each frame, Update
 * copies the matching AudioManager flag into the sprite and into i, which is true when the flag is
 * off. OnClick flips that flag based on i and then calls SoundPlayer.Menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicButton : MonoBehaviour {

    public Sprite Sprite1;
    public Sprite Sprite2;

    public bool condition;

    private Button button;

    public bool i = false;

    // Use this for initialization
    void Start () 
    {
        this.button = this.GetComponent<Button>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (this.gameObject.name == "Music")
        {
            condition = !AudioManager.music;
        }
        else if (this.gameObject.name == "Sound")
        {
            condition = !AudioManager.sound;
        }


        if (condition == true)
        {
            this.button.image.sprite = Sprite1;
            i = true;
        }
        else
        {
            this.button.image.sprite = Sprite2;
            i = false;
        }


	}

    public void OnClick(string buttonName)
    {

        if(buttonName == "Music")
        {
            Fabric.FabricManager.Instance.Stop(0);
            // i reflects the previous Update, so a click turns music off when it was on, and turns
            // it back on, restarting Music_Menu, when it was off.
            if (i == false)
            {
                condition = true;
            }
            if (i == true)
            {
                AudioManager.PlaySound("Music_Menu");
                condition = false;
            }
            AudioManager.music = !condition;
        }
        else if(buttonName == "Sound")
        {

            if (i == false)
            {
                condition = true;
            }
            if (i == true)
            {
                condition = false;
            }

            AudioManager.sound = !condition;
        }

        GameObject.Find("SoundManager").GetComponent<SoundPlayer>().Menu();

    }
}
