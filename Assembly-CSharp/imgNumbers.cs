/*
 * Draws an integer as digit textures across GUITexture slots, lowest digit first, in the slots'
 * own colour or in red, and can count up to it. Awake saves each slot's colour and shows 0.
 * AnimationNumbers sets the target and starts the AnimationNumber coroutine, which redraws each
 * value through ShowNumbers_left.
 */
using System.Collections;
using UnityEngine;

public class imgNumbers : MonoBehaviour
{
    private int TargetNumbers;
    private int colCount;
    private int checkCount;

    public Transform[] _Numbers = new Transform[6];

    public Texture[] _NumTex = new Texture[10];

    // The slots' own colour, shown again after a number in red.
    private Color[] _NumColors;

    private void Awake()
    {
        // Must run before any drawing, since ShowNumbers_left restores the slots to these colours;
        // every slot needs a GUITexture.
        _NumColors = System.Array.ConvertAll(_Numbers, n => n.GetComponent<GUITexture>().color);
        TargetNumbers = 0;
        ShowNumbers_left(TargetNumbers);
    }

    // Use this for initialization
    private void Start()
    {
        if (checkCount <= colCount)
        {

        }
    }
    // Update is called once per frame
    private void Update()
    {

    }

    void ShowNumbers_left(int TargetNumbers)
    {
        int max = _Numbers.Length;
        string text = string.Format("{0}", TargetNumbers);
        int textLen = text.Length;
        Texture digitTexture = null;
        string digitText = null;
        int digit = 0;

        for (int n = 0; n < max; n++)
        {
            float checkXpos = 0;
            // Slot n takes the n-th digit from the right: 407 puts 7, 0 and 4 in slots 0 to 2 and
            // no texture in the rest; digits beyond the slot count are not shown.
            int checkXNum = textLen - 1 - n;

            if (checkXNum >= 0)
            {
                digitText = text.Substring(checkXNum, 1);
                digit = System.Convert.ToInt32(digitText);
                digitTexture = _NumTex[digit];
            }
            else
            {
                digitTexture = null;
            }

            // The object shifts right as the number gets longer: three digits give 3*0.0375-0.22 =
            // -0.1075.
            checkXpos = (textLen * 0.0375f) - 0.22f;
            transform.position = new Vector3(checkXpos, transform.position.y, transform.position.z);

            _Numbers[n].GetComponent<GUITexture>().texture = digitTexture;
            _Numbers[n].GetComponent<GUITexture>().color = _NumColors[n];
        }

    }

    /// <summary>
    /// Shows the number as ShowNumbers_left does, in red (a price).
    /// </summary>
    void ShowNumbers_Red_left(int TargetNumbers)
    {
        ShowNumbers_left(TargetNumbers);
        // Runs after ShowNumbers_left because that call resets every slot to its stored colour.
        foreach (Transform n in _Numbers) n.GetComponent<GUITexture>().color = Color.red;
    }

    IEnumerator AnimationNumber()
    {
        int Count = 10;
        if (TargetNumbers < Count)
        {
            Count = TargetNumbers;
        }
        colCount = TargetNumbers;

        for (int i = 0; i < Count; i++)
        {
            // Draws the last Count values up to the target, 0.01 s apart: 25 shows 16 to 25, 3
            // shows 1 to 3, and 0 draws nothing.
            int checkNum = TargetNumbers - Count + i + 1;
            ShowNumbers_left(checkNum);

            yield return new WaitForSeconds(0.01f);
        }
    }


    void AnimationNumbers(int TargetNumbers)
    {
        this.TargetNumbers = TargetNumbers;
        colCount = TargetNumbers;
        StartCoroutine(AnimationNumber());
    }

    /// <summary>
    /// Counts the display up to the reward's amount.
    /// </summary>
    void GoldPluse(float Gold)
    {
        // The cast drops the fraction, so 12.9 counts up to 12.
        AnimationNumbers((int)Gold);
    }

}
