/// <summary>
/// Sets one texture to a class icon, loaded from the ICON path of a table row. For a PC the class
/// id picks the row directly, and for an NPC the player's NPC class data first maps the db id to
/// its class id.
/// </summary>
public class UIBattleClassIcon : UnityEngine.MonoBehaviour
{
    public UITexture SkillIcon;

    public void SetPcClassIcon(int classId)
    {
        PC_Class_Data data = M2TableDB.PC_Class.GetDataByID(classId);
        SkillIcon.mainTexture = ResourceMgr.Instance.LoadData<UnityEngine.Texture>(data.ICON);
    }

    public void SetNpcClassIcon(long npcDbId)
    {
        M2Client.NpcClassData npcClassData = Player.Instance.GetNpcClassData(npcDbId);
        NPC_Class_Data data = M2TableDB.NPC_Class.GetDataByID(npcClassData.ClassId);
        SkillIcon.mainTexture = ResourceMgr.Instance.LoadData<UnityEngine.Texture>(data.ICON);
    }
}
