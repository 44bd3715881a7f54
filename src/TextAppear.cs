/*
 * Types each string of Text into textBox one character at a time, waiting for a touch or Space
 * press between strings and finishing after the last one. StartEvent sets index to -1 and calls
 * NextEvent, which moves to string 0 and starts typing. A touch during typing shows the whole
 * string at once; a touch after typing moves to the next string. Update does nothing until
 * StartEvent has assigned stringToDraw.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///指定したテキストを画面に一文字ずつ表示するスクリプト
/// </summary>
public class TextAppear : EventTutorial {

    public Text textBox;
    public Image imageToAppear;
    public float printDelay = 0.025f;               //一文字当たりにかかる時間
    public List<string> Text;                         //文字列

    private int index = 0;                      //何番目の文字列か
    private int indexString = 0;                //何文字目まで出力したか
    private bool animString = false;            //アニメーション中か
    private List<string> stringToDraw;              //表示する文字列のリスト
    private float timer = 0f;                   //タイマー
    private bool specialNext = false;           

    private void Update()
    {

        if (stringToDraw == null)
        {
            return;
        }

        //タッチされたらアニメーション中なら飛ばしする、アニメーション中でないなら次の文字列に変更するように
        if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetKeyDown(KeyCode.Space)) 
        {
            // While specialNext is true, touches neither skip nor advance.
            if (!specialNext)
            {   
                if (!animString)
                {
                    NextEvent();
                }
                else
                {
                    animString = false;
                    textBox.text = stringToDraw[index];
                }
            }   
        }
        else if(animString)
        {
            if(timer > printDelay)
            {
                // The length check covers empty strings: with length 0 nothing is printed,
                // indexString becomes 1 and typing ends at once.
                if (indexString < stringToDraw[index].Length)
                    textBox.text += stringToDraw[index][indexString];
                indexString++;
                if (indexString >= stringToDraw[index].Length)
                {
                    animString = false;
                    indexString = 0;
                }
                timer = 0f;
            }
        }

        // timer keeps running between strings; NextEvent resets it so the first character of a new
        // string waits a full printDelay.
        timer += Time.deltaTime;
        
    }

    /// <summary>
    /// 次の文字列に移り変わる
    /// </summary>
    public void NextEvent()
    {
        // With three strings, the step finishes when index is 2; the call from StartEvent moves
        // index from -1 to 0.
        if (index == stringToDraw.Count - 1)
        {
            finish_ = true;
            return;
        }
        index++;
        indexString = 0;
        animString = true;
        timer = 0f;
        textBox.text = string.Empty;
    }

    public override void StartEvent()
    {
        stringToDraw = Text;
        imageToAppear.enabled = true;
        textBox.enabled = true;
        textBox.text = string.Empty;
        finish_ = false;
        specialNext = false;
        index = -1;
        for (int i = 0; i < transform.childCount; i++)
        {
            EventTutorial eve = transform.GetChild(i).GetComponent<EventTutorial>();

            if (eve != null)
            {
                eve.StartEvent();
            }
        }
        NextEvent();
    }

    public override void StopEvent()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            EventTutorial eve = transform.GetChild(i).GetComponent<EventTutorial>();

            if (eve != null)
            {
                eve.StopEvent();
            }
        }

        textBox.enabled = false;
        animString = false;
    }
}
