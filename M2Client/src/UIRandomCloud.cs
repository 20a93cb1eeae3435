/*
 * Moves cloud widgets across the screen in a loop. At enable, one random child starts from its
 * current x. Then every one to three seconds another random child is launched from StartPosX,
 * unless it is already moving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIRandomCloud : MonoBehaviour
{
  private UIWidget[] mRandomCloudList;
  public float RandomScaleMin = 0.8f;
  public float RandomScaleMax = 1.2f;
  public float StartPosX  = -1400.0f;
  public float EndPosX = 1400.0f;
  public float PosYMin = -410.0f;
  public float PosYMax = -440.0f;
  public float MoveTimeMin = 20.0f;
  public float MoveTimeMax = 30.0f;
  public float CoolTimeMin = 1.0f;
  public float CoolTimeMax = 3.0f;


  void Awake()
  {
    mRandomCloudList = GetComponentsInChildren<UIWidget>(true);
  }

  void OnEnable()
  {
    StartCoroutine(CR_RandomCreate());
  }

  void OnDisable()
  {
    foreach (var item in mRandomCloudList)
    {
      item.gameObject.SetActive(false);
    }
  }

  private IEnumerator CR_RandomCreate()
  {
    int index = UnityEngine.Random.Range(0, mRandomCloudList.Length);
    UIWidget widget = mRandomCloudList[index];
    StartCoroutine(CR_MoveCloud(widget, widget.transform.localPosition.x));
    while (true)
    {
      yield return new WaitForSeconds(UnityEngine.Random.Range(CoolTimeMin, CoolTimeMax));
      index = UnityEngine.Random.Range(0, mRandomCloudList.Length);
      widget = mRandomCloudList[index];
      // A cloud still in flight is active, so this pick is skipped and no second coroutine drives
      // the same widget.
      if (widget.gameObject.activeSelf==false)
      {
        StartCoroutine(CR_MoveCloud(widget, StartPosX));
      }
    }
  }
  private IEnumerator CR_MoveCloud(UIWidget cloudWidget, float startPosX)
  {
    var trans = cloudWidget.transform;
    trans.localScale = Vector3.one * UnityEngine.Random.Range(RandomScaleMin, RandomScaleMax);

    float startPosY = UnityEngine.Random.Range(PosYMin, PosYMax);
    Vector3 startPos = new Vector3(startPosX, startPosY);
    trans.localPosition = new Vector3(startPosX, startPosY);
    float endPosY = UnityEngine.Random.Range(PosYMin, PosYMax);
    Vector3 endPos = new Vector3(EndPosX, endPosY);
    cloudWidget.gameObject.SetActive(true);

    float dest = UnityEngine.Random.Range(MoveTimeMin, MoveTimeMax);
    float time = dest;
    while(time>0)
    {
      // t = time/dest runs from 1 to 0, which moves the cloud from start to end while it fades
      // out. On a 25-second trip, after 12.5 seconds the cloud is at x = 0 with alpha 0.5.
      trans.localPosition = Vector3.Lerp(endPos, startPos, time / dest);
      cloudWidget.alpha = time / dest;
      time -= Time.deltaTime;
      yield return null;
    }
    // Deactivating at the end marks the cloud as free for CR_RandomCreate to pick again.
    cloudWidget.gameObject.SetActive(false);
  }
}
