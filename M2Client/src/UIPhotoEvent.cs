/*
 * Holds inspector references for a photo event panel, its image, texts, VIP info and buttons, plus
 * end-time and remaining-time fields.
 */
using System;
using UnityEngine;

public class UIPhotoEvent : MonoBehaviour {
    public UITexture EventImage;
    public UILabel Desc;
    public UILabel RemainTime;

    public GameObject VIPRoot;
    public UILabel VIPGrade;
    public UILabel RewardTarget;

    public UIEventListener ChargeButton;
    public UIEventListener ReceiveButton;

    public UILabel ReceiveButtonLabel;

    public UILabel NoImageLabel;

    private DateTime mEndTime;
    private TimeSpan mRemainTime;
}
