/*
 * Lists recent wheel winners by cloning a hidden template row once per entry and reusing rows
 * already created on later calls. Rows past the new array's length are left unchanged, and each
 * active row is filled through NewBigWheelPlayerItem.SetInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using NetProtocol;

public class NewBigWheelInfomation : MonoBehaviour {

    public GameObject nInfoItem;
    List<NewBigWheelPlayerItem> nPlayerInfoList = new List<NewBigWheelPlayerItem>();


    void Start()
    {
        nInfoItem.SetActive(false);
    }

    public void SetInfo(PlayerWheelInfo[] info)
    {
        for (int i = 0; i < info.Length; i++)
        {
            GameObject obj = null;
            NewBigWheelPlayerItem com = null;
            // A new row is created only when the index passes the rows made so far; clone i sits
            // 58 × i units below the template, so entry i 2 is 116 units lower.
            if (i >= nPlayerInfoList.Count)
            {
                Vector3 vec3 = nInfoItem.transform.localPosition;
                vec3.y -= 58 * i;
                obj = (GameObject)Object.Instantiate(nInfoItem);
                com = obj.GetComponent<NewBigWheelPlayerItem>();
                obj.transform.parent = nInfoItem.transform.parent;
                obj.transform.localScale = nInfoItem.transform.localScale;
                obj.transform.localPosition = vec3;
                nPlayerInfoList.Add(com);


            }
            else
            {
                obj = nPlayerInfoList[i].gameObject;
                com = nPlayerInfoList[i];
            }
            obj.SetActive(true);

            com.SetInfo(info[i]);
        }
    }
}
