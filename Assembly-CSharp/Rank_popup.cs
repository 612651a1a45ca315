/*
 * Opens and closes a ranking popup by moving two UI images rather than enabling or disabling them,
 * and each button plays this object's AudioSource.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
 


[Serializable]
public class Rank_popup : MonoBehaviour
{
    public Image RankObj;
    public Image NoTouchObj;
    private float SW = 0;
    private float SH = 0;

    private int ranking1 = 0;
    private int ranking2 = 0;
    private int ranking3 = 0;
    private int ranking4 = 0;
    private int ranking5 = 0;

    // Use this for initialization
    public void Start()
    {

    }

    // Update is called once per frame
    public void Update()
    {

    }

    public void Btn_Rank_Show()
    {
        this.GetComponent<AudioSource>().Play();
        // Both images are centred on the screen midpoint, for example (540, 960) on a 1080 by 1920
        // screen.
        float Rank_new_x = Screen.width * .5f;
        float Rank_new_y = Screen.height * .5f;

        NoTouchObj.rectTransform.position = new Vector3(Rank_new_x, Rank_new_y, 0);
        RankObj.rectTransform.position = new Vector3(Rank_new_x, Rank_new_y, 0);
    }

    public void Btn_Rank_Hide()
    {
        this.GetComponent<AudioSource>().Play();
        // Both images are moved to y 2500 pixels, which is above the visible area on screens
        // shorter than that, so they are hidden.
        NoTouchObj.rectTransform.position = new Vector3(249, 2500, 0);
        RankObj.rectTransform.position = new Vector3(249, 2500, 0);

    }
}
