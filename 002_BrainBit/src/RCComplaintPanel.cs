/*
 * Complaint form. On each show it clears the message, phone and name inputs and displays the
 * support QQ and phone numbers from SystemCaller. Send checks that all three fields are filled,
 * hands them to ActivityOnlineCtl, then triggers the send with a callback. The callback closes the
 * panel on success or keeps it open with an error tip. The QQ and phone buttons close the form and
 * open the matching system UI.
 */
using UnityEngine;
using JaldeLio.UI;

public class RCComplaintPanel : UIBoxBase
{
    UIButton mBtnSend;
    UIButton mBtnBack;
    UIButton mBtnQQ;
    UIButton mBtnPhone;
    UnityEngine.UI.InputField mInputMsg;
    UnityEngine.UI.InputField mInputPhone;
    UnityEngine.UI.InputField mInputName;
    UIText mQQNumber;
    UIText mPhoneNumber;

    protected override void OnCreate()
    {
        mBtnSend = GetElement<UIButton>("Content/BtnSend");
        mBtnSend.OnBindEventClick(OnButtonClick);
        mBtnBack = GetElement<UIButton>("Content/BtnBack");
        mBtnBack.OnBindEventClick(OnButtonClick);
        mBtnQQ = GetElement<UIButton>("Content/BtnQQ");
        mBtnQQ.OnBindEventClick(OnButtonClick);
        mBtnPhone = GetElement<UIButton>("Content/BtnPhone");
        mBtnPhone.OnBindEventClick(OnButtonClick);

        mQQNumber = GetElement<UIText>("Content/QQNumber");
        mPhoneNumber = GetElement<UIText>("Content/PhoneNumber");

        mInputMsg = transform.Find("Content/InputMsg").GetComponent<UnityEngine.UI.InputField>();
        mInputPhone = transform.Find("Content/InputPhone").GetComponent<UnityEngine.UI.InputField>();
        mInputName = transform.Find("Content/InputName").GetComponent<UnityEngine.UI.InputField>();
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Inputs are cleared on every show, so a draft from an earlier open is not kept.
        ResetContent();
        mQQNumber.SetText("客服QQ：" + SingletonNoMono<SystemCaller>.Instance.TouShuQQNumber());
        mPhoneNumber.SetText("客服电话：" + SingletonNoMono<SystemCaller>.Instance.TouShuPhoneNumber());
    }

    private void ResetContent()
    {
        mInputMsg.text = string.Empty;
        mInputPhone.text = string.Empty;
        mInputName.text = string.Empty;
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnBack.gameObject)
        {
            Hide();
        }
        else if (go == mBtnQQ.gameObject)
        {
            Hide();
            SingletonNoMono<SystemCaller>.Instance.TouShuQQUI_Show();
        }
        else if (go == mBtnPhone.gameObject)
        {
            Hide();
            SingletonNoMono<SystemCaller>.Instance.TouShuPhoneUI_Show();
        }
        else if (go == mBtnSend.gameObject)
        {
            //提交投诉
            if (mInputMsg.text == string.Empty || mInputPhone.text == string.Empty || mInputName.text == string.Empty)
            {
                // Any empty field stops the submit, and nothing is sent.
                UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "请将内容填写完整");
            }
            else
            {
                // The content is stored first because TouShuAction takes only the callback.
                MonoSingleton<ActivityOnlineCtl>.Instance.TouShuContextInfo(mInputPhone.text, mInputName.text, mInputMsg.text);
                MonoSingleton<ActivityOnlineCtl>.Instance.TouShuAction(delegate(bool sent)
                {
                    if (sent)
                    {
                        Hide();
                        UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "已收到投诉,谢谢您的反馈,我们将尽快回复");
                    }
                    else
                    {
                        // On failure the panel stays open with the typed text intact, so the user
                        // can retry.
                        UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "网络异常,请稍后再试");
                    }
                });
             
            }

        }
    }
}
