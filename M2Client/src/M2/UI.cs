/*
 * Static UI facade that sends page-stack calls to SceneSwitchManager and overlay calls to
 * PageSystem. The overlays are the connecting indicators, the input blocker, the dimming disable
 * area, tooltips and the top bar. It also sets the GameManager ESC flag, switches the UI camera's
 * 3D character layer and manages one shared focus effect. Main pages and additive pages are
 * separate stacks in the manager, and each Get or IsExists helper queries the stack its name says.
 * Some methods return early or a default when a singleton is missing, while others use it directly
 * and need it already alive.
 */
using System;
using UnityEngine;

namespace M2
{
    public class UI
    {
        /// <summary>
        /// Only focus effect tracked here; every OnFocusFx overload stops it through OffFocusFx
        /// before storing a new one, and IsPlayingFocusFx just tests it for null.
        /// </summary>
        private static Fx mFocusFx;

        public UI()
        {

        }

        //---------------------------------------------------------------------------------
        // Page Function

        // 기존 페이지들을 모두 제거합니다.
        public static void ClearAllPage()
        {
            SceneSwitchManager.Instance.ClearAllPage();
        }

        // 기존 페이지들을 모두 제거하고 새로운 페이지를 추가합니다.
        public static void ClearAndPushPage(UIPageKind kind, PageBaseData pageData = null)
        {
            SceneSwitchManager.Instance.ClearAndPushPage(kind, pageData);
        }

        /// <summary>
        /// Adds on top of the existing main pages without clearing them, unlike ClearAndPushPage.
        /// </summary>
        public static void PushPage(UIPageKind kind, PageBaseData pageData = null)
        {
            SceneSwitchManager.Instance.PushPage(kind, pageData);
        }

        // Close 애니메이션을 진행하면서 현재 페이지를 제거합니다.
        public static void PopPage()
        {
            SceneSwitchManager.Instance.PopPage();
        }

        // 현재 페이지가 몇개인지 가져옵니다.
        public static int GetPageCount()
        {
            return SceneSwitchManager.Instance.GetPageCount();
        }

        /// <summary>
        /// Returns null instead of throwing when the scene manager singleton does not exist yet.
        /// </summary>
        public static IPageView GetCurrentPage()
        {
            if (SceneSwitchManager.Instance == null)
                return null;
            return SceneSwitchManager.Instance.GetCurrentPage();
        }

        /// <summary>
        /// The 'as' cast yields null when the current page is not a T, so callers must null-check
        /// even when the manager exists.
        /// </summary>
        public static T GetCurrentPage<T>() where T : class, IPageView
        {
            if (SceneSwitchManager.Instance == null)
                return default(T);
            return SceneSwitchManager.Instance.GetCurrentPage() as T;
        }

        /// <summary>
        /// Only the manager is null-checked; a current page must exist because its GameObject is
        /// read directly, and the result is null when that GameObject has no T component.
        /// </summary>
        public static T GetCurrentPageComponent<T>() where T : Component
        {
            if (SceneSwitchManager.Instance == null)
                return default(T);
            return SceneSwitchManager.Instance.GetCurrentPage().GetGameObject().GetComponent<T>();
        }

        public static UIPageKind GetCurrentPageKind()
        {
            return SceneSwitchManager.Instance.GetCurrentPageKind();
        }

        //---------------------------------------------------------------------------------
        // AdditivePage Function

        // 추가페이지들을 모두 제거합니다.
        public static void ClearAdditivePage()
        {
            SceneSwitchManager.Instance.ClearAdditivePage(true);
        }

        // 추가페이지를 추가페이지 리스트에 추가합니다.
        public static void PushAdditivePage(UIPageKind kind, PageBaseData pageData = null)
        {
            SceneSwitchManager.Instance.PushAdditivePage(kind, pageData);
        }

        // 추가페이지 리스트에서 마지막에 추가한 페이지를 제거합니다. (추가페이지는 추가순서대로 닫히지 않을 수 있음에 유의합니다.)
        public static void PopAdditivePage(UIPageKind kind = UIPageKind.None)
        {
            // Any kind that M2UIDefine.IsValid rejects is passed on as UIPageKind.None, so an
            // invalid kind behaves exactly like calling with no argument.
            if (M2UIDefine.IsValid(kind))
            {
                SceneSwitchManager.Instance.PopAdditivePage(kind);
            }
            else
            {
                // UIPageKind.None 인 경우 예외 없이 다음 Top 페이지를 보여준다.
                SceneSwitchManager.Instance.PopAdditivePage(UIPageKind.None);
            }
        }

        public static bool IsActiveAdditivePage(UIPageKind kind)
        {
            return SceneSwitchManager.Instance.IsActiveAdditivePage(kind);
        }

        // 추가된 페이지가 몇개인지 가져옵니다.
        public static int GetAdditivePageCount()
        {
            return SceneSwitchManager.Instance.GetAdditivePageCount();
        }

        // top에 쌓인 추가페이지를 가져옵니다.
        public static IPageView GetCurrentAdditivePage()
        {
            return SceneSwitchManager.Instance.GetCurrentAdditivePage();
        }

        // 지정된 추가 페이지를 가져옵니다. (페이지의 Depth order 순서가 바뀔 수 있어 W, 비추)
        public static IPageView GetAdditivePage(UIPageKind kind)
        {
            return SceneSwitchManager.Instance.GetAdditivePage(kind);
        }

        /// <summary>
        /// Both alpha setters do nothing when the manager is missing and pass isActive through
        /// unchanged.
        /// </summary>
        public static void SetPageAlpha(UIPageKind kind, bool isActive)
        {
            if (SceneSwitchManager.Instance != null)
            {
                SceneSwitchManager.Instance.SetPageAlpha(kind, isActive);
            }
        }

        public static void SetAdditivePageAlpha(UIPageKind kind, bool isActive)
        {
            if (SceneSwitchManager.Instance != null)
            {
                SceneSwitchManager.Instance.SetAdditivePageAlpha(kind, isActive);
            }
        }

        // top에 쌓인 추가페이지를 가져옵니다.
        public static T GetCurrentAdditivePage<T>() where T : MonoBehaviour, IPageView
        {
            if (SceneSwitchManager.Instance == null)
                return default(T);
            // Returns null when the top additive page is not a T, because the cast uses 'as'.
            return SceneSwitchManager.Instance.GetCurrentAdditivePage() as T;
        }

        /// <summary>
        /// Same preconditions as GetCurrentPageComponent, applied to the top additive page instead
        /// of the current main page.
        /// </summary>
        public static T GetCurrentAdditivePageComponent<T>() where T : Component
        {
            if (SceneSwitchManager.Instance == null)
                return default(T);
            return SceneSwitchManager.Instance.GetCurrentAdditivePage().GetGameObject().GetComponent<T>();
        }

        public static UIPageKind GetCurrentAdditivePageKind()
        {
            return SceneSwitchManager.Instance.GetCurrentAdditivePageKind();
        }

        public static bool IsExistsPageKind(UIPageKind kind)
        {
            return SceneSwitchManager.Instance.IsExistsPageKind(kind);
        }

        public static bool IsExistsAdditivePageKind(UIPageKind kind)
        {
            return SceneSwitchManager.Instance.IsExistsAdditivePageKind(kind);
        }

        /// <summary>
        /// The params array lets callers list kinds inline, e.g. IsExistsAdditivePageKinds(a, b),
        /// and is forwarded unchanged.
        /// </summary>
        public static bool IsExistsAdditivePageKinds(params UIPageKind[] kinds)
        {
            return SceneSwitchManager.Instance.IsExistsAdditivePageKinds(kinds);
        }

        // 추가 화면이 하나라도 보이는지 판단. 메인 페이지 입력처리 판단 시 사용
        public static bool IsShowAdditivePage()
        {
            // Derived only from the additive count: a count of 1 or more gives true, 0 gives
            // false.
            return (SceneSwitchManager.Instance.GetAdditivePageCount() > 0);
        }

        //---------------------------------------------------------------------------------
        // Utility Function

        // Page Object를 리턴해준다.
        public static IPageView GetPage(UIPageKind kind)
        {
            return SceneSwitchManager.Instance.GetPage(kind);
        }

        //---------------------------------------------------------------------------------

        public static bool IsShowConnecting()
        {
            // Asks SessionOwner for its connecting state, whereas IsShowConnectingUI reads the
            // active flag of PageSystem's Connecting object directly.
            return SessionOwner.IsShowConnecting();
        }

        public static bool IsShowConnectingUI()
        {
            return PageSystem.Instance.Connecting.activeSelf;
        }

        public static void ShowConnecting(bool show)
        {
            SessionOwner.ShowConnecting(show);
        }

        public static void SetConnectingUI()
        {
            // Turns on the session's connecting state first and then sets up PageSystem's
            // connecting UI, in that order.
            SessionOwner.ShowConnecting(true);
            PageSystem.Instance.SetConnectingUI();
        }

        // 매출정보 조회를 위한 Connecting UI
        public static void ShowSDKPaymentConnectingUI(bool show)
        {
            // The payment connecting object is toggled directly, and its activeSelf is the only
            // state kept, read back by IsShowSDKPaymentConnectingUI.
            PageSystem.Instance.SDKPaymentConnecting.SetActive(show);
        }

        public static bool IsShowSDKPaymentConnectingUI()
        {
            return PageSystem.Instance.SDKPaymentConnecting.activeSelf;
        }

        public static bool CheckBackButton()
        {
            // GetKeyUp is true only in the frame the Escape key is released, so this must be
            // polled every frame to catch the press.
            return Input.GetKeyUp(KeyCode.Escape);
        }

        public static void OnRestrictESC()
        {
            // Sets the shared GameManager flag; the calls do not nest, so one OffRestrictESC
            // undoes any number of OnRestrictESC calls.
            GameManager.Instance.RestrictESC = true;
        }

        public static void OffRestrictESC()
        {
            GameManager.Instance.RestrictESC = false;
        }

        //---------------------------------------------------------------------------------

        // Restrict Input
        public static bool IsRestrictInput()
        {
            if(PageSystem.Instance == null)
            {
                return false;
            }

            // The active state of the RestrictInput object is itself the restriction flag; no
            // separate field is kept.
            return PageSystem.Instance.RestrictInput.activeSelf;
        }

        public static void OnRestrictInput()
        {
            if (PageSystem.Instance == null)
            {
                return;
            }

            // Shows the blocker and hides the joystick together; the event invite is hidden only
            // when its manager exists.
            PageSystem.Instance.RestrictInput.SetActive(true);
            PageSystem.Instance.JoystickRoot.SetActive(false);

            if (EventInviteMgr.Instance != null )
            {
                EventInviteMgr.Instance.Hide();
            }
        }

        public static void OffRestrictInput()
        {
            if (PageSystem.Instance == null)
            {
                return;
            }

            // Hiding the blocker does not by itself bring the joystick back; it is shown again
            // only below, for a top page that uses the player controller.
            PageSystem.Instance.RestrictInput.SetActive(false);

            // 현재 페이지가 타이틀, 로그인 등 다른 페이지 이동에 관련된 페이지가 아니라면 조이스틱을 보여준다. 대신 플레이 관련된 페이지인 경우도 DeckEdit 등은 조이스틱을 보여주지 않는다.
            IPageView page = SceneSwitchManager.Instance.GetTopPage();
            // With no top page, or a page that does not use the player controller, the joystick
            // stays hidden as OnRestrictInput left it.
            if (page != null)
            {
                if (M2UIDefine.IsUsePlayerControllerPage(page) == true)
                {
                    PageSystem.Instance.JoystickRoot.SetActive(true);
                    // The input controller is reset right after the joystick reappears, and only
                    // when the controller instance exists.
                    if (InputController.mInstance != null)
                    {
                        InputController.mInstance.Reset();
                    }
                }
            }
        }

        //---------------------------------------------------------------------------------

        public static void OnDisableArea(IPageView page, float alpha = 1.0f)
        {
            // Click-to-pop pages get clickToPop true with no delegate; every other page gets false
            // plus its own disable-area delegate. Depth comes from the page's UIPanel, which its
            // GameObject must have.
            if (M2UIDefine.IsClickToPopPage(page))
            {
                OnDisableArea(page.GetGameObject().GetComponent<UIPanel>().depth, page.GetDisableAreaPositionZ(), true, null, alpha);
            }
            else
            {
                OnDisableArea(page.GetGameObject().GetComponent<UIPanel>().depth, page.GetDisableAreaPositionZ(), false, page.GetDisableAreaDelegate(), alpha);
            }
        }

        /// <summary>
        /// With all defaults the area gets depth -10, z 0, click-to-pop and full alpha.
        /// </summary>
        public static void OnDisableArea(int currentPageDepth = 0, float currentPagePositionZ = 0f, bool clickToPop = true, UIEventListener.VoidDelegate onClick = null, float alpha = 1.0f)
        {
            if (PageSystem.Instance == null)
            {
                return;
            }

            // Alpha is set through the same setter that callers can use later to change it while
            // the area is shown.
            SetDisableAreaAlpha(alpha);

            PageSystem.Instance.DisableArea.transform.localPosition = Vector3.forward * currentPagePositionZ;
            // Placed 10 depth units below the page so it sits behind it, e.g. a page at depth 50
            // puts the area at 40; its z matches the page's disable-area z.
            PageSystem.Instance.DisableArea.depth = currentPageDepth - 10;
            PageSystem.Instance.DisableArea.gameObject.SetActive(true);
            // The click behaviour is passed on every call, including the null delegate used for
            // click-to-pop pages.
            PageSystem.Instance.SetDisableAreaClickToPop(clickToPop, onClick);
        }

        public static void OffDisableArea()
        {
            if (PageSystem.Instance == null)
            {
                return;
            }

            PageSystem.Instance.DisableArea.gameObject.SetActive(false);
        }

        public static void SetDisableAreaAlpha(float alpha)
        {
            if (PageSystem.Instance == null)
            {
                return;
            }

            PageSystem.Instance.DisableArea.alpha = alpha;
        }

        // 설정에서 HideUI 체크 이후 다시 none HideUI 모드로 돌아왔을 때 해야할 처리
        public static void RestoreDisableArea()
        {
            if (PageSystem.Instance == null)
            {
                return;
            }

            // Only reactivates the area; depth, position, alpha and the click handler keep
            // whatever the last OnDisableArea set.
            PageSystem.Instance.DisableArea.SafeSetActive(true);
        }

        //---------------------------------------------------------------------------------

        // 3d 캐릭터렌더사용, 페이지보다 나중에 추가하면 된다.
        public static void Add3DCharacterLayer()
        {
            if (UICamera.currentCamera == null)
                return;

            // Sets the bit for the named layer in the current UI camera's culling mask, e.g. layer
            // 9 adds 1 << 9 = 512; repeating the call changes nothing because OR is idempotent.
            UICamera.currentCamera.cullingMask |= 1 << LayerMask.NameToLayer("3DCharacter");
        }

        // 3d 캐릭터렌더사용, 페이지보다 나중에 제거하면 된다.
        public static void Remove3DCharacterLayer()
        {
            if (UICamera.currentCamera == null)
                return;

            // Clears only that layer's bit with AND NOT and leaves all other layers untouched.
            UICamera.currentCamera.cullingMask &= ~(1 << LayerMask.NameToLayer("3DCharacter"));
        }

        //---------------------------------------------------------------------------------

        public static void OnFocusFx(GameObject targetPanelObj, string fxName = "UI_EFFECT@FOCUS", bool backward = true)
        {
            if (targetPanelObj != null)
            {
                UIPanel targetPanel = targetPanelObj.GetComponent<UIPanel>();
                // A GameObject without a UIPanel gives null here, and the panel overload's null
                // check then turns the call into a no-op.
                OnFocusFx(targetPanel, fxName, backward);
            }
        }

        public static void OnFocusFx(UIPanel targetPanel, string fxName = "UI_EFFECT@FOCUS", bool backward = true)
        {
            if (targetPanel != null)
            {
                // A null or empty name returns before OffFocusFx, so an already playing focus
                // effect keeps running.
                if (String.IsNullOrEmpty(fxName)) 
                    return;

                OffFocusFx();

                // Spawned at (-1000, -1000) and then handed to the backward or forward render
                // queue helper for the target, as the backward flag chooses.
                mFocusFx = Fx.CreateAndPlay(fxName, new Vector3(-1000, -1000), FxUsage.UI);

                if (backward)
                    UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(targetPanel, mFocusFx.gameObject, false);
                else
                    UIAutoRenderQueue.SetAutoRenderQueuePanelForward(targetPanel, mFocusFx.gameObject, false);
            }
        }

        public static void OnFocusFx(UIWidget targetWidget, string fxName = "UI_EFFECT@FOCUS", bool backward = true)
        {
            // Unity's bool conversion treats a destroyed widget as false, just like null; unlike
            // the panel overload, fxName is not checked here.
            if (targetWidget)
            {
                OffFocusFx();

                mFocusFx = Fx.CreateAndPlay(fxName, new Vector3(-1000, -1000), FxUsage.UI);

                if (backward)
                    UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(targetWidget, mFocusFx.gameObject, false);
                else
                    UIAutoRenderQueue.SetAutoRenderQueuePanelForward(targetWidget, mFocusFx.gameObject, false);
            }
        }

        public static void OnFocusFx(UIWidget targetWidget, bool backward = true)
        {
            if (targetWidget)
            {
                OffFocusFx();

                // Same as the widget overload above, but always plays UI_EFFECT@FOCUS.
                mFocusFx = Fx.CreateAndPlay("UI_EFFECT@FOCUS", new Vector3(-1000, -1000), FxUsage.UI);

                if (backward)
                    UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(targetWidget, mFocusFx.gameObject, false);
                else
                    UIAutoRenderQueue.SetAutoRenderQueuePanelForward(targetWidget, mFocusFx.gameObject, false);
            }
        }

        public static void OffFocusFx()
        {
            // mFocusFx is passed by ref so Fx.StopImmediately can update the shared field.
            Fx.StopImmediately(ref mFocusFx);
        }

        public static bool IsPlayingFocusFx()
        {
            // Reflects only what OffFocusFx and the OnFocusFx overloads left in the field.
            return mFocusFx != null;
        }

        //---------------------------------------------------------------------------------

        public static bool IsShowAnyToolTip()
        {
            // Unlike HideAllToolTip, this and the two tooltip methods below do not check for a
            // missing PageSystem.
            return PageSystem.Instance.ToolTip.IsShowAnyToolTip();
        }

        public static void HideAllToolTip()
        {
            if (PageSystem.Instance != null)
            {
                PageSystem.Instance.ToolTip.HideAllToolTip();
            }
        }

        public static void SetAlwaysShowToolTip(bool enable)
        {
            PageSystem.Instance.ToolTip.SetAlwaysShowToolTip(enable);
        }

        public static void OnPress(M2ToolTip.BaseToolTipData data)
        {
            PageSystem.Instance.ToolTip.OnPress(data);
        }

        //---------------------------------------------------------------------------------

        public static void UpdateTopBarVisible()
        {
            SceneSwitchManager.Instance.UpdateTopBarVisible();
        }

        /// <summary>
        /// User and cost refreshes read from the given player and are skipped when PageSystem is
        /// missing.
        /// </summary>
        public static void UpdateTopBarUserInfo(BasePlayer player)
        {
            if (PageSystem.Instance == null)
            {
                return;
            }

            PageSystem.Instance.TopBar.UpdateUserInfo(player);
        }

        public static void UpdateTopBarCostInfo(BasePlayer player)
        {
            if (PageSystem.Instance == null)
            {
                return;
            }

            PageSystem.Instance.TopBar.UpdateCostInfo(player);
        }

        //---------------------------------------------------------------------------------
        // Reserved AP Effect

        public static bool HasReserveTopBarApEffect()
        {
            // All four AP effect helpers forward to the top bar and do nothing when PageSystem is
            // missing; here that means returning false.
            if (PageSystem.Instance == null)
            {
                return false;
            }

            return PageSystem.Instance.TopBar.HasReserveApEffect();
        }

        /// <summary>
        /// The diff is passed at reserve time while ShowTopBarReservedApEffect takes none, so the
        /// value shown later has to be kept by the top bar; ShowTopBarApEffect passes its diff
        /// directly.
        /// </summary>
        public static void ReserveTopBarApEffect(int diff)
        {
            if (PageSystem.Instance == null)
            {
                return;
            }

            PageSystem.Instance.TopBar.ReserveApEffect(diff);
        }

        public static void ShowTopBarReservedApEffect()
        {
            if (PageSystem.Instance == null)
            {
                return;
            }

            PageSystem.Instance.TopBar.ShowReservedApEffect();
        }

        public static void ShowTopBarApEffect(int diff)
        {
            if (PageSystem.Instance == null)
            {
                return;
            }

            PageSystem.Instance.TopBar.ShowApEffect(diff);
        }
    }
}
