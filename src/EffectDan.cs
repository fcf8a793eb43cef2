/*
 * Plays a two-step animation on target N. Step 1 hides N and the reward item, moves onto N and
 * flips through nList frames for two frames each. Step 2 shows the reward slot for path, raises it
 * 10 units every nTime for eight steps (y 0 to 70), waits ten seconds, then hides it and shows N
 * again. Play stops running coroutines only before step 1.
 */
using System.Collections;
using System.Collections.Generic;
using Config;
using NetProtocol;
using UnityEngine;

public class EffectDan : MonoBehaviour {

    public List<GameObject> nList = new List<GameObject>();
    public float nTime;
    public int step = 1;
    public GameObject item;
    public GameObject N;
    public RewardCfgData path;
    private CommonItemSlot cis;

    public void Play()
    {
        gameObject.SetActive(true);
		if (step == 1)
		{
			StopAllCoroutines();
		}
        StartCoroutine(PlayFun());
    }

    void Start()
    {
        // The reward slot is created once here, and step 2 relies on it.
        cis = UIManager.instance.createItemSlot(item.gameObject, UIManager.ObjectType.OT_ITEM);
    }

    /// <summary>
    /// 展示图片
    /// </summary>
    private void SetShow(int id)
    {
        for (int i = 0; i < nList.Count; i++)
        {
            nList[i].SetActive(i == id);
        }
    }

    IEnumerator PlayFun()
    {

        if (step == 1)
        {
            N.SetActive(false);
            item.SetActive(false);
            // -1 matches no index, so every frame is hidden.
            SetShow(-1);
            gameObject.transform.position = N.gameObject.transform.position;
            for (int i = 0; i < nList.Count; i++)
            {
                SetShow(i);
                yield return 0;
               yield return 0;
            }
            yield break;
        }

        item.SetActive(true);
        cis.GetComponent<Transform>().localPosition = new Vector3(0,0,0);
        cis.UpdateCommonItemSlot(path.goodsid, path.goodsnum, true);
		cis.gameObject.SetActive(true);
        for (int i = 0; i < 8; i++)
        {
            cis.GetComponent<Transform>().localPosition = new Vector3(0, i*10, 0);
            yield return new WaitForSeconds(nTime);
        }
        yield return new WaitForSeconds(10f);
        cis.gameObject.SetActive(false);
        item.SetActive(false);
        N.SetActive(true);
        yield break;
    }

}
