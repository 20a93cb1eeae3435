/*
 * Language selection page opened as an additive page, whose close button pops it. Each time it is
 * enabled it rebuilds the list of selectable language names from the language table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PageConfigLanguageSelect : PageViewWithPageWindow
{

    public UIRecyclingContent RecyclingContent;

    [NonSerialized]
    public List<string> EnableLanguages = new List<string>();
    
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_ConfigLanguageSelect; 		
	}
    
    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return (GameObject go) =>
            {
                M2.UI.PopAdditivePage(GetPageKind());
            };
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.POPUP_OPTION_LANGUAGESETTING, StringType.UI);
        }        
    }
        
    void OnEnable()
    {
        // Cleared first so repeated enables don't stack duplicate names; the list keeps table
        // order, taking NAME from each row whose ENABLE column is the string TRUE.
        EnableLanguages.Clear();
        List<Language_Data> enableTalbeData = M2TableDB.Language.SelectByENABLE("TRUE");
        for(int i = 0; i < enableTalbeData.Count; ++i)
        {            
			EnableLanguages.Add(enableTalbeData[i].NAME);
        }

        RecyclingContent.SortAlphabetically();
    }

}
