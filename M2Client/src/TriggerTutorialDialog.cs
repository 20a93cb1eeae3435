/*
 * Shows tutorial narration on the story dialog page as a pausing trigger step. The constructor
 * builds one line from the table row, MergeTrigger lets the first of several same-style rows
 * collect the rest so they play as one page, and Execute pushes that page with a callback that
 * ends the step. While waiting, the step fails validation if the story dialog page stops being the
 * current additive page, and OnFinishTrigger pops it.
 */
using System.Collections.Generic;

public class TriggerTutorialDialog : ITrigger
{
    private StoryDialogData mDialogData;
	private bool isComplete = false;

    /// <summary>
    /// Null until the first merge; once set, it holds this trigger's own line followed by every
    /// merged line and is used by Execute instead of mDialogData.
    /// </summary>
    private List<StoryDialogData> mDialogDataList;

	public TriggerTutorialDialog(Trigger_Data data)
    {
		isComplete = false;

        mDialogData = new StoryDialogData();
        mDialogData.Name = M2Util.OutputString(M2SharedConfig.Instance.TutorialNarratorNameStringId, StringType.NORMAL, true);
        mDialogData.Text = M2Util.OutputString(data.STRINGVALUE, StringType.NORMAL, true);

        // With no emotion in STRINGVALUE2 the line uses the large left narrator portrait; with
        // one, it shows the narrator character on the side ENABLE picks, true for left.
        if(data.STRINGVALUE2.IsNullOrEmtpyOrZero() == true)
        {
            mDialogData.Position = StoryDialogData.SpeakerPosition.LEFT_BIG;
            mDialogData.Portrait = M2SharedConfig.Instance.TutorialNarratorImage;
        }
        else
        {
            bool isLeft = data.ENABLE.ToBool();
            mDialogData.Position = isLeft ? StoryDialogData.SpeakerPosition.LEFT : StoryDialogData.SpeakerPosition.RIGHT;
            mDialogData.Type = StoryDialogData.Speaker.ETC;
            mDialogData.Character = M2SharedConfig.Instance.TutorialNarratorCharacter;
            mDialogData.Emotion = data.STRINGVALUE2;
        }
    }

	public void Execute()
    {
		isComplete = false;
        PageStoryDialog.PageData pageData;
        if(mDialogDataList == null)
        {
            pageData = PageStoryDialog.PageData.CreateTutorialDialog(mDialogData, delegate ()
            {
                isComplete = true;
            });
            
        }
        else
        {
            pageData = PageStoryDialog.PageData.CreateTutorialDialog(mDialogDataList, delegate ()
            {
                isComplete = true;
            });
        }

        M2.UI.PushAdditivePage(UIPageKind.Page_StoryDialog, pageData);
    }

	public void OnFinishTrigger()
    {
		M2.UI.PopAdditivePage(UIPageKind.Page_StoryDialog);
	}

	public bool IsComplete()
    {
		return isComplete;
	}

	public bool IsTimePause()
    {
		return true;
	}

	public bool IsSkipable()
    {
		return false;
	}

	public bool IsValid()
    {
		return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_StoryDialog;
	}


    private bool Is3DDialog()
    {
        // LEFT_BIG is set only in the constructor's no-emotion branch, so this separates rows with
        // and without STRINGVALUE2.
        return mDialogData.Position != StoryDialogData.SpeakerPosition.LEFT_BIG;
    }

    public bool MergeTrigger(ITrigger trigger)
    {
        TriggerTutorialDialog dialogTrigger = trigger as TriggerTutorialDialog;
        if (dialogTrigger == null)
        {
            return false;
        }

        if (Is3DDialog() != dialogTrigger.Is3DDialog())
        {
            return false;
        }

        // 3D 대화이면 같은 Tutorial 타입 테이블 내에서는 대화를 Merge한다.
        if (mDialogDataList == null)
        {
            mDialogDataList = new List<StoryDialogData>();
            mDialogDataList.Add(mDialogData);
        }

        // Only the other trigger's single line is taken; it comes straight from CreateTrigger in
        // StartTrigger, so its own list is still null.
        mDialogDataList.Add(dialogTrigger.mDialogData);

        return true;
    }
}
