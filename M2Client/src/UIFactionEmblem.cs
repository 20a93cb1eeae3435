/*
 * SetFactionEmblem shows the sprite matching the faction and hides the battle sprite;
 * SetBattleEmblem shows only the battle sprite.
 */
using UnityEngine;
using SytaVia;

public class UIFactionEmblem : MonoBehaviour
{
    public UISprite Celestial;
    public UISprite Demonic;
    public UISprite Neutral;
    public UISprite Battle;

    public void SetFactionEmblem(Faction faction)
    {
        // A faction other than these three leaves all four sprites hidden.
        Celestial.gameObject.SetActive(faction == Faction.CELESTIAL);
        Demonic.gameObject.SetActive(faction == Faction.DEMONIC);
        Neutral.gameObject.SetActive(faction == Faction.NEUTRAL); 
        Battle.gameObject.SetActive(false);
    }

    public void SetBattleEmblem()
    {
        Celestial.gameObject.SetActive(false);
        Demonic.gameObject.SetActive(false);
        Neutral.gameObject.SetActive(false);
        Battle.gameObject.SetActive(true);
    }
}
