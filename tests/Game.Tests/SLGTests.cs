/*
 * Boots the in-process engine, instantiates the SLG prefabs from Resources, and drives them with
 * BootedGame.Frames and Pointer.Click. The Engine collection keeps these tests from running in
 * parallel with others that share the engine.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Host;
using Xunit;
using Object = UnityEngine.Object;

// The pet-care (SLG) leftovers that nothing in the game opens, through their public calls: the
// header and teach elements from their layouts, and the scene pool's preloads.
[Collection("Engine")]
public class SLGTests
{
    [Fact]
    public void TheHeaderShowsItsMoodElementsAndTheTeachPageScalesInThenClosesWithItsScaleOut()
    {
        BootedGame.Start();
        SLGUIInfo info = Object.Instantiate(Resources.Load<GameObject>("Prefabs/UI/SLGUIInfo")).GetComponent<SLGUIInfo>();
        info.Show();
        Assert.True(info.pIsShow);
        Assert.NotNull(info.transform.Find("TopBG/Statue").GetComponent<UIImage>());
        Assert.NotNull(info.transform.Find("TopBG/Text").GetComponent<UIText>());

        SLGTeach teach = Object.Instantiate(Resources.Load<GameObject>("Prefabs/UI/SLGTeach")).GetComponent<SLGTeach>();
        Transform content = teach.transform.Find("Content");
        for (int round = 0; round < 2; round++)         // each close's scale-out hides it again
        {
            teach.Show();
            // Show starts the content at zero x and y scale, and 10 frames grow it to full size.
            Assert.Equal(new Vector3(0, 0, 1), content.localScale);
            BootedGame.Frames(10);
            Assert.Equal(Vector3.one, content.localScale);

            Assert.True(Pointer.Click("SLGTeach/Content/BtnClose"));
            BootedGame.Frames(5);
            // The page stays shown through the scale-out, still up after 5 frames and hidden after
            // 10.
            Assert.True(teach.pIsShow);
            BootedGame.Frames(5);
            Assert.False(teach.pIsShow);
            Assert.Equal(new Vector3(0, 0, 1), content.localScale);
        }
        Object.Destroy(info.gameObject);
        Object.Destroy(teach.gameObject);
    }

    [Fact]
    public void ThePreloadsPoolOneOfEachPropAndEffectAndTheNextGetTakesIt()
    {
        BootedGame.Start();
        SceneResourceManager pool = SceneResourceManager.Instance;
        pool.PreLoadObj();
        pool.PreLoadEffect();
        // Children are sorted by name and active ones are marked " shown"; none is marked, so all
        // five preloads stay inactive.
        string[] kept = pool.transform.Cast<Transform>().Select(t => t.name + (t.gameObject.activeSelf ? " shown" : "")).OrderBy(n => n).ToArray();
        Assert.Equal(new[] { "Ball01(Clone)", "Bubble01(Clone)", "Food01(Clone)", "Heart01(Clone)", "Tub01(Clone)" }, kept);

        GameObject tub = pool.transform.Find("Tub01(Clone)").gameObject;
        // GetScene returns the pooled instance instead of loading another one and activates it.
        // Recycle hands it back.
        Assert.Same(tub, pool.GetScene("Tub01", "Prefabs/GameScene/Develop/{0}"));
        Assert.True(tub.activeSelf);
        pool.Recycle(tub);
    }
}
