using System;
using UnityEngine;
using UnityEngine.Host;
using Xunit;
using Object = UnityEngine.Object;

// The UI framework's rules, through the game's own pages and elements: Show activates before
// OnShow, Hide runs OnHide, and an element is created once.
[Collection("Engine")]
public class UITests
{
    static GameObject Node(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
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
}
