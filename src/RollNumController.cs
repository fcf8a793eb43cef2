/*
 * Animates a number as a row of digit reels: each TweenPosition in tplist is one reel, with index
 * 0 the ones digit, index 1 the tens, and so on. Each public roll method shows one reel per
 * character of the number, repositions the grid, sets each visible reel's tween to slide
 * vertically to the offset of its digit, then plays the tweens through playRoll. The methods
 * differ only in the offset table used and in whether a reel starts from zero or from its last
 * target.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;

public class RollNumController : MonoBehaviour
{
    public List<TweenPosition> tplist;

    public UIGrid numgrid;

    public UIPlayTween playRoll;

    /// <summary>
    /// Vertical spacing between digits for the numlist4 table; numgap2 plays the same role for
    /// numlist2.
    /// </summary>
    int numgap = 59;

    int numgap2 = 47;

    /// <summary>
    /// Offset tables filled in Awake, where entry d is d times the gap, e.g. numlist4[3] = 177 and
    /// numlist2[3] = 141; they must be filled before any roll call indexes them.
    /// </summary>
    List<int> numlist2 = new List<int>();
    List<int> numlist4 = new List<int>();

    void Awake()
    {
        for (int i = 0; i < 10; i++)
        {
            numlist4.Add(i * numgap);
        }
        for (int i = 0; i < 10; i++)
        {
            numlist2.Add(i * numgap2);
        }
    }

    public void RollNumber(long num)
    {
        int digit = CalDigit(num);
        // A reel is shown when its index is below the character count, so 352 shows reels 0 to 2
        // and hides the rest.
        for (int i = 0; i < tplist.Count; i++)
        {
            if (i < digit)
            {
                tplist[i].gameObject.SetActive(true);
            }
            else
            {
                tplist[i].gameObject.SetActive(false);
            }
        }
        // Repositioning before the tweens are set lets each reel read its laid-out x from
        // localPosition.
        numgrid.Reposition();
        for (int i = 0; i < tplist.Count; i++)
        {
            // activeInHierarchy also needs every parent active, so no reel is set while the
            // controller's hierarchy is hidden.
            if (tplist[i].gameObject.activeInHierarchy)
            {
                CalTo3(tplist[i], i, num);
            }
        }
        playRoll.Play(true);
    }
    public void RollNumFromBegin(long num)
    {
        int digit = CalDigit(num);
        for (int i = 0; i < tplist.Count; i++)
        {
            if (i < digit)
            {
                tplist[i].gameObject.SetActive(true);
            }
            else
            {
                tplist[i].gameObject.SetActive(false);
            }
        }
        numgrid.Reposition();
        for (int i = 0; i < tplist.Count; i++)
        {
            if (tplist[i].gameObject.activeInHierarchy)
            {
                CalTo2(tplist[i], i, num);
            }
        }
        playRoll.Play(true);
    }
    public void RollNumStyle2(long num)
    {
        int digit = CalDigit(num);
        for (int i = 0; i < tplist.Count; i++)
        {
            if (i < digit)
            {
                tplist[i].gameObject.SetActive(true);
            }
            else
            {
                tplist[i].gameObject.SetActive(false);
            }
        }
        numgrid.Reposition();
        for (int i = 0; i < tplist.Count; i++)
        {
            if (tplist[i].gameObject.activeInHierarchy)
            {
                CalTo(tplist[i], i, num);
            }
        }
        playRoll.Play(true);
    }

    void CalTo(TweenPosition tp, int digit, long totalnum)
    {
        if (tp != null)
        {
            // Picks this reel's digit: for 352 at digit 1, 352 / 10 = 35 and 35 % 10 = 5, so the
            // reel slides to numlist2[5] = 235.
            int number = (int)(totalnum / (long)System.Math.Pow(10, digit) % 10);
            float cx = tp.gameObject.transform.localPosition.x;
            tp.from = new Vector3(cx, 0, 0);
            tp.to = new Vector3(cx, numlist2[number], 0);
            tp.duration = 0.5f;
            // The duration ends between 1 and 1.5 seconds, drawn separately for each reel, so the
            // reels stop at different times.
            tp.duration = tp.duration + Random.Range(0.5f, 1f);
        }
    }
    void CalTo2(TweenPosition tp, int digit, long totalnum)
    {
        if (tp != null)
        {
            int number = (int)(totalnum / (long)System.Math.Pow(10, digit) % 10);
            float cx = tp.gameObject.transform.localPosition.x;
            tp.from = new Vector3(cx, 0, 0);
            tp.to = new Vector3(cx, numlist4[number], 0);
            tp.duration = 0.5f;
            tp.duration = tp.duration + Random.Range(0.5f, 1f);
        }
    }
    void CalTo3(TweenPosition tp, int digit, long totalnum)
    {
        if (tp != null)
        {
            int number = (int)(totalnum / (long)System.Math.Pow(10, digit) % 10);
            float cx = tp.gameObject.transform.localPosition.x;
            // The reel rolls on from its previous target; only when that stored target is exactly
            // zero does it start from y 0 at its current x.
            Vector3 oldPosi=tp.to;
            if(oldPosi!=Vector3.zero)
            {
                tp.from = oldPosi;
            }
            else
            {
                tp.from = new Vector3(cx, 0, 0);
            }
            tp.to = new Vector3(cx, numlist4[number], 0);
            tp.duration = 0.5f;
            tp.duration = tp.duration + Random.Range(0.5f, 1f);
        }
    }
    void FastCalTo(TweenPosition tp, int digit, long totalnum)
    {
        if (tp != null)
        {
            int number = (int)(totalnum / (long)System.Math.Pow(10, digit) % 10);
            float cx = tp.gameObject.transform.localPosition.x;
            tp.from = new Vector3(cx, 0, 0);
            tp.to = new Vector3(cx, numlist4[number], 0);
            tp.duration = 0.01f;
        }
    }
    int CalDigit(long num)
    {
        // Counts characters of the decimal text, so 0 gives 1 and a negative number also counts
        // its minus sign.
        return num.ToString().Length;
    }


}
