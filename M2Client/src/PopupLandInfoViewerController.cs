/*
 * Keeps base behavior: action buttons stay hidden, and close still works.
 */
using UnityEngine;

public class PopupLandInfoViewerController : PopupLandInfoController
{
    public override void SetListener()
    {
        base.SetListener();
    }
}
