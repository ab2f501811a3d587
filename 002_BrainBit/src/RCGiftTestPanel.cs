/*
 * Builds a test panel with one button per key in the DLGiftData config map, each cloned from a
 * hidden template button under "Btns" and labeled with its id. Every clone and the close button
 * send clicks to OnButtonClick. It finds the clicked clone in mBtnList, reads the id back from its
 * label and passes it to UIManager.GiftClick, or calls Free_A for ids above 214. Free_A requests a
 * fixed list through GiftClickList. The close button hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RCGiftTestPanel : UIBoxBase
{
    private Transform mBtnsParent;

    private UIButton mOriginBtn;
    private UIButton mBtnClose;

    /// <summary>
    /// Every cloned button in creation order; OnButtonClick compares the clicked object against
    /// this list.
    /// </summary>
    List<UIButton> mBtnList = new List<UIButton>();


    protected override void OnCreate()
    {
        mBtnClose = GetElement<UIButton>("BtnClose");
        mBtnClose.OnBindEventClick(OnButtonClick);

        mBtnsParent = this.transform.Find("Btns");
        mOriginBtn = GetElement<UIButton>("Btns/Btn");
        // The template stays hidden and only serves as the clone source; each clone is shown on
        // its own.
        mOriginBtn.Hide();

        foreach (int id in ConfigDataT<DLGiftData>.dataMap.Keys)
        {
            // The clone goes under the template's parent and is renamed before lookup, so the
            // "Btns/Btn{id}" path passed to GetElement resolves to it.
            GameObject go = Instantiate(mOriginBtn.gameObject, mOriginBtn.transform.parent);
                go.name = "Btn" + id;

                UIButton btn = GetElement<UIButton>("Btns/" + go.name);
                btn.Show();

                // The label on the first child is the only record of the id, because OnButtonClick
                // parses it back, so it must stay a plain integer.
                Text txt = btn.transform.GetChild(0).GetComponent<Text>();
                txt.text = id.ToString();
                btn.OnBindEventClick(OnButtonClick);

                mBtnList.Add(btn);
        }
    }



    private void ExtraBtn()
    {
        GameObject go = Instantiate(mOriginBtn.gameObject, mOriginBtn.transform.parent);
        go.name = "Btn215";

        UIButton btn = GetElement<UIButton>("Btns/" + go.name);
        btn.Show();

        Text txt = btn.transform.GetChild(0).GetComponent<Text>();
        txt.text = "215";
        btn.OnBindEventClick(OnButtonClick);

        mBtnList.Add(btn);
    }

    protected override void OnButtonClick(GameObject go)
    {
        for (int i = 0; i < mBtnList.Count; i++)
        {
            if (go == mBtnList[i].gameObject)
            {
                // int.Parse throws if the label text is not a number.
                int id = int.Parse(mBtnList[i].transform.GetChild(0).GetComponent<Text>().text);

                // A label "213" calls GiftClick(213, null, 0), while "215" fails this check and
                // runs Free_A.
                if (id <= 214)
                {
                    UIManager.Instance.GiftClick(id, null, 0);
                }
                else
                {
                    Free_A();
                }

                break;
            }
            
        }

        // The close button is checked after the loop, because it is not in mBtnList.
        if (go == mBtnClose.gameObject)
        {
            Hide();
        }
    }


    //方法自测
    private void Free_A()
    {

        List<int> idList = new List<int>();
        idList.Add(213);
        idList.Add(201);

        UIManager.Instance.GiftClickList(idList, (bool flag) => {
          
            Debug.Log("Hi");
        }, 0);

    }

    private void C_D()
    {
        //C
        if (SystemCaller.Instance.DropC_Function() == 1)
        {
            UIManager.Instance.GiftClick(201, (bool flag) => {

                //D
                if (SystemCaller.Instance.DropD_Function() == 1)
                {
                    UIManager.Instance.GiftClick(202, (bool flag2) => {
                        Debug.Log("Hi");
                    }, 0);
                }

            }, 0);
        }
    }
}
