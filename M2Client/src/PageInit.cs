/*
 * A bare page that only reports its kind as Main_Init.
 */
using UnityEngine;

public class PageInit : PageView
{
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Main_Init;
    }
}
