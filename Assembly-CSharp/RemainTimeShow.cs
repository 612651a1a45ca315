/*
 * Shows a countdown to an end time stored in PlayerPrefs as sprite digits, and hides its own
 * GameObject once that time has passed. Update throttles the work to about once a second.
 * PaymentItemTimeEndCheck computes the remaining TimeSpan against the current UTC clock, and
 * ShowNumbers turns the hours, minutes and seconds parts into digit sprites.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class RemainTimeShow : MonoBehaviour
{
    public GameObject HourObj;
    public GameObject MinutesObj;
    public GameObject SecondsObj;

    public Transform[] _NumbersHours = new Transform[2];
    public Transform[] _NumbersMinutes = new Transform[2];
    public Transform[] _NumbersSecounds = new Transform[2];
    public Sprite[] _NumSprite = new Sprite[10];
    TimeSpan RemainTime;

    float checkTurm;

    // Use this for initialization
    public void Start()
    {
        // Starting at 1 makes the first Update pass the threshold, so the digits are filled on the
        // first frame rather than a second later.
        checkTurm = 1;
    }

    // Update is called once per frame
    public void Update()
    {
        checkTurm += Time.deltaTime;
        if (checkTurm > 1)
        {
            RemainTime = PaymentItemTimeEndCheck();
            if (RemainTime.TotalSeconds >= 0)
            {
                // TimeSpan.Hours is only the hour part (0 to 23), so whole days in the remaining
                // time are not shown.
                ShowNumbers(RemainTime.Hours, _NumbersHours);
                ShowNumbers(RemainTime.Minutes, _NumbersMinutes);
                ShowNumbers(RemainTime.Seconds, _NumbersSecounds);
            }
            else
                gameObject.SetActive(false);

            checkTurm = 0;
        }
    }

    // 이벤트아이템 구매 24시간 타이머
    public void ShowNumbers(int TargetNumbers, Transform[] TTransform)
    {
        int Count = TTransform.Length;
        string TargetNum = String.Format("{0}", TargetNumbers);
        int TLength = TargetNum.Length;
        Sprite TSprite = null;
        string T_strValue = null;
        int T_value = 0;
        // Slot 0 takes the ones digit, slot 1 the tens, and so on, and slots beyond the number's
        // length get the zero sprite. For 7 with two slots, slot 0 shows 7 and slot 1 shows 0.
        // Digits beyond the slot count are not drawn.
        for (int i = 0; i < Count; i++)
        {
            int TNum = TLength - 1 - i;
            if (TNum >= 0)
            {
                T_strValue = TargetNum.Substring(TNum, 1);
                T_value = Convert.ToInt32(T_strValue);
                TSprite = _NumSprite[T_value];
            }
            else
                TSprite = _NumSprite[0];

            (TTransform[i].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = TSprite;
        }
    }

    public TimeSpan PaymentItemTimeEndCheck()
    {
        // 현재 시간을 형식 변환하여 가져옴.
        string TodayTime = DateTime.UtcNow.ToString("u").Replace("Z",(string.Empty));

        // An empty saved value falls back to a fixed end time, so DateTime.Parse always has a
        // string to read.
        string AdEndTime = PlayerPrefs.GetString("PayMentItemEndDateTime");

        if (AdEndTime.Length < 1)
            AdEndTime = "2016-3-14 00:00:00";

        // The Z is stripped from the current UTC text, so both values are parsed the same way and
        // the stored end time is compared as if it were in the same UTC frame.
        DateTime AdTimeCompare = DateTime.Parse(TodayTime);
        DateTime AdEndTimeCompare = DateTime.Parse(AdEndTime);

        // 현재시간과 설정된 시간을 비교해서 시간을 차이를 구해옴
        TimeSpan timeDiff = AdEndTimeCompare - AdTimeCompare;

        return timeDiff;
    }
}
