/// <summary>
/// Base for town map states: InitSetting hands each state its controller, page and player data,
/// subclasses must supply the state id, UI update and ESC handling, and the click, shortcut-grid
/// and site-slot hooks default to false or no action.
/// </summary>
public abstract class TownMapStateBase
{
    protected PageTownMapController mController;
    protected PageTownMap mPageTownMap;
    protected BasePlayer mPlayerData;

    public abstract PageTownMapController.StateType GetState();
    public abstract void UpdateStateUI();
    public abstract bool HandleEsc();

    public void InitSetting(PageTownMapController controller, PageTownMap pageTownMap, BasePlayer playerData)
    {
        mController = controller;
        mPageTownMap = pageTownMap;
        mPlayerData = playerData;
    }

    public virtual bool HandleClickInput()
    {
        return false;
    }

    public virtual bool ShowShortcutGrid()
    {
        return false;
    }

    public virtual void OnClickSiteSlot(int siteIndex)
    {
    }
}
