/*
 * Animates a row of tab objects when one is clicked. On the first click Init records each object's
 * localPosition and localScale as its rest pose and can wire clicks to OnClickObje. ResPos sends
 * objects before the clicked one to move left, keeps the clicked one in place, sends later ones
 * right, and moves SelectGo under the clicked object. PlayFun then steps every object by nSpeed
 * per frame until nX is reached.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChangeTog : MonoBehaviour {

    public List<GameObject> nChangeObjList = new List<GameObject>();
    public GameObject SelectGo = null;

    public float nScal = 1.2f;
    public float nX = 20.0f;
    private float nSpeed = 5.0f;

    private List<ObjData> mData = new List<ObjData>();
    private ObjData mSelectData = new ObjData();
    private GameObject mCurGo;

    private bool mIsInit = false;
    private bool mIsADDEven = false;

    public void addBtTog(GameObject ui, bool isAddEven = false)
    {
        // The last call's flag decides for all objects whether Init wires click listeners.
        mIsADDEven = isAddEven;
        nChangeObjList.Add(ui);
    }
    void Init()
    {
        // Runs only once, on the first click with a non-empty list; objects added afterwards get
        // no recorded pose and are not animated.
        if (!mIsInit && nChangeObjList.Count > 0)
        {
            for (int i = 0; i < nChangeObjList.Count; i++)
            {
                if (mIsADDEven)
                {
                    Pool.GetComponent<UIEventListener>(nChangeObjList[i]).onClick = OnClickObje;            
                }
                ObjData data = new ObjData();
                data.go = nChangeObjList[i];
                data.pos = nChangeObjList[i].transform.localPosition;
                data.sca = nChangeObjList[i].transform.localScale;
                mData.Add(data);
            }
            if (SelectGo != null)
            {
                mSelectData.go = SelectGo;
                // Zero local position centres the selection marker on whichever tab it is parented
                // to.
                mSelectData.pos = Vector3.zero;
                mSelectData.sca = SelectGo.transform.localScale;
                mSelectData.setType(0);
            }
            mIsInit = true;
        }
    }

	// Use this for initialization
	void Start () 
    {
	
	}

    void ResPos(GameObject go)
    {
        // Starts at -1 (move left) and flips to 1 (move right) once the clicked object is passed;
        // the clicked one gets 0.
        int ty = -1;
        for (int i = 0; i < mData.Count; i++)
        {
            if (mData[i].go == go)
            {
                ty = 1;
                mData[i].setType(0);
            }
            else
            {
                mData[i].setType(ty);
            }
        }
        if (mSelectData.go != null)
        {
            // The marker's saved scale is reapplied after reparenting, so a parent with a
            // different scale does not change its size.
            mSelectData.go.transform.parent = go.transform;
            mSelectData.go.transform.localScale = mSelectData.sca;
        }
        mSelectData.setType(0, false);
    }

    public void OnClickObje(GameObject go)
    {
        // Clicking the current tab again does nothing.
        if (mCurGo == go)
        {
            return;
        }
        Init();
        mCurGo = go;
        ResPos(go);
        // Stops any running slide so the new one starts from the rest poses reset by ResPos.
        StopAllCoroutines();
        StartCoroutine(PlayFun());
    }

    IEnumerator PlayFun()
    {
        yield return 0;
		// Frames needed for a full slide: with defaults nX 20 and nSpeed 5, sp is 4.
		float sp = nX / nSpeed;
        while (true)
        {
            bool isEnd = false;
            for (int i = 0; i < mData.Count; i++)
            {
                // isEnd keeps only the last entry's result; entries reset together step in
                // lockstep, e.g. offsets 5, 10, 15, 20, ending on the fourth frame.
                isEnd = mData[i].trans(nX, nSpeed, (nScal - 1) / sp);
            }
            // With max and step both 0 this just holds the marker at its zero position.
            mSelectData.trans(0, 0, (nScal - 1) / sp);

            if (isEnd)
            {
                break;
            }
            yield return 0;
        }
    }

    /// <summary>
    /// One animated object: type -1 slides left, 1 slides right, 0 stays at pos.
    /// </summary>
    public class ObjData
    {
        public Vector3 pos;
        public Vector3 sca;
        public GameObject go;
        private float mTotalDp = 0;
        public int type = 1;

        public bool trans(float max, float dp, float sca)
        {
            if (go == null)
            {
                return false;
            }
            bool ret = false;
            mTotalDp += dp;
            // Clamps at max, so the last step never overshoots; e.g. max 20 and step 6 gives 6,
            // 12, 18, 20.
            if (mTotalDp >= max)
            {
                ret = true;
                mTotalDp = max;
            }
            Vector3 v = pos;
            if (type == -1)
            {
                v.x -= mTotalDp;
            }
            else if (type == 1)
            {
                v.x += mTotalDp;
            }
            go.transform.localPosition = v;
            return ret;
        }

        public void setType(int ty, bool isScale = true)
        {

            // Resetting the position and accumulated offset makes each slide start again from the
            // rest pose.
            type = ty;
            if (go != null)
            {
                go.transform.localPosition = pos;
            }
            mTotalDp = 0;
        }
    }
}
