/*
 * Runs the sweep result screen. Enabling it broadcasts that a sweep has started, and disabling or
 * destroying it broadcasts that the sweep has ended. Enabling also starts PlayFun, which clears
 * old rows and waits for DungeonManager's one-key response. PlayFun then builds one row per award
 * from the template and reveals the rows one at a time while scrolling the view. Once the response
 * has been consumed it is nulled on the manager, so the next enable waits for a new response.
 */
using UnityEngine;
using System.Collections;
using NetProtocol;
using Config;
using System.Collections.Generic;
using PrireLin.Managers;

public class DungeonShaoDangPlane : UIViewBase
{
    List<ShaoTangBT> nItemList = new List<ShaoTangBT>();
    public UIScrollView nScrollView;
    public GameObject nTempItem;
    public DungeonsView nDungeonView;
    public GameObject nEffectObject;
    public GameObject nBaiObject;
    public GameObject nMaskObject;
	// Use this for initialization
	void OnEnable() {
        StartCoroutine(PlayFun());
        SendSaoDangMess(true);
	}

    void OnDisable()
    {
        SendSaoDangMess(false);
    }

    void OnDestroy()
    {
        SendSaoDangMess(false);   
    }

    private void SendSaoDangMess(bool isStart)
    {
        // Listeners get a single bool argument: true when the panel opens and false when it
        // closes.
        EventManager.instance.DispatchEvent(EventManager.instance, "SAO_DANG_START", new object[] { isStart });
    }
	IEnumerator PlayFun () {
        // The mask stays on during the whole reveal and is switched off only after the last row
        // has scrolled into place.
        nMaskObject.SetActive(true);
        nEffectObject.SetActive(false);
        nTempItem.SetActive(false);
        for (int i = 0; i < nItemList.Count; i++)
        {
            Destroy(nItemList[i].gameObject);
        }
        nItemList.Clear();
        nScrollView.ResetPosition();
        // This is about five seconds of frame time. If no response arrives in that window, the
        // object deactivates, which stops this coroutine and triggers OnDisable's end event.
        float timeDp = 5;
        while (DungeonManager.instance.nMainLineOneKeyResp==null)
        {
            if ((timeDp -=Time.deltaTime) < 0)
            {
                gameObject.SetActive(false);
            }
            yield return 0;
        }
        if (nDungeonView)
        {
            nDungeonView.OnOpenStartPanel();
        }
        // Rows are laid out downward from the template's own position.
        Vector3 posNext = nTempItem.transform.localPosition;
        nMaskObject.SetActive(true);
        for (int i = 0; i < DungeonManager.instance.nMainLineOneKeyResp.awards.Length; i++)
        {
            MainLineAward mla = DungeonManager.instance.nMainLineOneKeyResp.awards[i];
            GameObject go = null;
            ShaoTangBT mb = null;
            if (nItemList.Count <= i)
            {
                go = Instantiate(nTempItem) as GameObject;
                mb = go.GetComponent<ShaoTangBT>();
                nItemList.Add(mb);
            }
            else
            {
                go = nItemList[i].gameObject;
                mb = nItemList[i];
            }
            go.SetActive(true);
            mb.setInfo(mla, i + 1);
            // setInfo runs while the row is active, and then the row is hidden. Only the first row
            // is shown right away; the reveal loop below turns on the rest.
            go.SetActive(false);
            go.transform.parent = nTempItem.transform.parent;
            go.transform.localPosition = posNext;
            go.transform.localScale = nTempItem.transform.localScale;
            // Each row sits 230 units below the previous one. For example, with a template at y=0
            // and three awards, the rows land at 0, -230 and -460.
            posNext.y -= 230;
            if (i == 0)
            {
                go.SetActive(true);
            }
            Vector3 jianVec = new Vector3(0,100,0);
            // This keeps nBaiObject 130 below the latest row. In the three-award example, posNext
            // ends at -690, so nBaiObject lands at -590.
            nBaiObject.transform.localPosition=posNext+jianVec;
        }

        DungeonManager.instance.nMainLineOneKeyResp = null;
        nScrollView.ResetPosition();
        float posY = 0;
        bool isStar = false;
        for (int i = 0; i < nItemList.Count; i++)
        {
            ShaoTangBT stb = nItemList[i];
            // posY is the running depth of the rows revealed so far: 230 for the first, 460 for
            // the second, and so on.
            posY += 230;
            
            stb.gameObject.SetActive(true);
            while (true)
            {
                Vector3 tempPos = nScrollView.gameObject.transform.localPosition;
                // The view scrolls by -0.6 each frame until the newest row is within 406 units of
                // the scroll view's y position.
                if (posY - tempPos.y>406)
                {
                    nScrollView.Scroll(-0.6f);
                }
                else if (!isStar&&i == nItemList.Count - 1)
                {
                    // On the last row only, after it is in view, the loop pauses one second and
                    // then extends the target by 130 to bring nBaiObject into view. It then turns
                    // the effect on, and isStar stops this branch from repeating.
                    yield return new WaitForSeconds(1);
                    posY += 130;
                    nEffectObject.SetActive(true);
                    isStar = true;
                }
                else
                {
                    break;
                }
                yield return 0;
            }
            yield return new WaitForSeconds(1);
        }
        nMaskObject.SetActive(false);
        nEffectObject.SetActive(true);
        // The scroll view's final y is passed as the reference point for ShowEffect.
        StartCoroutine(ShowEffect(nScrollView.gameObject.transform.localPosition.y));
        DungeonManager.instance.nMainLineOneKeyResp = null;
        yield return 0;
	}

    IEnumerator ShowEffect(float y)
    {
        while (true)
        {
            // Runs every frame for as long as the coroutine lives. It hides the effect when the
            // view has moved more than 130 below the reference y, and shows it otherwise.
            if (nScrollView.gameObject.transform.localPosition.y < y - 130)
            {
                nEffectObject.SetActive(false);
            }
            else
            {
                nEffectObject.SetActive(true);
            }
            yield return 0;
        }
    }
}
