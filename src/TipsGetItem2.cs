/*
 * Rotates a fixed set of tip rows. Each new message pushes every row up one itemHeight and renders
 * into the next row in round-robin order. Rows show only between rollBackY and minY, and a row
 * moving above minY wraps back to rollBackY.
 */
using System.Collections.Generic;
using UnityEngine;

public class TipsGetItem2 : MonoBehaviour
{
    public List<TipItem> tipItemList;

    bool isInit = false;

    int index = 0;

    int minY;

    public string testText = "Test";

    int rollBackY = -60;

    public int itemHeight = 30;

    void Awake()
    {
        Init();
    }

    private void Init()
    {
        if (isInit) return;
        isInit = true;
        var index = 1;
        tipItemList.ForEach(delegate(TipItem e) {
            e.gameObject.SetActive(false);
            var pos = e.transform.localPosition;
            // With the defaults, rows start at -90, -120 and so on, below the visible band.
            e.transform.localPosition = new Vector3(pos.x, rollBackY - itemHeight * index, pos.z);
            index++;
        });
    }

    internal void AddMsg(string text)
    {
        Init();
        MoveTop();
        index %= tipItemList.Count;
        var tipItem = tipItemList[index++];
        tipItem.Render(text);
    }

    private void MoveTop()
    {
        tipItemList.ForEach(delegate(TipItem e)
        {
            var pos = e.transform.localPosition;
            var newY = (int)pos.y + itemHeight;
            // minY is 0 here, so a row at 0 moves to 30 and wraps back to -60.
            if (newY > minY)
            {
                newY = rollBackY;
            }
            e.transform.localPosition = new Vector3(pos.x,newY, pos.z);
            e.gameObject.SetActive(newY <= minY && newY >= rollBackY);
        });
    }
}
