using System;
using UGUI;
using UnityEngine;
using UnityEngine.Host;
using Xunit;
using Object = UnityEngine.Object;

// The UI framework's rules, through the game's own pages and elements: Show activates before
// OnShow, Hide runs OnHide, a tween's finish callback fires, and an element is created once.
[Collection("Engine")]
public class UITests
{
    static GameObject Node(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    [Fact]
    public void ShowRunsOnShowOnTheActiveElementSoItsCoroutineRuns()
    {
        bool ownSingleton = Object.FindObjectOfType<ActivityOnlineCtl>() == null;
        GameObject root = Node("UITitleTipInfo", null);
        Node("TitleTip", root.transform);
        root.SetActive(false);
        try
        {
            UITitleTipInfo tips = root.AddComponent<UITitleTipInfo>();
            bool reported = false;
            tips.SetAction(done => reported = done);
            MonoSingleton<ActivityOnlineCtl>.Instance.ClearListB();

            tips.Show();

            // OnCreate ran first (the template is hidden); OnShow's coroutine needs the object
            // active, and with no tip queued it reports at once.
            Assert.False(root.transform.Find("TitleTip").gameObject.activeSelf);
            Assert.True(tips.pIsShow);
            Assert.True(reported);

            tips.Hide();
            Assert.False(tips.pIsShow);
            Assert.False(root.activeSelf);
        }
        finally
        {
            Object.DestroyImmediate(root);
            if (ownSingleton) Object.DestroyImmediate(MonoSingleton<ActivityOnlineCtl>.Instance.gameObject);
        }
    }

    [Fact]
    public void GuidePageIsCreatedOnceAndHidingItClosesItsSections()
    {
        GameObject root = Node("RCGuidePanel", null);
        Transform section = Node("Section", root.transform).transform;
        foreach (EGuideType type in Enum.GetValues(typeof(EGuideType)))
            if (type != EGuideType.None) Node(type.ToString(), section);
        foreach (string path in new[] { "Home/BtnHome", "HomeBuy/BtnHomeBuy", "HomeClose/BtnHomeClose", "TaskTarget/BtnTarget",
            "TaskProcess/BtnProcess", "TaskAward/BtnAward", "MonsterHit/BtnHit", "BossAim/BtnAim", "FinalKill/BtnFinalKill" })
            Node(path.Split('/')[1], section.Find(path.Split('/')[0]));
        root.SetActive(false);
        EGuideType guideType = SingletonNoMono<RCGuideManager>.Instance.pCurGuideType;
        try
        {
            RCGuidePanel guide = root.AddComponent<RCGuidePanel>();
            guide.Show();
            guide.HomeClose();
            GameObject homeClose = section.Find("HomeClose").gameObject;
            // A second Show does not create the page again (its OnCreate would close the section).
            guide.Show();
            Assert.True(homeClose.activeSelf);

            // The close button hides the page through the EventSystem and the page's OnButtonClick.
            Assert.True(Pointer.Click("RCGuidePanel/Section/HomeClose/BtnHomeClose"));
            Assert.False(guide.pIsShow);
            Assert.False(homeClose.activeSelf);

            guide.Show();
            foreach (Transform child in section) Assert.False(child.gameObject.activeSelf);
        }
        finally
        {
            Object.DestroyImmediate(root);
            SingletonNoMono<RCGuideManager>.Instance.pCurGuideType = guideType;
        }
    }

    [Fact]
    public void ScaleOutFinishHidesThePanelEachTimeItIsClosed()
    {
        GameObject root = Node("SLGTeach", null);
        GameObject content = Node("Content", root.transform);
        Node("BtnClose", content.transform);
        UITweenScale scaleIn = content.AddComponent<UITweenScale>();
        scaleIn.from = new Vector3(0.5f, 0.5f, 1f);
        scaleIn.to = Vector3.one;
        scaleIn.duration = 0.2f;
        UITweenScale scaleOut = content.AddComponent<UITweenScale>();
        scaleOut.from = Vector3.one;
        scaleOut.to = new Vector3(0.5f, 0.5f, 1f);
        scaleOut.duration = 0.2f;
        root.SetActive(false);
        try
        {
            SLGTeach teach = root.AddComponent<SLGTeach>();
            for (int round = 0; round < 2; round++)
            {
                teach.Show();
                Assert.Equal(0.5f, content.transform.localScale.x, 3);
                Frames(10);
                Assert.Equal(1f, content.transform.localScale.x, 3);
                Assert.False(scaleIn.enabled);

                Assert.True(Pointer.Click("SLGTeach/Content/BtnClose"));
                Assert.True(teach.pIsShow);
                Frames(10);
                Assert.False(teach.pIsShow);
                Assert.Equal(0.5f, content.transform.localScale.x, 3);
            }
        }
        finally
        {
            Object.DestroyImmediate(root);
        }
    }
}
