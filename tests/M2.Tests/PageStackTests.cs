using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The page stack as M2.UI drives it: push shows the new page and hides the one under it, pop
// brings that one back, additive pages stack over the current page and close by kind or from the
// top, and every page hears its hooks in order (SetPageData, OnPreEnable, active, OnPostEnable;
// OnPreDisable, inactive, OnPostDisable).
public class PageStackTests
{
    class TestPage : PageView
    {
        public UIPageKind Kind;
        public List<string> Log = new List<string>();
        public PageBaseData Data;

        public override UIPageKind GetPageKind() { return Kind; }
        public override void SetPageData(PageBaseData pageData) { Data = pageData; Log.Add("data"); }
        public override void OnPreEnable() { Log.Add("preEnable:" + gameObject.activeSelf); }
        public override void OnPostEnable() { Log.Add("postEnable:" + gameObject.activeSelf); }
        public override void OnPreDisable() { Log.Add("preDisable:" + gameObject.activeSelf); }
        public override void OnPostDisable() { Log.Add("postDisable:" + gameObject.activeSelf); }
    }

    static TestPage AddPage(SceneSwitchManager manager, UIPageKind kind)
    {
        GameObject go = new GameObject(kind.ToString());
        go.AddComponent<UIPanel>();
        TestPage page = go.AddComponent<TestPage>();
        page.Kind = kind;
        go.SetActive(false);
        manager.AddKeepPage(go);
        return page;
    }

    [Fact]
    public void PushAndPopFollowTheStack()
    {
        SceneSwitchManager manager = new GameObject("SceneManager").AddComponent<SceneSwitchManager>();
        TestPage town = AddPage(manager, UIPageKind.Page_Town_Main);
        TestPage map = AddPage(manager, UIPageKind.Page_TownMap_Main);
        TestPage config = AddPage(manager, UIPageKind.Page_Config);
        TestPage quest = AddPage(manager, UIPageKind.Page_Quest_Main);
        PageBaseData townData = new PageBaseData(UIPageKind.Page_Town_Main);

        M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, townData);
        Assert.Equal(UIPageKind.Page_Town_Main, M2.UI.GetCurrentPageKind());
        Assert.Equal(new[] { "data", "preEnable:False", "postEnable:True" }, town.Log);
        Assert.Same(townData, town.Data);

        M2.UI.PushAdditivePage(UIPageKind.Page_Config);
        M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Main);
        Assert.Equal(2, M2.UI.GetAdditivePageCount());
        Assert.Equal(UIPageKind.Page_Quest_Main, M2.UI.GetCurrentAdditivePageKind());
        Assert.True(town.gameObject.activeSelf && config.gameObject.activeSelf && quest.gameObject.activeSelf);

        // Closing by kind takes that page out from under the top one.
        M2.UI.PopAdditivePage(UIPageKind.Page_Config);
        Assert.False(config.gameObject.activeSelf);
        Assert.Equal(UIPageKind.Page_Quest_Main, M2.UI.GetCurrentAdditivePageKind());

        // A new page closes the additive pages and hides the page under it.
        town.Log.Clear();
        M2.UI.PushPage(UIPageKind.Page_TownMap_Main);
        Assert.Equal(0, M2.UI.GetAdditivePageCount());
        Assert.False(quest.gameObject.activeSelf);
        Assert.Equal(2, M2.UI.GetPageCount());
        Assert.True(map.gameObject.activeSelf);
        Assert.Equal(new[] { "preDisable:True", "postDisable:False" }, town.Log);

        // Pop shows the page under it again with its own data.
        town.Log.Clear();
        M2.UI.PopPage();
        Assert.False(map.gameObject.activeSelf);
        Assert.Equal(UIPageKind.Page_Town_Main, M2.UI.GetCurrentPageKind());
        Assert.Equal(new[] { "data", "preEnable:False", "postEnable:True" }, town.Log);
        Assert.Same(townData, town.Data);

        M2.UI.ClearAllPage();
        Assert.Equal(0, M2.UI.GetPageCount());
        Assert.Equal(UIPageKind.None, M2.UI.GetCurrentPageKind());
        Assert.False(town.gameObject.activeSelf);
    }
}
