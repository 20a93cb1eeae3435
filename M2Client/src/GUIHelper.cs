/*
 * Static helpers for an NGUI-based Unity client. They build and cache tinted and grayscale
 * materials, position recycling and plain scroll lists, format numbers, times, ranks and chat
 * names into colored label text, and pick sprites by rarity, rank or attribute. They also preview
 * level and break-limit experience from feed lists, and download web textures per type and URL
 * with retries. The shared static state is three material dictionaries, lazily found shaders, a
 * VIP color flag, the per-type web texture dictionaries and an instance-id to URL map that decides
 * which download may set a widget's texture. A counter of empty releases also triggers an asset
 * unload. ClearShaders, ClearGrayscaleShader and ClearWebTextureDic are the points where this
 * cached state is dropped; every other method reads or adds to it.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using M2;
using BaseClassData = M2Client.BaseClassData;

/// <summary>
/// Declared static so the extension methods below (UpdateButtonEnable, UpdateLabelColor,
/// UpdateBackgroundByItemRarity and others) can live here. All of its fields are static, so every
/// caller shares the same caches and flags, and nothing here takes a lock.
/// </summary>
public static class GUIHelper
{
    /// <summary>
    /// Keyed by guild emblem table id. The stored material carries the last mask color requested
    /// for that emblem, because SetGuildFormMask swaps in a clone whenever the color differs.
    /// </summary>
    private static Dictionary<int, Material> mGuildFormMaskMatDic = new Dictionary<int, Material>();
    /// <summary>
    /// Keyed by the item table ID cast to int. The entry is a template: the first widget gets it
    /// directly, and later widgets get clones of it.
    /// </summary>
    private static Dictionary<int, Material> mItemMaskMatDic = new Dictionary<int, Material>();
    /// <summary>
    /// Keyed by the storage database id as a long. One grayscale material per id is shared by every
    /// widget that shows that storage entry.
    /// </summary>
    private static Dictionary<long, Material> mNpcStorageGrayscaleMatDic = new Dictionary<long, Material>();

    //! 마스크 쉐이더 (아이템, 서버공지에서 사용)
    private static Shader mMaskShader;
    //! 노말 쉐이더 
    private static Shader mTextureNormalShader = null;
    //! 그레이스케일 쉐이더
    private static Shader mGrayscaleShader;

    /// <summary>
    /// Drops cached materials without destroying them. The shaders stay cached.
    /// </summary>
    public static void ClearShaders()
    {
        // After these clears, the next Set call for any id builds a fresh material, while widgets
        // still holding an old material keep showing it until they are set again.
        mGuildFormMaskMatDic.Clear();
        mItemMaskMatDic.Clear();
        mNpcStorageGrayscaleMatDic.Clear();
    }

    /// <summary>
    /// Threshold for mCannotLoadWebTextureCount in ClearWebTextureDic. The test there is strictly
    /// greater than, so the unload runs on the first clear that pushes the count to 51 or more.
    /// </summary>
    private const int MAX_FAIL_LOAD_TEXTURE_COUNT = 50;

    private static Shader GetGrayscaleShader()
    {
        // The cast makes the check use Unity's overloaded equality, so a shader whose native
        // object was destroyed also counts as missing and is looked up again.
        if ((UnityEngine.Object)mGrayscaleShader == null)
        {
            // Shader.Find returns null when the shader is not in the build, and then the field
            // stays null, so every later call searches again.
            mGrayscaleShader = Shader.Find("Unlit/Transparent Colored (Grayscale)");
        }
        return mGrayscaleShader;
    }

    /// <summary>
    /// Clears only the storage grayscale cache. The shader field and the other two material caches
    /// stay, unlike ClearShaders, which clears all three dictionaries.
    /// </summary>
    public static void ClearGrayscaleShader()
    {
        mNpcStorageGrayscaleMatDic.Clear();
    }

    /// <summary>
    /// One grayscale material is kept per storage id. It is built from whatever texture the widget
    /// shows at first use and is reused later even if the widget's texture has changed.
    /// </summary>
    public static void SetGrayscale(long npcStorageDbId, UITexture texture)
    {
        // A cache hit hands out the same material object, so any later change made to it through
        // one widget shows on every widget with this storage id.
        if (mNpcStorageGrayscaleMatDic.ContainsKey(npcStorageDbId))
        {
            Material m = mNpcStorageGrayscaleMatDic[npcStorageDbId];
            texture.material = m;
        }
        else
        {
            // A cache miss builds the material from the lazily found grayscale shader and copies
            // the widget's current main texture into it.
            Material m = new Material(GetGrayscaleShader());
            m.SetTexture("_MainTex", texture.mainTexture);
            m.SetFloat("_EffectAmount", 1.0f);
            texture.material = m;
            // Add would throw on a duplicate key. The ContainsKey branch above rules that out for
            // this id.
            mNpcStorageGrayscaleMatDic.Add(npcStorageDbId, m);
        }
    }

    /// <summary>
    /// Builds a new material on every call, with nothing cached.
    /// </summary>
    public static void SetGrayscale(UITexture texture)
    {
        // The new material belongs to this widget alone, so its _MainTex always matches the
        // widget's own mainTexture at the time of the call.
        Material m = new Material(GetGrayscaleShader());
        m.SetTexture("_MainTex", texture.mainTexture);
        m.SetFloat("_EffectAmount", 1.0f);
        texture.material = m;
    }

    /// <summary>
    /// Public so other UI code can build its own mask materials. It uses the same lazy lookup
    /// pattern as the grayscale getter.
    /// </summary>
    public static Shader GetMaskShader()
    {
        if ((UnityEngine.Object)mMaskShader == null)
        {
            mMaskShader = Shader.Find("Unlit/Transparent Mask Colored");
        }
        return mMaskShader;
    }

    /// <summary>
    /// SetItemMask uses this shader as the fallback for items that have no icon name or no mesh
    /// color.
    /// </summary>
    public static Shader GetTextureNormalShader()
    {
        if ((UnityEngine.Object)mTextureNormalShader == null)
        {
            mTextureNormalShader = Shader.Find("Unlit/Transparent Colored");
        }
        return mTextureNormalShader;
    }

    /// <summary>
    /// One material is cached per emblem. A new color clones the cached material and replaces the
    /// entry, so widgets already using the old material keep their color.
    /// </summary>
    public static void SetGuildFormMask(int tableId, UITexture texture, Color color)
    {
        // A zero table id or a missing widget returns at once and leaves the widget's material
        // untouched.
        if (tableId == 0 || null == texture)
        {
            return;
        }

        //! 이미 머트리얼 만들어 놨으면, 가져다 적용시키기(아이템학습의 열매, Npc보내기)
        if (mGuildFormMaskMatDic.ContainsKey(tableId))
        {
            Material m = mGuildFormMaskMatDic[tableId];
            // Only a different color forces a clone. The same color shares the cached material
            // directly.
            if (m.GetColor("_MaskColor") != color)
            {
                // Copying the cached material keeps its shader and its _Mask texture, so only
                // _MaskColor has to be set on the clone.
                Material newMat = new Material(m);
                newMat.SetColor("_MaskColor", color);
                texture.material = newMat;
                // The clone replaces the cache entry, so the next widget asking for this color
                // shares it, while widgets that hold the older material keep it.
                mGuildFormMaskMatDic[tableId] = newMat;
            }
            else
            {
                texture.material = m;
            }
        }
        else
        {
            // First use of this emblem: the table row supplies the icon base name the mask texture
            // is loaded from.
            Guild_Emblem_Data emblemData = M2TableDB.Guild_Emblem.GetDataByID(tableId);
            // A missing row or an empty icon name returns without caching anything, so the next
            // call for this id tries the lookup again.
            if (emblemData == null || emblemData.ICON.IsNullOrEmtpyOrZero())
            {
                return;
            }

            Material m = new Material(GetMaskShader());
            // The mask asset name is the row's ICON with the suffix _mask appended, and
            // ResourceMgr loads it as a Texture.
            Texture t = ResourceMgr.Instance.LoadData<Texture>(emblemData.ICON + "_mask");
            m.SetTexture("_Mask", t);
            m.SetColor("_MaskColor", color);
            texture.material = m;
            // The cache keeps this first material, so later calls for the same id with the same
            // color skip the table and texture loads.
            mGuildFormMaskMatDic.Add(tableId, m);
        }
    }

    /// <summary>
    /// Gives an item icon a two-color mask material built from the item's icon name and mesh
    /// colors, cached per item ID. Items lacking either value get the normal shader instead, and
    /// nothing is cached for them.
    /// </summary>
    public static void SetItemMask(Item_Data itemTabledata, UITexture texture)
    {
        if (itemTabledata == null || texture == null)
        {
            return;
        }

        //! 이미 머트리얼 만들어 놨으면, 가져다 적용시키기(아이템학습의 열매, Npc보내기)
        if (mItemMaskMatDic.ContainsKey((int)itemTabledata.ID))
        {
            // Always clones, so each widget gets its own material and later per-widget changes do
            // not leak into the cached one.
            Material m = new Material(mItemMaskMatDic[(int)itemTabledata.ID]);
            texture.material = m;
        }
        else
        {
            //! 테이블 정보 변경으로 마스크 쉐이더를 사용할 수 없을 때, 노말 쉐이더로 변경하기
            //! 코드의 변경으로 언제든지 다시 사용될 수 있으니 소멸 시키지 않고 변경만
            if (itemTabledata.GetIconName().IsNullOrEmtpyOrZero() || itemTabledata.GetMeshColor().IsNullOrEmtpyOrZero())
            {
                // This fallback caches nothing, so the empty-value check runs again on every call
                // for such an item.
                var normalShader = GetTextureNormalShader();
                // Comparing shader names avoids reassigning a widget that already uses the normal
                // shader. The null test repeats the guard at the top of the method, so it always
                // passes here.
                if (texture != null && texture.shader.name != normalShader.name)
                {
                    texture.shader = normalShader;
                }
            }
            else
            {
                Material m = new Material(GetMaskShader());
                Texture t = ResourceMgr.Instance.LoadData<Texture>(itemTabledata.GetIconName() + "_mask");
                m.SetTexture("_Mask", t);
                // Both mesh colors come from the table as RGB strings and go through RgbToColor
                // into the shader's two mask color slots.
                m.SetColor("_MaskColor", itemTabledata.GetMeshColor().RgbToColor());
                m.SetColor("_MaskColor2", itemTabledata.GetMeshColor2().RgbToColor());
                // The first widget receives the template itself, and only later callers get clones
                // from the branch above.
                texture.material = m;
                mItemMaskMatDic.Add((int)itemTabledata.ID, m);
            }
        }
    }

    /// <summary>
    /// Tests whether the target's world-space corners overlap the panel's world-space corners,
    /// using CheckGJKCollisionXY on the two four-point outlines.
    /// </summary>
    public static bool IsVisibleInScrollView(UIScrollView sv, UIRect target)
    {
        // A missing scroll view, panel or target all count as not visible.
        if (sv == null)
        {
            return false;
        }

        UIPanel panel = sv.panel;
        if (panel == null)
        {
            return false;
        }

        if (target == null)
        {
            return false;
        }

        Vector3[] panelCorners = panel.worldCorners;
        Vector3[] targetCorners = target.worldCorners;
        // The two flags are passed as given. The result is whether the two outlines overlap, not
        // whether the target lies fully inside.
        return VectorUtil.CheckGJKCollisionXY(panelCorners, targetCorners, true, true);
    }

    /// <summary>
    /// Scrolls just enough to bring the target's centre inside the panel, shrunk by half an item on
    /// each scrolling side, so the item shows fully. Does nothing if it is already inside.
    /// </summary>
    public static void SelectScrollInWidget(UIRecyclingContent rc, UIWidget targetWidget)
    {
        // Both arguments must be set. The recycling content's Scroll and its UIPanel are used
        // without further checks.
        if (rc == null || targetWidget == null)
        {
            return;
        }

        UIScrollView scroll = rc.Scroll;
        UIPanel panel = scroll.GetComponent<UIPanel>();
        // NGUI orders localCorners as bottom-left, top-left, top-right and bottom-right, and the
        // index tests in the loop below rely on that order.
        Vector3[] corners = panel.localCorners;
        // InverseTransformPoint brings the target's world position into the panel's local space,
        // the same space as localCorners, so the rectangle test compares like with like.
        Vector3 targetPos = panel.transform.InverseTransformPoint(targetWidget.transform.position);
        bool isHorizontal = scroll.movement == UIScrollView.Movement.Horizontal;

        //! 아이템 크기의 절반만큼 영역을 안쪽으로 줄임
        for (int i = 0; i < 4; i++)
        {
            // Horizontal lists pull corners 0 and 1 right and corners 2 and 3 left, and vertical
            // lists pull corners 1 and 2 down and corners 0 and 3 up. Example: a panel 400 wide
            // with item size 100 leaves an area 300 wide.
            Vector3 corner = corners[i];
            if (isHorizontal)
            {
                if (i == 0 || i == 1)
                {
                    corner += Vector3.right * rc.ItemSize / 2f;
                }
                if (i == 2 || i == 3)
                {
                    corner += Vector3.left * rc.ItemSize / 2f;
                }
            }
            else
            {
                if (i == 1 || i == 2)
                {
                    corner += Vector3.down * rc.ItemSize / 2f;
                }
                if (i == 0 || i == 3)
                {
                    corner += Vector3.up * rc.ItemSize / 2f;
                }
            }
            corners[i] = corner;
        }

        // Built from the bottom-left and top-right corners. Contains with allowInverse accepts
        // either sign of width or height.
        Rect rect = new Rect(corners[0].x, corners[0].y, Mathf.Abs(corners[2].x - corners[0].x), Mathf.Abs(corners[2].y - corners[0].y));
        if (rect.Contains(targetPos, true))
        {
            return;
        }

        if (isHorizontal)
        {
            // A target left of the area moves the content right by the gap. Example: xMin -150 and
            // target x -230 moves the content 80 to the right.
            if (targetPos.x < rect.xMin)
            {
                scroll.MoveRelative(Vector3.right * (rect.xMin - targetPos.x));
            }
            else if (targetPos.x > rect.xMax)
            {
                // A target right of the area moves the content left by the same kind of gap, so
                // the target's centre lands exactly on xMax.
                scroll.MoveRelative(Vector3.left * (targetPos.x - rect.xMax));
            }
        }
        else if (targetPos.y < rect.yMin)
        {
            // In vertical lists a target below the area moves the content up and one above moves
            // it down, each by the gap to the nearer edge.
            scroll.MoveRelative(Vector3.up * (rect.yMin - targetPos.y));
        }
        else if (targetPos.y > rect.yMax)
        {
            scroll.MoveRelative(Vector3.down * (targetPos.y - rect.yMax));
        }
    }

    /// <summary>
    /// Places a plain scroll view so that item targetIndex shows at the start (First), centred
    /// (Mid), at the far edge (Last) or by its half of the list (Auto). It sets the transform and
    /// clip offset directly, without animating. Each item counts as one line.
    /// </summary>
    public static void SetScrollViewPosition(UIScrollView sv, int targetIndex, int itemSize, int itemCount, ScrollViewPosition position = ScrollViewPosition.Auto)
    {
        bool isHorizontal = true;
        int viewSize = 0;
        // An index past the end is clamped to the last item. With itemCount 0 it becomes -1.
        if (targetIndex >= itemCount)
        {
            targetIndex = itemCount - 1;
        }

        // A running SpringPanel would keep moving the transform toward its own target and undo the
        // position set below, so it is disabled first.
        SpringPanel spring = sv.GetComponent<SpringPanel>();
        if (spring != null)
        {
            spring.enabled = false;
        }

        // When the scroll view's panel property is null, the UIPanel component on the same object
        // is used instead.
        UIPanel panel = sv.panel;
        if (panel == null)
        {
            panel = sv.GetComponent<UIPanel>();
        }

        // Only Horizontal and Vertical movement are handled. Any other movement returns with
        // nothing changed.
        switch (sv.movement)
        {
            case UIScrollView.Movement.Horizontal:
                // The panel width is cast to int, so a fractional view size loses its fraction
                // before the line math.
                viewSize = (int)panel.width;
                break;

            case UIScrollView.Movement.Vertical:
                isHorizontal = false;
                viewSize = (int)panel.height;
                break;

            default:
                return;
        }

        int cellSize = itemSize;
        int countPerLine = 1;
        // A single-column list, so lines equal items. cellSize must not be zero.
        int visibleLineCount = viewSize / cellSize;
        int visibleItemCount = visibleLineCount * countPerLine;
        // The part of one cell still hidden past the view edge at the end. Example: view 500, cell
        // 120 gives 4 lines and 120×5-500 = 100.
        int remainSize = cellSize * (visibleLineCount + 1) - viewSize;
        // Rounds up for a partly filled last line. With one item per line it equals itemCount.
        int totalLineCount = itemCount / countPerLine + (itemCount % countPerLine > 0 ? 1 : 0);
        // The last start line whose view still ends inside the list. Scrolling to it plus
        // remainSize lines the final item up with the far edge.
        int lastLineIndex = totalLineCount - visibleLineCount - 1;
        int targetLine = targetIndex / countPerLine;
        // Items beyond the first screen. Example: 10 items with 4 visible leaves 6 hidden items,
        // which is 6 lines here.
        int hiddenItemCount = itemCount - visibleItemCount;
        int hiddenLineCount = hiddenItemCount / countPerLine + (hiddenItemCount % countPerLine > 0 ? 1 : 0);

        // When everything fits, the else branch below puts the view back at the origin.
        if (itemCount > visibleItemCount)
        {
            if (position == ScrollViewPosition.Auto)
            {
                // In Auto, the first half of the list is aligned to the start and the rest to the
                // end. targetIndex is compared with a line count, which matches only when there is
                // one item per line.
                int halfLineCount = Mathf.CeilToInt(totalLineCount * 0.5f);
                position = targetIndex < halfLineCount ? ScrollViewPosition.First : ScrollViewPosition.Last;
            }

            // Content moves left or up to bring later items into view, so every scroll amount
            // below is a positive multiple along this direction.
            Vector3 direction = isHorizontal ? Vector3.left : Vector3.up;
            Vector3 localPos = Vector3.zero;
            Vector2 offset = Vector2.zero;
            switch (position)
            {
                case ScrollViewPosition.First:
                    // First puts the target line at the start edge while it lies within the hidden
                    // count, and otherwise clamps to the end. Example: 10 items of 120 in a 500
                    // view, target 3 gives 360, and target 8 gives 5 × 120 + 100 = 700.
                    if (targetLine < hiddenLineCount)
                    {
                        localPos += direction * (targetLine * cellSize);
                    }
                    else
                    {
                        localPos += direction * (lastLineIndex * cellSize + remainSize);
                    }
                    break;

                case ScrollViewPosition.Mid:
                    {
                        // Mid moves the target to half a view from the start, clamped to the start
                        // near the top and to the end near the bottom. Example: view 500 and cells
                        // 120 give halfViewSize 250, halfLineCount 2 and endLine 8.
                        int halfViewSize = (int)(viewSize * 0.5f);
                        int halfLineCount = halfViewSize / cellSize;
                        int halfItemCount = halfLineCount * countPerLine;
                        int endLine = totalLineCount - halfLineCount;
                        if (targetLine <= halfItemCount)
                        {
                            localPos = Vector3.zero;
                        }
                        else if (targetLine < endLine)
                        {
                            localPos += direction * (targetLine * cellSize - halfViewSize);
                        }
                        else
                        {
                            localPos += direction * (lastLineIndex * cellSize + remainSize);
                        }
                    }
                    break;

                case ScrollViewPosition.Last:
                    // Last lines the target up with the far edge, and targets within the first
                    // screen keep the origin. Example: target 7 with 4 visible and cells 120 gives
                    // 3 × 120 + 100 = 460, so item 7 ends at 960, the view's far edge.
                    if (targetIndex < visibleItemCount)
                    {
                        localPos = Vector3.zero;
                    }
                    else
                    {
                        localPos += direction * ((targetIndex - visibleItemCount) / countPerLine * cellSize + remainSize);
                    }
                    break;
            }

            // NGUI scroll panels move the transform and the clip offset in opposite directions, so
            // the visible content stays put while the clip moves.
            offset.x -= localPos.x - Vector3.zero.x;
            // Example: localPos (-360, 0) gives clipOffset (360, 0).
            offset.y -= localPos.y - Vector3.zero.y;
            sv.transform.localPosition = localPos;
            panel.clipOffset = offset;
        }
        else
        {
            // Everything fits, so the view goes back to the origin with no clip offset.
            sv.transform.localPosition = Vector3.zero;
            panel.clipOffset = Vector2.zero;
        }
    }

    /// <summary>
    /// Same placement as the plain version, measured from the recycling content's starting pose and
    /// its items per line. It always calls ResetChild so recycled items redraw for the new
    /// position.
    /// </summary>
    public static void SetScrollViewPosition(UIRecyclingContent rc, int targetIndex, int itemCount, ScrollViewPosition position = ScrollViewPosition.Auto)
    {
        bool isHorizontal = true;
        int viewSize = 0;
        // Same clamp as the plain overload, so an empty list gives index -1.
        if (targetIndex >= itemCount)
        {
            targetIndex = itemCount - 1;
        }

        UIScrollView scroll = rc.Scroll;
        // Stopped for the same reason as in the plain overload, before the transform is set
        // directly.
        SpringPanel spring = scroll.GetComponent<SpringPanel>();
        if (spring != null)
        {
            spring.enabled = false;
        }

        UIPanel panel = scroll.panel;
        if (panel == null)
        {
            panel = scroll.GetComponent<UIPanel>();
        }

        // Unlike the plain overload, an unsupported movement still calls ResetChild before
        // returning.
        switch (scroll.movement)
        {
            case UIScrollView.Movement.Horizontal:
                viewSize = (int)panel.width;
                break;

            case UIScrollView.Movement.Vertical:
                isHorizontal = false;
                viewSize = (int)panel.height;
                break;

            default:
                rc.ResetChild();
                return;
        }

        // Cell size and items per line come from the recycling content, so a grid with several
        // items per line is laid out in lines. Example: 3 per line and 10 items gives 4 lines.
        int cellSize = rc.ItemSize;
        int countPerLine = rc.ItemCountPerLine;
        int visibleLineCount = viewSize / cellSize;
        int visibleItemCount = visibleLineCount * countPerLine;
        int remainSize = cellSize * (visibleLineCount + 1) - viewSize;
        int totalLineCount = itemCount / countPerLine + (itemCount % countPerLine > 0 ? 1 : 0);
        int lastLineIndex = totalLineCount - visibleLineCount - 1;
        int targetLine = targetIndex / countPerLine;
        int hiddenItemCount = itemCount - visibleItemCount;
        // Hidden lines round up. Example: 10 items, 3 per line and 2 visible lines (6 visible
        // items) leave 4 hidden items, which is 2 lines.
        int hiddenLineCount = hiddenItemCount / countPerLine + (hiddenItemCount % countPerLine > 0 ? 1 : 0);

        if (itemCount > visibleItemCount)
        {
            if (position == ScrollViewPosition.Auto)
            {
                // Same Auto rule as the plain overload, with the list split at half its line
                // count.
                int halfLineCount = Mathf.CeilToInt(totalLineCount * 0.5f);
                position = targetIndex < halfLineCount ? ScrollViewPosition.First : ScrollViewPosition.Last;
            }

            Vector3 direction = isHorizontal ? Vector3.left : Vector3.up;
            // Offsets are relative to the initial pose, not zero, because a recycling list may
            // start away from the origin.
            Vector3 localPos = rc.InitLocalPos;
            Vector2 offset = rc.InitOffsetPos;
            switch (position)
            {
                case ScrollViewPosition.First:
                    if (targetLine < hiddenLineCount)
                    {
                        // targetLine, not targetIndex, is scaled by the cell size, so every item
                        // on one line scrolls to the same place.
                        localPos += direction * (targetLine * cellSize);
                    }
                    else
                    {
                        localPos += direction * (lastLineIndex * cellSize + remainSize);
                    }
                    break;

                case ScrollViewPosition.Mid:
                    {
                        int halfViewSize = (int)(viewSize * 0.5f);
                        int halfLineCount = halfViewSize / cellSize;
                        int halfItemCount = halfLineCount * countPerLine;
                        int endLine = totalLineCount - halfLineCount;
                        if (targetLine <= halfItemCount)
                        {
                            // Near the start the list goes back to its initial pose, not to zero.
                            localPos = rc.InitLocalPos;
                        }
                        else if (targetLine < endLine)
                        {
                            localPos += direction * (targetLine * cellSize - halfViewSize);
                        }
                        else
                        {
                            localPos += direction * (lastLineIndex * cellSize + remainSize);
                        }
                    }
                    break;

                case ScrollViewPosition.Last:
                    if (targetIndex < visibleItemCount)
                    {
                        localPos = rc.InitLocalPos;
                    }
                    else
                    {
                        // Integer division turns the items past the first screen into whole lines.
                        // Example: 3 per line, 6 visible, target 13 gives 7 / 3 = 2 lines.
                        localPos += direction * ((targetIndex - visibleItemCount) / countPerLine * cellSize + remainSize);
                    }
                    break;
            }

            // The clip offset moves opposite to the change from the initial position and is added
            // onto InitOffsetPos. Example: an initial y of 0 moved to 300 gives offset y equal to
            // the initial offset minus 300.
            offset.x -= localPos.x - rc.InitLocalPos.x;
            offset.y -= localPos.y - rc.InitLocalPos.y;
            scroll.transform.localPosition = localPos;
            panel.clipOffset = offset;
        }
        else
        {
            // Everything fits, so both values go back to the recycling content's initial pose.
            scroll.transform.localPosition = rc.InitLocalPos;
            panel.clipOffset = rc.InitOffsetPos;
        }

        // Reached on every path except the early return above, which makes its own ResetChild
        // call, so recycled children redraw for the new position.
        rc.ResetChild();
    }

    /// <summary>
    /// After the item count changes, pulls the list back when it is scrolled past the new end, or
    /// resets it when everything now fits.
    /// </summary>
    public static void AdjustScrollView(UIRecyclingContent rc, int itemCount)
    {
        // Horizontal is the default. The switch below changes it only for Vertical movement.
        bool isHorizontal = true;
        int viewSize = 0;
        float scrollPos = 0f;
        UIScrollView scroll = rc.Scroll;
        SpringPanel spring = scroll.GetComponent<SpringPanel>();
        if (spring != null)
        {
            spring.enabled = false;
        }

        UIPanel panel = scroll.panel;
        if (panel == null)
        {
            panel = scroll.GetComponent<UIPanel>();
        }

        switch (scroll.movement)
        {
            case UIScrollView.Movement.Horizontal:
                viewSize = (int)scroll.panel.width;
                // The current position is read from the panel transform's local x before anything
                // moves. The vertical case reads y.
                scrollPos = scroll.panel.transform.localPosition.x;
                break;

            case UIScrollView.Movement.Vertical:
                isHorizontal = false;
                viewSize = (int)scroll.panel.height;
                scrollPos = scroll.panel.transform.localPosition.y;
                break;

            default:
                // Other movement types only refresh the children and leave the position alone.
                rc.ResetChild();
                return;
        }

        int cellSize = rc.ItemSize;
        int countPerLine = rc.ItemCountPerLine;
        int visibleLineCount = viewSize / cellSize;
        int remainSize = cellSize * (visibleLineCount + 1) - viewSize;
        int totalLineCount = itemCount / countPerLine + (itemCount % countPerLine > 0 ? 1 : 0);
        // Example: 8 lines with 4 visible gives lastLineIndex 3.
        int lastLineIndex = totalLineCount - visibleLineCount - 1;

        // Only when there are more lines than fit can the list be scrolled past its end.
        if (totalLineCount > visibleLineCount)
        {
            //! 마지막 위치를 넘어섰으면 마지막 위치로 맞춤
            bool isOver = isHorizontal ? scrollPos < lastLineIndex * -cellSize : scrollPos > lastLineIndex * cellSize;
            // Horizontal content scrolls toward negative x and vertical toward positive y, hence
            // the mirrored tests. Example: lastLineIndex 3 and cells 100 make a vertical position
            // above 300 count as over.
            if (isOver)
            {
                Vector3 direction = isHorizontal ? Vector3.left : Vector3.up;
                // Same end pose as the end clamp in SetScrollViewPosition: lastLineIndex lines
                // plus remainSize, measured from the initial pose.
                Vector3 localPos = rc.InitLocalPos + direction * (lastLineIndex * cellSize + remainSize);
                Vector2 offset = rc.InitOffsetPos;
                offset.x -= localPos.x - rc.InitLocalPos.x;
                offset.y -= localPos.y - rc.InitLocalPos.y;
                scroll.transform.localPosition = localPos;
                panel.clipOffset = offset;
            }
        }
        else
        {
            // All items fit now, so the list returns to its initial pose wherever it was scrolled.
            scroll.transform.localPosition = rc.InitLocalPos;
            panel.clipOffset = rc.InitOffsetPos;
        }

        // Children redraw on both paths, and also when no correction was needed.
        rc.ResetChild();
    }

    public static void UpdateLastLogin(UILabel label, DateTime lastLoginTime)
    {
        if (label == null)
        {
            return;
        }

        // The relative time from GetTimeString_Ago is formatted into the last-login string.
        label.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LASTLOGIN, GetTimeString_Ago(lastLoginTime));
    }

    public static void UpdateLastLoginAndGuildName(UILabel label, DateTime lastLoginTime, string guildName)
    {
        if (label == null)
        {
            return;
        }

        // Without a guild name the label holds only the last-login line. With one, the name sits
        // on its own line above it.
        if (guildName.IsNullOrEmtpyOrZero())
        {
            label.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LASTLOGIN, GetTimeString_Ago(lastLoginTime));
        }
        else
        {
            label.text = string.Format("{0}\n{1}", guildName, M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LASTLOGIN, GetTimeString_Ago(lastLoginTime)));
        }
    }

    public static string GetTimeString_Ago(DateTime lastTime)
    {
        // A span from the future is negative, its TotalSeconds is below 60, and it falls into the
        // under-a-minute bucket.
        TimeSpan timeDiff = TimeUtil.GetDiffPastTime(lastTime);
        string result = string.Empty;
        // Values are passed as double totals, so the string format decides the rounding.
        if (timeDiff.TotalSeconds < 60d)
        {
            result = M2Util.OutputString(M2StrID.COMMON_TEXT_MINUTEUNDER);
        }
        else if (timeDiff.TotalMinutes < 60d)
        {
            // Example: 90 minutes is not under 60 minutes, so the hour bucket is used with
            // TotalHours 1.5.
            result = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_MINUTESAGO, timeDiff.TotalMinutes);
        }
        else if (timeDiff.TotalHours < 24d)
        {
            result = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_HOURSAGO, timeDiff.TotalHours);
        }
        else if (timeDiff.TotalDays < 7d)
        {
            result = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_DAYSAGO, timeDiff.TotalDays);
        }
        else
        {
            // Seven days or more share one fixed string with no number in it.
            result = M2Util.OutputString(M2StrID.COMMON_TEXT_7DAYSAGO);
        }
        return result;
    }

    public static string GetTimeString_Remain(DateTime lastTime)
    {
        // Measures the time left until lastTime and formats it with the TimeSpan overload below.
        TimeSpan timeDiff = TimeUtil.GetDiffRemainTime(lastTime);
        return GetTimeString_Remain(timeDiff);
    }

    /// <summary>
    /// Same buckets as GetTimeString_Ago but with remain strings. Seven days or more reuses the
    /// seven-days string.
    /// </summary>
    public static string GetTimeString_Remain(TimeSpan timeDiff)
    {
        string result = string.Empty;
        if (timeDiff.TotalSeconds < 60d)
        {
            result = M2Util.OutputString(M2StrID.COMMON_TEXT_MINUTEUNDER);
        }
        else if (timeDiff.TotalMinutes < 60d)
        {
            result = M2Util.OutputStringFormat(M2StrID.TEXT_MINUTE_REMAIN, timeDiff.TotalMinutes);
        }
        else if (timeDiff.TotalHours < 24d)
        {
            result = M2Util.OutputStringFormat(M2StrID.TEXT_HOUR_REMAIN, timeDiff.TotalHours);
        }
        else if (timeDiff.TotalDays < 7d)
        {
            result = M2Util.OutputStringFormat(M2StrID.TEXT_DAY_REMAIN, timeDiff.TotalDays);
        }
        else
        {
            result = M2Util.OutputString(M2StrID.COMMON_TEXT_7DAYSAGO);
        }
        return result;
    }

    public static string GetTimeStringDetail_Remain(DateTime lastTime)
    {
        TimeSpan timeDiff = TimeUtil.GetDiffRemainTime(lastTime);
        string result = string.Empty;
        if (timeDiff.TotalSeconds < 60d)
        {
            result = M2Util.OutputString(M2StrID.COMMON_TEXT_MINUTEUNDER);
        }
        else if (timeDiff.TotalMinutes < 60d)
        {
            // Minutes is the whole-minute part, not the total, so 12 minutes 40 seconds passes 12.
            result = M2Util.OutputStringFormat(M2StrID.TEXT_MINUTE_REMAIN, timeDiff.Minutes);
        }
        else if (timeDiff.TotalHours < 24d)
        {
            // Hours and Minutes are the parts within the day and the hour. Example: 2 hours 5
            // minutes passes 2 and 5.
            result = M2Util.OutputStringFormat(M2StrID.TEXT_HOUR_REMAIN_DETAIL, timeDiff.Hours, timeDiff.Minutes);
        }
        else if (timeDiff.TotalDays < 7d)
        {
            // Example: 1 day 3 hours 20 minutes passes 1, 3 and 20.
            result = M2Util.OutputStringFormat(M2StrID.TEXT_DAY_REMAIN_DETAIL, timeDiff.Days, timeDiff.Hours, timeDiff.Minutes);
        }
        else
        {
            result = M2Util.OutputString(M2StrID.COMMON_TEXT_7DAYSAGO);
        }
        return result;
    }

    /// <summary>
    /// Same as the detail version except that the day bucket runs up to 30 days, and 30 days or
    /// more gives its own fixed string.
    /// </summary>
    public static string GetTimeStringDetailDay_Remain(DateTime lastTime)
    {
        TimeSpan timeDiff = TimeUtil.GetDiffRemainTime(lastTime);
        string result = string.Empty;
        if (timeDiff.TotalSeconds < 60d)
        {
            result = M2Util.OutputString(M2StrID.COMMON_TEXT_MINUTEUNDER);
        }
        else if (timeDiff.TotalMinutes < 60d)
        {
            result = M2Util.OutputStringFormat(M2StrID.TEXT_MINUTE_REMAIN, timeDiff.Minutes);
        }
        else if (timeDiff.TotalHours < 24d)
        {
            result = M2Util.OutputStringFormat(M2StrID.TEXT_HOUR_REMAIN_DETAIL, timeDiff.Hours, timeDiff.Minutes);
        }
        else if (timeDiff.TotalDays < 30d)
        {
            result = M2Util.OutputStringFormat(M2StrID.TEXT_DAY_REMAIN_DETAIL, timeDiff.Days, timeDiff.Hours, timeDiff.Minutes);
        }
        else
        {
            result = M2Util.OutputString(M2StrID.COMMON_TEXT_30DAYSAGO);
        }
        return result;
    }

    /// <summary>
    /// Example: 1500 minutes gives 1 day 1 hour. Minutes are dropped when the hours are zero.
    /// </summary>
    public static string GetTimeString(int time_minute)
    {
        // hour is the total number of hours at first. It becomes the hour within the day only
        // inside the day branch.
        int hour = time_minute / 60;
        int day = hour / 24;
        int minute = time_minute % 60;
        string result;
        if (day > 0)
        {
            // Example: 1500 minutes gives 25 hours, which is 1 day with 25 % 24 = 1 hour.
            hour %= 24;
            if (hour > 0 && minute > 0)
            {
                result = string.Format("{0} {1} {2}", M2Util.OutputStringFormat(M2StrID.TEXT_DAY, day), M2Util.OutputStringFormat(M2StrID.TEXT_HOUR, hour), M2Util.OutputStringFormat(M2StrID.TEXT_MINUTE, minute));
            }
            else if (hour > 0)
            {
                result = string.Format("{0} {1}", M2Util.OutputStringFormat(M2StrID.TEXT_DAY, day), M2Util.OutputStringFormat(M2StrID.TEXT_HOUR, hour));
            }
            else
            {
                result = string.Format("{0}", M2Util.OutputStringFormat(M2StrID.TEXT_DAY, day));
            }
        }
        else if (hour > 0)
        {
            if (minute > 0)
            {
                result = string.Format("{0} {1}", M2Util.OutputStringFormat(M2StrID.TEXT_HOUR, hour), M2Util.OutputStringFormat(M2StrID.TEXT_MINUTE, minute));
            }
            else
            {
                result = string.Format("{0}", M2Util.OutputStringFormat(M2StrID.TEXT_HOUR, hour));
            }
        }
        else if (minute > 0)
        {
            result = string.Format("{0}", M2Util.OutputStringFormat(M2StrID.TEXT_MINUTE, minute));
        }
        else
        {
            // Zero and negative input land here. Negative minutes give negative remainders, so
            // every earlier test fails.
            result = M2Util.OutputString(M2StrID.COMMON_TEXT_MINUTEUNDER);
        }
        return result;
    }

    public static string GetDigitalTimeString(int totalSecond)
    {
        // Whole seconds only. In the shorter format, minutes are not wrapped into hours.
        int totalMinute = totalSecond / 60;
        int second = totalSecond % 60;
        int hour = totalMinute / 60;
        if (hour > 0)
        {
            // Example: 3725 seconds gives 1:02:05, and 125 gives 2:05.
            return string.Format("{0}:{1:00}:{2:00}", hour, totalMinute % 60, second);
        }
        // Under an hour the minutes are not padded. Example: 65 seconds gives 1:05.
        return string.Format("{0}:{1:00}", totalMinute, second);
    }

    /// <summary>
    /// Sets the visual state of the listener's UIButton, or of every UIButton under it, to Normal
    /// or Disabled. Colliders are not touched, so clicks still arrive.
    /// </summary>
    public static void UpdateButtonEnableUI(UIEventListener listener, bool enable, bool includeChild = true)
    {
        if (listener == null)
        {
            return;
        }

        List<UIButton> buttonList = new List<UIButton>();
        if (!includeChild)
        {
            UIButton button = listener.GetComponent<UIButton>();
            if (button != null)
            {
                buttonList.Add(button);
            }
        }
        else
        {
            // GetComponentsInChildren includes the listener's own object and, by default, only
            // active children.
            UIButton[] buttons = listener.GetComponentsInChildren<UIButton>();
            for (int i = 0; i < buttons.Length; i++)
            {
                buttonList.Add(buttons[i]);
            }
        }

        for (int i = 0; i < buttonList.Count; i++)
        {
            if (enable)
            {
                // Passing true applies the state's color at once instead of tweening to it.
                buttonList[i].SetState(UIButtonColor.State.Normal, true);
            }
            else
            {
                buttonList[i].SetState(UIButtonColor.State.Disabled, true);
            }
        }
    }

    /// <summary>
    /// Changes both the look and the input. After the button states are set, the BoxCollider on the
    /// listener's own object is switched so that a disabled button takes no clicks.
    /// </summary>
    public static void UpdateButtonEnable(this UIEventListener listener, bool enable, bool includeChild = true)
    {
        if (listener == null)
        {
            return;
        }

        UpdateButtonEnableUI(listener, enable, includeChild);

        BoxCollider collider = listener.GetComponent<BoxCollider>();
        if (collider != null)
        {
            collider.enabled = enable;
        }

        // A guide info that is present but disabled is left alone.
        UIGuideInfo guideInfo = listener.GetComponent<UIGuideInfo>();
        if (guideInfo != null && guideInfo.enabled)
        {
            // The guide's blocking collider shows only while the button is disabled.
            guideInfo.ColliderRoot.SetActive(!enable);
        }
    }

    /// <summary>
    /// Sets alpha only on the UIWidget on the listener's own object. Children are not changed.
    /// </summary>
    public static void UpdateButtonAlpha(this UIEventListener listener, float alpha)
    {
        if (listener == null)
        {
            return;
        }

        UIWidget widget = listener.GetComponent<UIWidget>();
        if (widget == null)
        {
            return;
        }

        widget.alpha = alpha;
    }

    /// <summary>
    /// Keeps the focus effect held in the ref field in step with the button: it is spawned and
    /// shown while the button is enabled, and despawned otherwise.
    /// </summary>
    public static void UpdateButtonFocusFx(UIEventListener listener, string fxName, ref UIFocusFx fx)
    {
        // A null listener still despawns, with the caller's field passed by ref.
        if (listener == null)
        {
            UIMgr.DespawnFocusFx(ref fx);
            return;
        }

        // An inactive button keeps its effect as it is, neither spawned nor removed.
        if (!listener.gameObject.activeSelf)
        {
            return;
        }

        // A listener without a UIButton cannot report a state, so its effect is removed.
        UIButton button = listener.GetComponent<UIButton>();
        if (button == null)
        {
            UIMgr.DespawnFocusFx(ref fx);
            return;
        }

        if (button.state != UIButtonColor.State.Disabled)
        {
            // The effect is spawned only once. Later calls reuse it and just show it again.
            if (fx == null)
            {
                fx = UIMgr.Instance.SpawnFocusFx(fxName, listener);
            }
            fx.SafeSetActive(true);
        }
        else
        {
            UIMgr.DespawnFocusFx(ref fx);
        }
    }

    /// <summary>
    /// Groups thousands with the current culture's separators. With sign, positives get a plus.
    /// Example: 1234 gives +1,234 and -1234 gives -1,234.
    /// </summary>
    public static string GetLabelByNumberFormat(long value, bool sign = false)
    {
        StringBuilder sb = new StringBuilder();
        if (sign)
        {
            // Zero uses the third section, so it prints "0" with no sign.
            sb.AppendFormat("{0:+#,###;-#,###;0}", value);
        }
        else
        {
            sb.AppendFormat("{0:n0}", value);
        }
        return sb.ToString();
    }

    /// <summary>
    /// One decimal is shown only when it is nonzero. Example: 1234.5 gives 1,234.5 and 1234.0 gives
    /// 1,234.
    /// </summary>
    public static string GetLabelByNumberFormat(float value, bool sign = false)
    {
        StringBuilder sb = new StringBuilder();
        if (sign)
        {
            // The third section prints zero as 0, with no sign and no decimal point.
            sb.AppendFormat("{0:+#,##0.#;-#,##0.#;0}", value);
        }
        else
        {
            sb.AppendFormat("{0:#,##0.#}", value);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Writes the value with thousands grouping and no decimals.
    /// </summary>
    public static void UpdateLabelByNumberFormat(UILabel label, long value)
    {
        if (label == null)
        {
            return;
        }

        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("{0:n0}", value);
        label.text = sb.ToString();
    }

    public static void UpdateLabelByStringNumberFormat(UILabel label, string format, long value)
    {
        if (label == null)
        {
            return;
        }

        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("{0:n0}", value);
        // format must contain a {0} placeholder, and the already grouped number is inserted into
        // it as a string.
        label.text = string.Format(format, sb.ToString());
    }

    public static void UpdateLevelUpLabelByNumberFormat(UILabel label, long value)
    {
        if (label == null)
        {
            return;
        }

        StringBuilder sb = new StringBuilder();
        // The grouped number is wrapped in an NGUI color tag, and [-] closes it.
        sb.AppendFormat("[00ff00]{0:n0}[-]", value);
        label.text = sb.ToString();
    }

    public static void UpdateLabelByNumberFormat(UILabel label, long value, Color32 color)
    {
        if (label == null)
        {
            return;
        }

        // The grouped number is wrapped in the given color through GetColoredString.
        label.text = GetColoredString(string.Format("{0:n0}", value), color);
    }

    public static void UpdateLabelByNumberFormat(UILabel label, long value, Color32 color, bool useSign)
    {
        if (label == null)
        {
            return;
        }

        if (useSign)
        {
            // "#,#" prints zero as the third section, "0". Example: 1234 gives +1,234.
            label.text = GetColoredString(string.Format("{0:+#,#;-#,#;0}", value), color);
        }
        else
        {
            label.text = GetColoredString(string.Format("{0:n0}", value), color);
        }
    }

    /// <summary>
    /// Builds an NGUI color span of the form [hex]text[-]. Null or empty text gives an empty string
    /// with no tags.
    /// </summary>
    public static string GetColoredString(string str, Color32 color)
    {
        if (string.IsNullOrEmpty(str))
        {
            return string.Empty;
        }

        StringBuilder sb = new StringBuilder();
        sb.Append("[");
        // Color32ToHex is called with true here. The chat helpers below call it with false.
        sb.Append(color.Color32ToHex(true));
        sb.Append("]");
        sb.Append(str);
        sb.Append("[-]");
        return sb.ToString();
    }

    /// <summary>
    /// Wraps the label's current text in one more color span, so each call nests another pair of
    /// tags around the previous ones.
    /// </summary>
    public static void UpdateLabelColor(this UILabel label, Color32 color)
    {
        if (label == null)
        {
            return;
        }

        label.text = GetColoredString(label.text, color);
    }

    public static void UpdateLabelColorByRarity(UILabel label, ItemRarity rarity)
    {
        UpdateLabelColor(label, GetRarityColor(rarity));
    }

    /// <summary>
    /// Maps each known rarity to its GUIColor, and any other value falls back to the normal-rarity
    /// color.
    /// </summary>
    public static Color32 GetRarityColor(ItemRarity rarity)
    {
        Color color = Color.white;
        switch (rarity)
        {
            case ItemRarity.COMMON:
                color = GUIColor.Rarity_Normal;
                break;

            case ItemRarity.RARE:
                color = GUIColor.Rarity_Rare;
                break;

            case ItemRarity.MAGIC:
                color = GUIColor.Rarity_Magic;
                break;

            case ItemRarity.LEGEND:
                color = GUIColor.Rarity_Legend;
                break;

            case ItemRarity.UNIQUE:
                color = GUIColor.Rarity_Unique;
                break;

            default:
                color = GUIColor.Rarity_Normal;
                break;
        }
        // The Color is converted to Color32 on return, so each channel becomes a byte.
        return color;
    }

    public static void UpdateBackgroundByItemRarity(UISprite sprite, string rarity)
    {
        // Text that does not parse becomes NONE, which the switch shows with the normal
        // background.
        ItemRarity itemRarity = M2EnumHelper.ToEnumFast<ItemRarity>(rarity, ItemRarity.NONE);
        UpdateBackgroundByItemRarity(sprite, itemRarity);
    }

    /// <summary>
    /// Unknown rarities, NONE included, get the normal background rather than an empty sprite.
    /// </summary>
    public static void UpdateBackgroundByItemRarity(this UISprite sprite, ItemRarity rarity)
    {
        switch (rarity)
        {
            case ItemRarity.COMMON:
                sprite.spriteName = "ICON_BG_N_01";
                break;

            case ItemRarity.RARE:
                sprite.spriteName = "ICON_BG_RARE_01";
                break;

            case ItemRarity.MAGIC:
                sprite.spriteName = "ICON_BG_MAGIC_01";
                break;

            case ItemRarity.LEGEND:
                sprite.spriteName = "ICON_BG_LEGEND_01";
                break;

            case ItemRarity.UNIQUE:
                sprite.spriteName = "ICON_BG_UNIQUE_01";
                break;

            default:
                sprite.spriteName = "ICON_BG_N_01";
                break;
        }
    }

    /// <summary>
    /// B and C share the normal background. SS_PLUS is the only rank with its own attribute-style
    /// background.
    /// </summary>
    public static void UpdateBackgroundByNpcRank(this UISprite sprite, GClassHelper.NPC_RANK rank)
    {
        switch (rank)
        {
            case GClassHelper.NPC_RANK.B:
            case GClassHelper.NPC_RANK.C:
                sprite.spriteName = "ICON_BG_N_01";
                break;

            case GClassHelper.NPC_RANK.A:
                sprite.spriteName = "ICON_BG_RARE_01";
                break;

            case GClassHelper.NPC_RANK.S:
                sprite.spriteName = "ICON_BG_MAGIC_01";
                break;

            case GClassHelper.NPC_RANK.S_PLUS:
                sprite.spriteName = "ICON_BG_LEGEND_01";
                break;

            case GClassHelper.NPC_RANK.SS:
                sprite.spriteName = "ICON_BG_UNIQUE_01";
                break;

            case GClassHelper.NPC_RANK.SS_PLUS:
                sprite.spriteName = "ICON_BG_ATTRI_SSS";
                break;

            default:
                sprite.spriteName = "ICON_BG_N_01";
                break;
        }
    }

    /// <summary>
    /// The same rarity mapping as the item background, but with shop sprite names.
    /// </summary>
    public static void UpdateBackgroundByShopSaleRarity(UISprite sprite, ItemRarity rarity)
    {
        switch (rarity)
        {
            case ItemRarity.COMMON:
                sprite.spriteName = "BG_STORE_NORMAL";
                break;

            case ItemRarity.RARE:
                sprite.spriteName = "BG_STORE_RARE";
                break;

            case ItemRarity.MAGIC:
                sprite.spriteName = "BG_STORE_magic";
                break;

            case ItemRarity.LEGEND:
                sprite.spriteName = "BG_STORE_LEGEND";
                break;

            case ItemRarity.UNIQUE:
                sprite.spriteName = "BG_STORE_UNIQUE";
                break;

            default:
                sprite.spriteName = "BG_STORE_NORMAL";
                break;
        }
    }

    /// <summary>
    /// NEUTRAL and NONE both fall to the default sprite.
    /// </summary>
    public static void UpdateBackgroundByClassAttribute(UISprite sprite, ClassAttribute attr)
    {
        string spriteName = string.Empty;
        switch (attr)
        {
            case ClassAttribute.FIRE:
                spriteName = "ICON_BG_ATTRI_FIRE";
                break;

            case ClassAttribute.WOOD:
                spriteName = "ICON_BG_ATTRI_WOOD";
                break;

            case ClassAttribute.WATER:
                spriteName = "ICON_BG_ATTRI_WATER";
                break;

            case ClassAttribute.CELEOS:
                spriteName = "ICON_BG_ATTRI_CELESTIAL";
                break;

            case ClassAttribute.HADESIAN:
                spriteName = "ICON_BG_ATTRI_DEMONIC";
                break;

            default:
                spriteName = "ICON_BG_ATTRI_NONE";
                break;
        }
        sprite.spriteName = spriteName;
    }

    /// <summary>
    /// Picks the NPC-only label when the item's EQUIP_LIMIT_TYPE parses as NPC, and the class label
    /// for every other type, NONE included.
    /// </summary>
    public static void UpdateEquipableClassTabLabelInfo(int itemTableId, UILabel label)
    {
        if (label == null)
        {
            return;
        }

        Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableId);
        // itemData is not null-checked, so an unknown id throws.
        if (M2EnumHelper.ToEnumFast<EquipLimitType>(itemData.EQUIP_LIMIT_TYPE, EquipLimitType.NONE) == EquipLimitType.NPC)
        {
            label.text = M2Util.OutputString(M2StrID.ITEM_USEABLENPC_BUTTON);
        }
        else
        {
            label.text = M2Util.OutputString(M2StrID.ITEM_USEABLECLASS_BUTTON);
        }
    }

    /// <summary>
    /// A missing icon logs an error, while a zero or negative id returns quietly and leaves the
    /// icon as it was.
    /// </summary>
    public static void UpdateEquipableItemByEquipLimitType(int itemTableId, UIItemRarityIcon icon)
    {
        if (icon == null)
        {
            Debug.LogError("EquipableClassIcon오브젝트를 찾을 수 없습니다.");
            return;
        }

        if (itemTableId <= 0)
        {
            return;
        }

        // EQUIP_LIMIT_TYPE is parsed with NONE as the fallback, and the private overload hides the
        // icon for NONE.
        Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableId);
        UpdateEquipableItemByEquipLimitType(M2EnumHelper.ToEnumFast<EquipLimitType>(itemData.EQUIP_LIMIT_TYPE, EquipLimitType.NONE), icon);
    }

    /// <summary>
    /// NONE hides the icon. Any other type shows its name and the matching outline and inner
    /// colors.
    /// </summary>
    private static void UpdateEquipableItemByEquipLimitType(EquipLimitType equipLimitType, UIItemRarityIcon icon)
    {
        if (icon == null)
        {
            Debug.LogError("EquipableClassIcon오브젝트를 찾을 수 없습니다.");
            return;
        }

        if (equipLimitType == EquipLimitType.NONE)
        {
            icon.SafeSetActive(false);
        }
        else
        {
            icon.SafeSetActive(true);
            icon.RarityText.text = GItemHelper.GetEquipableClassItemName(equipLimitType);
            // The color arrays are indexed by the enum value, so they need an entry for each
            // EquipLimitType.
            icon.RarityOutLine.color = GUIColor.EquipableClassIconOutLineColors[(int)equipLimitType];
            icon.RarityInner.color = GUIColor.EquipableClassIconInnerColors[(int)equipLimitType];
        }
    }

    /// <summary>
    /// Accepts the five known rarities. Any other value, NONE included, hides the icon and logs an
    /// error.
    /// </summary>
    public static void UpdateRarityIcon(ItemRarity rarity, UIItemRarityIcon icon)
    {
        switch (rarity)
        {
            case ItemRarity.COMMON:
            case ItemRarity.RARE:
            case ItemRarity.MAGIC:
            case ItemRarity.LEGEND:
            case ItemRarity.UNIQUE:
                break;

            default:
                icon.SafeSetActive(false);
                Debug.LogErrorFormat("Rarity Type Error - {0}", rarity);
                return;
        }

        icon.SafeSetActive(true);
        icon.RarityText.text = GItemHelper.GetItemRarityName(rarity);
        // The rarity arrays are indexed by the enum value. Values that are not checked in the
        // switch above are rejected before this point.
        icon.RarityOutLine.color = GUIColor.RarityIconOutLineColors[(int)rarity];
        icon.RarityInner.color = GUIColor.RarityIconInnerColors[(int)rarity];
    }

    /// <summary>
    /// Shows the random-rarity text with its fixed outline and inner colors, whatever the icon
    /// showed before.
    /// </summary>
    public static void UpdateRandomRarityIcon(UIItemRarityIcon icon)
    {
        icon.SafeSetActive(true);
        icon.RarityText.text = M2Util.OutputString(M2StrID.COMMON_TEXT_ITEM_RARITY_RANDOM);
        icon.RarityOutLine.color = GUIColor.RandomRarityIconOutLineColors;
        icon.RarityInner.color = GUIColor.RandomRarityIconInnerColors;
    }

    /// <summary>
    /// A positive set id shows the set's icon, and zero or a negative id hides the widget.
    /// </summary>
    public static void SetSetEffectIcon(this UITexture texture, int setTableId)
    {
        if (texture == null)
        {
            return;
        }

        if (setTableId > 0)
        {
            texture.SafeSetActive(true);
            Item_Set_Data setData = M2TableDB.Item_Set.GetDataByID(setTableId);
            // The texture name comes from the set row's ICON field.
            texture.mainTexture = ResourceMgr.LoadTexture(setData.ICON, false, false);
        }
        else
        {
            texture.SafeSetActive(false);
        }
    }

    /// <summary>
    /// Children whose names are not bytes are ignored. A child named N shows when N is at most
    /// grade.
    /// </summary>
    private static void UpdateGradeNBaseGrade(GameObject gradeRoot, int grade)
    {
        // The root is activated first so that the children switched on below can actually appear.
        if (!gradeRoot.activeSelf)
        {
            gradeRoot.SetActive(true);
        }

        //! 자식 오브젝트 이름이 등급 번호
        for (int i = 0; i < gradeRoot.transform.childCount; i++)
        {
            GameObject child = gradeRoot.transform.GetChild(i).gameObject;
            byte childGrade = 0;
            // Example: grade 3 with children named 1 to 5 shows 1, 2 and 3 and hides 4 and 5. A
            // child named 0 shows for any grade of 0 or more.
            if (!byte.TryParse(child.name, out childGrade))
            {
                continue;
            }

            if (childGrade <= grade)
            {
                child.SetActive(true);
                UISprite sprite = child.GetComponent<UISprite>();
                if (sprite == null)
                {
                    continue;
                }
                // Every shown star gets the same sprite name, which undoes any other sprite set on
                // it earlier.
                sprite.spriteName = "IMG_STAR_001";
            }
            else
            {
                child.SetActive(false);
            }
        }
    }

    public static void UpdateGrade(GameObject gradeRoot, IGrade grade)
    {
        // The grade from IGrade is cast to int before the shared update.
        UpdateGradeNBaseGrade(gradeRoot, (int)grade.GetGrade());
    }

    public static void UpdateGrade(GameObject gradeRoot, int grade)
    {
        UpdateGradeNBaseGrade(gradeRoot, grade);
    }

    /// <summary>
    /// Only direct children are changed, not deeper ones, and inactive children are included.
    /// </summary>
    public static void UpdateChildSpriteAlpha(GameObject gradeRoot, float alpha)
    {
        for (int i = 0; i < gradeRoot.transform.childCount; i++)
        {
            GameObject child = gradeRoot.transform.GetChild(i).gameObject;
            UISprite sprite = child.GetComponent<UISprite>();
            if (sprite == null)
            {
                continue;
            }
            sprite.alpha = alpha;
        }
    }

    /// <summary>
    /// A flag shared by every caller and read by GetVipColor. It keeps its last value until
    /// SetVipColor is called again.
    /// </summary>
    private static bool isVipColor = false;

    public static void SetVipColor(bool isVip)
    {
        isVipColor = isVip;
    }

    /// <summary>
    /// Returns an NGUI color tag: the localized VIP tag when the flag is set, and the white tag
    /// otherwise.
    /// </summary>
    public static string GetVipColor()
    {
        if (isVipColor)
        {
            return M2Util.OutputString(M2StrID.AP_PP_VIP_COLOR);
        }
        return "[ffffff]";
    }

    public static string GetApColor(int currAp, int maxAp)
    {
        string color;
        // Green shows only when the current value is over the cap, as from an overflow bonus.
        if (maxAp < currAp)
        {
            color = "[5dff16]";
        }
        else
        {
            color = "[ffffff]";
        }
        return color;
    }

    /// <summary>
    /// Uses the green tag when the current max is above the table's max, and otherwise the VIP or
    /// white tag from GetVipColor.
    /// </summary>
    public static string GetMaxEventKeyColor(int originalMaxKey, int newMaxKey)
    {
        string color;
        if (newMaxKey > originalMaxKey)
        {
            color = "[5dff16]";
        }
        else
        {
            color = GetVipColor();
        }
        return color;
    }

    /// <summary>
    /// Passes a zero size, so the collider is fitted to the widget.
    /// </summary>
    public static UIEventListener GetEventListener(GameObject obj)
    {
        return GetEventListener(obj, Vector3.zero);
    }

    /// <summary>
    /// Works on the BoxCollider and the UIEventListener that SafeGetComponent returns for the
    /// object, and returns the listener.
    /// </summary>
    public static UIEventListener GetEventListener(GameObject obj, Vector3 colliderSize)
    {
        // A zero size makes the collider fit the widget. Any other size is used as given.
        BoxCollider collider = obj.SafeGetComponent<BoxCollider>();
        if (colliderSize == Vector3.zero)
        {
            NGUITools.UpdateWidgetCollider(obj);
        }
        else
        {
            collider.size = colliderSize;
        }
        return obj.SafeGetComponent<UIEventListener>();
    }

    /// <summary>
    /// Starts the count-up on the label and plays up to ten tick sounds spread over the duration.
    /// Example: value 4 and 0.25 seconds gives four ticks 0.0625 seconds apart.
    /// </summary>
    public static IEnumerator Co_ShowValueEffect(UILabel label, int value, int preValue = 0, float duration = 0.25f, bool effectSound = false)
    {
        // The count runs on scaled time, as do the WaitForSeconds waits below, so a paused time
        // scale pauses both.
        UpdateValueByEffect(label, preValue, value, false, duration, 0f, null, effectSound);

        // One sound per unit up to 10 ticks. A zero or negative value plays none, so no division
        // by zero happens.
        int loopCount = value > 10 ? 10 : value;
        for (int index = 0; index < loopCount; index++)
        {
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_42_COUNT, 1f, 0f);
            yield return new WaitForSeconds(duration / loopCount);
        }
    }

    public static void UpdateValueByEffectFromCurrent(UILabel label, int to, bool ignoreTimeScale, float duration = 0.5f, float delay = 0f, string format = null, bool effectSound = false)
    {
        // from stays 0 when the parse fails, so the count starts from zero.
        int from = 0;
        // The label is read back with thousands separators. A tinted or otherwise unparsable text
        // starts from 0.
        int.TryParse(label.text, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out from);
        // The parsed value becomes the start of the animation, so the count continues from what
        // the label shows.
        UpdateValueByEffect(label, from, to, ignoreTimeScale, duration, delay, format, effectSound);
    }

    public static void UpdateValueByEffect(this UILabel label, int from, int to, bool ignoreTimeScale, float duration = 0.5f, float delay = 0f, string format = null, bool effectSound = false)
    {
        // This stops every coroutine on the label, not only an earlier count, so only one count
        // animation runs.
        label.StopAllCoroutines();
        // The counting coroutine is started on the label through SafeCoroutine.
        label.SafeCoroutine(Co_UpdateValueByEffect(label, from, to, ignoreTimeScale, duration, delay, format, effectSound));
    }

    /// <summary>
    /// Waits delay seconds, then on each frame writes the Lerp of from and to, truncated to int,
    /// until the duration has passed. At the end it writes to, so the final text never depends on
    /// frame timing.
    /// </summary>
    public static IEnumerator Co_UpdateValueByEffect(UILabel label, int from, int to, bool ignoreTimeScale, float duration = 0.5f, float delay = 0f, string format = null, bool effectSound = false)
    {
        float timer = 0f;
        while (timer < delay)
        {
            timer += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            yield return null;
        }

        timer = 0f;
        while (timer < duration)
        {
            // Mathf.Lerp clamps t to the range 0 to 1, and the int cast truncates toward zero.
            // Example: from 0 to 100 at t 0.456 shows 45.
            int curValue = (int)Mathf.Lerp(from, to, timer / duration);
            if (string.IsNullOrEmpty(format))
            {
                label.text = string.Format("{0:n0}", curValue);
            }
            else
            {
                label.text = string.Format(format, curValue);
            }

            // Time advances after the write, so the first frame always shows from.
            timer += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;

            // With sound on, a tick plays on every frame of a rising count, not once per unit, and
            // a falling count plays none.
            if (effectSound && from < to)
            {
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_42_COUNT, 1f, 0f);
            }
            yield return null;
        }

        // A zero or negative duration skips the loop and writes the final value at once.
        if (string.IsNullOrEmpty(format))
        {
            label.text = string.Format("{0:n0}", to);
        }
        else
        {
            label.text = string.Format(format, to);
        }
    }

    /// <summary>
    /// The long counterpart of UpdateValueByEffect, and it likewise stops every coroutine on the
    /// label first.
    /// </summary>
    public static void UpdateLongValueByEffect(UILabel label, long from, long to, bool ignoreTimeScale, float duration = 0.5f, float delay = 0f, string format = null, bool effectSound = false)
    {
        label.StopAllCoroutines();
        label.SafeCoroutine(Co_UpdateLongValueByEffect(label, from, to, ignoreTimeScale, duration, delay, format, effectSound));
    }

    /// <summary>
    /// Same delay, timing, formatting and sound rules as the int version.
    /// </summary>
    public static IEnumerator Co_UpdateLongValueByEffect(UILabel label, long from, long to, bool ignoreTimeScale, float duration = 0.5f, float delay = 0f, string format = null, bool effectSound = false)
    {
        float timer = 0f;
        while (timer < delay)
        {
            timer += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            yield return null;
        }

        timer = 0f;
        while (timer < duration)
        {
            // Mathf.Lerp works in float, so values above about 16 million lose precision
            // mid-animation. The final set uses the exact long.
            long curValue = (long)Mathf.Lerp(from, to, timer / duration);
            if (string.IsNullOrEmpty(format))
            {
                label.text = string.Format("{0:n0}", curValue);
            }
            else
            {
                label.text = string.Format(format, curValue);
            }

            timer += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;

            if (effectSound && from < to)
            {
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_42_COUNT, 1f, 0f);
            }
            yield return null;
        }

        if (string.IsNullOrEmpty(format))
        {
            label.text = string.Format("{0:n0}", to);
        }
        else
        {
            label.text = string.Format(format, to);
        }
    }

    public static IEnumerator Co_StartChangeValueEffect(HUDText text, int diff, Color color, bool ignoreTimeScale, float stayDuration, float delay)
    {
        if (text == null)
        {
            yield break;
        }

        // A zero change shows nothing, so no floating 0 appears.
        if (diff == 0)
        {
            yield break;
        }

        float timer = 0f;
        while (timer < delay)
        {
            timer += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            yield return null;
        }

        // One floating number is added with the given color and stay time, and true is passed as
        // the last argument.
        text.Add(diff, color, stayDuration, true);
    }

    /// <summary>
    /// The color string is parsed by RgbToColor, and the sprite's tint is replaced.
    /// </summary>
    public static void UpdateSpriteColor(UISprite sprite, string color)
    {
        sprite.color = color.RgbToColor();
    }

    public static void UpdateLabelColor(UILabel label, string color)
    {
        label.color = color.RgbToColor();
    }

    /// <summary>
    /// Both gradient ends are parsed from RGB strings. applyGradient is not changed here.
    /// </summary>
    public static void UpdateLabelGradientColor(UILabel label, string topColor, string bottomColor)
    {
        label.gradientTop = topColor.RgbToColor();
        label.gradientBottom = bottomColor.RgbToColor();
    }

    /// <summary>
    /// The role's enum value indexes the sprite-name array, so the array has to follow the enum
    /// order.
    /// </summary>
    public static void UpdateClassRole(UISprite sprite, ClassRole role)
    {
        sprite.spriteName = GM2Enum.CLASS_ROLE_SPRITE_NAMES[(int)role];
    }

    /// <summary>
    /// Uses white as the color.
    /// </summary>
    public static void UpdateLabelByUnit(UILabel label, long point)
    {
        UpdateLabelByUnit(label, point, Color.white);
    }

    public static void UpdateLabelByUnit(UILabel label, long point, Color color)
    {
        if (label == null)
        {
            return;
        }

        // Above 1,000,000,000 divides by 1e6 and adds "M", and above 1,000,000 divides by 1,000
        // and adds "K". Example: 2,500,000 shows as 2,500K.
        if (point > 1000000000L)
        {
            label.text = GetColoredString(string.Format("{0:n0.0}M", point / 1e+06f), color);
        }
        else if (point > 1000000L)
        {
            // The K branch uses long division, which drops the remainder. Example: 2,500,999 shows
            // as 2,500K.
            label.text = GetColoredString(string.Format("{0:n0}K", point / 1000L), color);
        }
        else
        {
            // Exactly one million stays in full, because both tests are strictly greater than.
            label.text = GetColoredString(string.Format("{0:n0}", point), color);
        }
    }

    public static void UpdateLabelByRank(UILabel label, int rank, bool useOutside = true)
    {
        UpdateLabelByRank(label, rank, Color.white, useOutside);
    }

    public static void UpdateLabelByRank(UILabel label, int rank, Color color, bool useOutside = true)
    {
        if (label == null)
        {
            return;
        }

        // Reset first, so a reused label does not keep the gradient from an earlier top-two rank.
        label.applyGradient = false;
        // Zero and negative ranks count as unranked, and with useOutside, 100000 and above do too.
        // Ranks 1 and 2 get the gradient. The color argument is not used.
        if (rank <= -1 || rank == 0)
        {
            label.text = M2Util.OutputString(M2StrID.COMMON_TEXT_RANK_OUTSIDE);
            // Unranked text uses font size 20 and placed ranks use 26.
            label.fontSize = 20;
        }
        else if (useOutside && rank >= 100000)
        {
            label.text = M2Util.OutputString(M2StrID.COMMON_TEXT_RANK_OUTSIDE);
            label.fontSize = 20;
        }
        else if (rank <= 2)
        {
            label.applyGradient = true;
            label.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, rank);
            label.fontSize = 26;
        }
        else
        {
            label.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, rank);
            label.fontSize = 26;
        }
    }

    public static void UpdateLabelByMyRank(UILabel label, int rank, bool useOutside = true)
    {
        UpdateLabelByMyRank(label, rank, Color.white, useOutside);
    }

    /// <summary>
    /// Applies the same rank rules as UpdateLabelByRank: unranked text at size 20, placed ranks at
    /// 26, and a gradient for ranks 1 and 2.
    /// </summary>
    public static void UpdateLabelByMyRank(UILabel label, int rank, Color color, bool useOutside = true)
    {
        if (label == null)
        {
            return;
        }

        label.applyGradient = false;
        if (rank <= -1 || rank == 0)
        {
            label.text = M2Util.OutputString(M2StrID.COMMON_TEXT_RANK_OUTSIDE);
            label.fontSize = 20;
        }
        else if (useOutside && rank >= 100000)
        {
            label.text = M2Util.OutputString(M2StrID.COMMON_TEXT_RANK_OUTSIDE);
            label.fontSize = 20;
        }
        else if (rank <= 2)
        {
            label.applyGradient = true;
            label.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, rank);
            label.fontSize = 26;
        }
        else
        {
            label.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, rank);
            label.fontSize = 26;
        }
    }

    /// <summary>
    /// Formats the remaining and maximum counts into the event spot string.
    /// </summary>
    public static void UpdateEnterKeyCount(UILabel label, int remainEnterCount, int maxEnterCount)
    {
        label.text = M2Util.OutputStringFormat(M2StrID.POPUP_EVENT_SPOT_ENTER_COUNT, remainEnterCount, maxEnterCount);
    }

    public static void UpdateLandEnterStageCount(UILabel label, int remainEnterCount, int maxEnterCount)
    {
        label.text = M2Util.OutputStringFormat(M2StrID.POPUP_LAND_SPOT_ENTER_COUNT_LABEL, remainEnterCount, maxEnterCount);
    }

    public static void UpdateFloorText(UILabel label, int floor, Color32 color)
    {
        label.text = M2Util.OutputStringFormat(M2StrID.EVENT_DIFFICULTY_FLOOR, floor);
        label.color = color;
    }

    public static void UpdateGradeUpLandValue(UILabel label, string incomeName, int beforeMaxLevel, int afterMaxLevel)
    {
        // The income row is found by name, and the value at each max level is read from the same
        // LEVEL_ array.
        Land_Income_Data incomeData = M2TableDB.Land_Income.GetDataByNAME(incomeName);
        M2Int[] levelValues = incomeData.LEVEL_;
        // Levels are 1-based, so level N reads index N-1. Level 0 throws.
        int beforeValue = (int)levelValues[beforeMaxLevel - 1];
        int afterValue = (int)levelValues[afterMaxLevel - 1];
        // Shows the old value and then the new value in a colored span after an arrow, both with
        // thousands grouping.
        label.text = string.Format("{0:n0} [00ff4d]▶ {1:n0}[-]", beforeValue, afterValue);
    }

    /// <summary>
    /// Sets the fixed AP gauge icon and writes the cost as plain digits.
    /// </summary>
    public static void UpdateApCostIcon(UISprite icon, UILabel label, int value)
    {
        icon.spriteName = "GAUGE_AP_ICON_001";
        label.text = value.ToString();
    }

    public static void UpdatePpCostIcon(UISprite icon, UILabel label, int value)
    {
        icon.spriteName = "GAUGE_PP_ICON_001";
        label.text = value.ToString();
    }

    /// <summary>
    /// COMPETITION gives a tier string only for the 3vs3 sub tab. Other sub tabs and other tab
    /// types leave the key empty, and it is still passed to OutputString.
    /// </summary>
    public static string GetPvpTierLabel(int tier, RankTabType rankTabType, RankSubTabType rankSubType)
    {
        string tierString = string.Empty;
        switch (rankTabType)
        {
            case RankTabType.COMPETITION:
                if (rankSubType == RankSubTabType.PVP_3VS3)
                {
                    tierString = GRankHelper.GetTierStringPvp3vs3(tier);
                }
                break;

            case RankTabType.TOWN_BATTLE:
                tierString = GRankHelper.GetTierStringPvpTown(tier);
                break;

            case RankTabType.GUILD_WAR:
                tierString = GRankHelper.GetTierStringGuildWar(tier);
                break;
        }
        return M2Util.OutputString(tierString, StringType.NORMAL);
    }

    public static void UpdatePvpTierLabel(UILabel label, int tier, RankTabType rankTabType, RankSubTabType rankSubType)
    {
        if (label == null)
        {
            return;
        }

        label.text = GetPvpTierLabel(tier, rankTabType, rankSubType);
    }

    /// <summary>
    /// GRankHelper.IsRankShow decides the case. A shown rank gets the gradient and size 26. The
    /// unranked case sets only text and size 20.
    /// </summary>
    public static void UpdateLabelByPVPRank(UILabel label, int pvpRank, int pvpPoint)
    {
        if (label == null)
        {
            return;
        }

        if (GRankHelper.IsRankShow(pvpRank, pvpPoint))
        {
            label.applyGradient = true;
            label.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, pvpRank);
            label.fontSize = 26;
        }
        else
        {
            label.text = M2Util.OutputString(M2StrID.COMMON_TEXT_RANK_OUTSIDE);
            label.fontSize = 20;
        }
    }

    /// <summary>
    /// Kinds without a case give an empty string.
    /// </summary>
    public static string GetRetryableKindString(RetryableKind kind)
    {
        switch (kind)
        {
            case RetryableKind.LANDEVENT_CLEARED:
                return M2Util.OutputString(M2StrID.NO_RETRYABLE_LANDEVENT_CLEARED);

            case RetryableKind.LANDEVENT_TIMEOVER:
                return M2Util.OutputString(M2StrID.NO_RETRYABLE_LANDEVENT_TIMEOVER);

            case RetryableKind.LAND_DELETED:
                return M2Util.OutputString(M2StrID.NO_RETRYABLE_LAND_DELETED);

            case RetryableKind.LAND_LEVEL_LIMIT:
                return M2Util.OutputString(M2StrID.NO_RETRYABLE_LAND_LEVEL_LIMIT);

            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Only the four NPC-type class enums can get a center text. Their data is cast with as, so
    /// data of another type reaches the null check in GetNpcClassCenterString and gives an empty
    /// string.
    /// </summary>
    public static string GetClassCenterString(BasePlayer playerData, M2Client.BaseClassData baseClassData)
    {
        string centerString = string.Empty;
        if (baseClassData.ClassEnum == BaseClassEnum.NPC ||
            baseClassData.ClassEnum == BaseClassEnum.NPCSOULSTONE ||
            baseClassData.ClassEnum == BaseClassEnum.NPCSTORAGE ||
            baseClassData.ClassEnum == BaseClassEnum.NPCILLUSTRATE)
        {
            centerString = GetNpcClassCenterString(playerData, baseClassData as M2Client.NpcClassBaseData);
        }
        return centerString;
    }

    public static string GetNpcClassCenterString(BasePlayer playerData, M2Client.NpcClassBaseData npcBaseData)
    {
        string centerString = string.Empty;
        if (npcBaseData == null)
        {
            return centerString;
        }

        // For a plain NPC the order is dispatching, then guild share, then the PVP list, and only
        // the first match shows.
        if (npcBaseData.ClassEnum == BaseClassEnum.NPC)
        {
            if (playerData.IsDispatchingNpc((long)npcBaseData.DbId))
            {
                centerString = M2Util.OutputString(M2StrID.COMMON_CLASSICON_CENTER_DISPATCHING);
            }
            else if ((long)playerData.GetMyGuildShareNpcDbId() == (long)npcBaseData.DbId)
            {
                centerString = M2Util.OutputString(M2StrID.COMMON_CLASSICON_CENTER_GUILD_SHARE);
            }
            else if (GPvpBattleHelper.IsPvpBattleNpcList(npcBaseData.DbId))
            {
                centerString = M2Util.OutputString(M2StrID.COMMON_CLASSICON_CENTER_PVP);
            }
        }
        else if (npcBaseData.ClassEnum == BaseClassEnum.NPCSTORAGE && playerData.HasNpcStorage((long)npcBaseData.DbId))
        {
            centerString = M2Util.OutputString(M2StrID.PAGE_NPC_SUMMON_STORAGE);
        }
        return centerString;
    }

    public static void SetAttributeIcon(UISprite sprite, ClassAttribute attributeType)
    {
        if (sprite == null)
        {
            return;
        }

        // NONE hides the sprite. Any other attribute looks up its row by the attribute's string
        // and shows the row's CLASSICON.
        if (attributeType == ClassAttribute.NONE)
        {
            sprite.SafeSetActive(false);
            return;
        }

        sprite.SafeSetActive(true);
        Attribute_Data attributeData = M2TableDB.Attribute.GetDataByNAME(M2Util.GetClassAttributeString(attributeType));
        sprite.spriteName = attributeData.CLASSICON;
    }

    public static void SetAttributeLabel(UILabel label, ClassAttribute attributeType)
    {
        if (label == null)
        {
            return;
        }

        // NONE clears the text but leaves the label's color as it was.
        if (attributeType == ClassAttribute.NONE)
        {
            label.text = string.Empty;
            return;
        }

        // Both the localized name and the text color come from the same attribute row.
        Attribute_Data attributeData = M2TableDB.Attribute.GetDataByNAME(M2Util.GetClassAttributeString(attributeType));
        label.text = M2Util.OutputString(attributeData.STRING_NAME, StringType.NORMAL);
        label.color = attributeData.TEXTLABEL_COLOR.RgbToColor();
    }

    public static void SetAttributeLabelColor(UILabel label, ClassAttribute attributeType)
    {
        if (label == null)
        {
            return;
        }

        // NONE resets the color to white, unlike SetAttributeLabel, which keeps the color.
        if (attributeType == ClassAttribute.NONE)
        {
            label.color = Color.white;
            return;
        }

        Attribute_Data attributeData = M2TableDB.Attribute.GetDataByNAME(M2Util.GetClassAttributeString(attributeType));
        label.color = attributeData.TEXTLABEL_COLOR.RgbToColor();
    }

    /// <summary>
    /// Every icon gets the same attribute: the row's ADVANTAGE_ATTRIBUTE when buff is true and its
    /// DISADVANTAGE_ATTRIBUTE otherwise. The lookup is repeated for each icon.
    /// </summary>
    public static void SetAttributeBuffIcons(ClassAttribute targetAttribute, bool buff, params UISprite[] icons)
    {
        for (int i = 0; i < icons.Length; i++)
        {
            SetAttributeIcon(icons[i], GetAdvantageAttribute(targetAttribute, buff));
        }
    }

    /// <summary>
    /// Same choice as SetAttributeBuffIcons, applied to labels through SetAttributeLabel.
    /// </summary>
    public static void SetAttributeBuffLabels(ClassAttribute targetAttribute, bool buff, params UILabel[] Labels)
    {
        for (int i = 0; i < Labels.Length; i++)
        {
            SetAttributeLabel(Labels[i], GetAdvantageAttribute(targetAttribute, buff));
        }
    }

    /// <summary>
    /// Reads the attacker row's column for the target attribute. Only a positive value counts, and
    /// zero or negative gives 0. Example: a row with WATER 20 against a WATER target gives 20.
    /// </summary>
    public static int GetAttributeBonus(ClassAttribute attackerAttribute, ClassAttribute targetAttribute)
    {
        if (attackerAttribute == ClassAttribute.NONE || targetAttribute == ClassAttribute.NONE)
        {
            return 0;
        }

        int bonus = 0;
        Attribute_Data attackerData = M2TableDB.Attribute.GetDataByNAME(M2Util.GetClassAttributeString(attackerAttribute));
        // The chain stops at the column that matches targetAttribute, so at most one column is
        // read.
        if ((int)attackerData.FIRE > 0 && targetAttribute == ClassAttribute.FIRE)
        {
            bonus = (int)attackerData.FIRE;
        }
        else if ((int)attackerData.WOOD > 0 && targetAttribute == ClassAttribute.WOOD)
        {
            bonus = (int)attackerData.WOOD;
        }
        else if ((int)attackerData.WATER > 0 && targetAttribute == ClassAttribute.WATER)
        {
            bonus = (int)attackerData.WATER;
        }
        else if ((int)attackerData.NEUTRAL > 0 && targetAttribute == ClassAttribute.NEUTRAL)
        {
            bonus = (int)attackerData.NEUTRAL;
        }
        else if ((int)attackerData.CELEOS > 0 && targetAttribute == ClassAttribute.CELEOS)
        {
            bonus = (int)attackerData.CELEOS;
        }
        else if ((int)attackerData.HADESIAN > 0 && targetAttribute == ClassAttribute.HADESIAN)
        {
            bonus = (int)attackerData.HADESIAN;
        }
        return bonus;
    }

    /// <summary>
    /// A positive value is the attacker's edge. If the attacker has none, the defender's edge
    /// against it comes back as a negative.
    /// </summary>
    public static int GetAttributeBuffPercent(ClassAttribute attackerAttribute, ClassAttribute targetAttribute)
    {
        int percent = GetAttributeBonus(attackerAttribute, targetAttribute);
        if (percent <= 0)
        {
            // Example: the attacker has 0 against the target and the target has 15 against the
            // attacker, so the result is -15.
            percent = -GetAttributeBonus(targetAttribute, attackerAttribute);
        }
        return percent;
    }

    public static ClassAttribute GetAdvantageAttribute(ClassAttribute target, bool buff)
    {
        if (target == ClassAttribute.NONE)
        {
            return ClassAttribute.NONE;
        }

        // The table is keyed by the enum's own name here, while the other lookups use
        // GetClassAttributeString.
        Attribute_Data attributeData = M2TableDB.Attribute.GetDataByNAME(target.ToString());
        string attributeName = buff ? attributeData.ADVANTAGE_ATTRIBUTE : attributeData.DISADVANTAGE_ATTRIBUTE;
        // The name from the table is turned back into the enum by GetClassAttribute.
        return M2Util.GetClassAttribute(attributeName);
    }

    /// <summary>
    /// Writes the item name from GItemHelper. A missing label or an ID of zero or less leaves the
    /// label unchanged.
    /// </summary>
    public static void UpdateItemStringLabel(UILabel label, Item_Data itemData)
    {
        if (label == null || (int)itemData.ID <= 0)
        {
            return;
        }

        label.text = GItemHelper.GetName(itemData);
    }

    /// <summary>
    /// Sets these fifteen NGUI delegates to null, so no earlier handler runs after the listener is
    /// reused.
    /// </summary>
    public static void RemoveAllEventListener(UIEventListener listener)
    {
        listener.onSubmit = null;
        listener.onClick = null;
        listener.onDoubleClick = null;
        listener.onHover = null;
        listener.onPress = null;
        listener.onSelect = null;
        listener.onScroll = null;
        listener.onDragStart = null;
        listener.onDrag = null;
        listener.onDragOver = null;
        listener.onDragOut = null;
        listener.onDragEnd = null;
        listener.onDrop = null;
        listener.onKey = null;
        listener.onTooltip = null;
    }

    public static void RemoveAllTweener(GameObject obj)
    {
        foreach (UITweener tweener in obj.GetComponents<UITweener>())
        {
            // DestroyImmediate removes each tweener at once rather than at the end of the frame,
            // so a later GetComponents call no longer finds it. Only the object itself is
            // searched.
            UnityEngine.Object.DestroyImmediate(tweener);
        }
    }

    /// <summary>
    /// Lays the slots on a grid centred on the local origin. The normal mode fills row by row.
    /// Example: width 100, height 80, 3 per line and 2 lines start at (-100, 40), and slot 4 goes
    /// to (0, -40).
    /// </summary>
    public static void SetPositionSlot(int width, int height, int countPerLine, int lineCount, UISlot[] slots, bool vertical = false)
    {
        if (slots == null)
        {
            return;
        }

        if (vertical)
        {
            // Slots are centred on the origin. In vertical mode, lineCount is the column count and
            // the index fills across first.
            Vector3 startPos = Vector3.left * width * (lineCount - 1) * 0.5f;
            startPos += Vector3.up * height * (countPerLine - 1) * 0.5f;
            for (int i = 0; i < slots.Length; i++)
            {
                Vector3 pos = startPos + Vector3.right * width * (i % lineCount);
                pos += Vector3.down * height * (i / lineCount);
                slots[i].transform.localPosition = pos;
            }
        }
        else
        {
            Vector3 startPos = Vector3.left * width * (countPerLine - 1) * 0.5f;
            startPos += Vector3.up * height * (lineCount - 1) * 0.5f;
            for (int i = 0; i < slots.Length; i++)
            {
                Vector3 pos = startPos + Vector3.right * width * (i % countPerLine);
                pos += Vector3.down * height * (i / countPerLine);
                slots[i].transform.localPosition = pos;
            }
        }
    }

    /// <summary>
    /// Gives how many feeds of the target's grade fill the current break-limit step. Example: limit
    /// 500 and 100 per feed gives 5. BREAK_LIMIT_EXP must not be zero.
    /// </summary>
    public static int GetBreakFeedCount(long targetID)
    {
        M2Client.NpcClassData npcData = Player.Instance.GetNpcClassData(targetID);
        NPC_Grade_Base_Data gradeBaseData = M2TableDB.NPC_Grade_Base.GetDataByGRADE((int)npcData.BaseGrade);
        int breakLimitLevel = npcData.GetBreakLimitLevel();
        // The current break-limit level indexes BREAK_LIMIT directly, so it has to be a valid
        // index into that array.
        int breakLimit = (int)gradeBaseData.BREAK_LIMIT[breakLimitLevel];
        return breakLimit / (int)gradeBaseData.BREAK_LIMIT_EXP;
    }

    /// <summary>
    /// Assumes every feed grants the target's own BREAK_LIMIT_EXP, whatever the feed's grade.
    /// Example: 3 feeds at 100 gives 300.
    /// </summary>
    public static int GetAfterExpValue(long targetID, List<M2Int64, UISlot.UISlotType> feedList)
    {
        M2Client.NpcClassData npcData = Player.Instance.GetNpcClassData(targetID);
        NPC_Grade_Base_Data gradeBaseData = M2TableDB.NPC_Grade_Base.GetDataByGRADE((int)npcData.BaseGrade);
        return feedList.Count * (int)gradeBaseData.BREAK_LIMIT_EXP;
    }

    /// <summary>
    /// Previews the break-limit level and experience after spending the feeds. Each feed's
    /// experience comes from its own grade row. maxExp ends as the requirement of the level
    /// reached, or 0 past the table end.
    /// </summary>
    public static void GetBreakLimitExpValue(long TargetKey, List<M2Int64, UISlot.UISlotType> feedList, ref int afterExp, ref int afterLevel, ref int maxExp, ref int maxLevel)
    {
        M2Client.NpcClassData npcData = Player.Instance.GetNpcClassData(TargetKey);
        NPC_Grade_Base_Data gradeBaseData = M2TableDB.NPC_Grade_Base.GetDataByGRADE((int)npcData.BaseGrade);
        // Both rows are found by BaseGrade, from two tables: the requirements from NPC_Grade_Base
        // and the level cap from NPC_Grade_Current.
        NPC_Grade_Current_Data gradeCurrentData = M2TableDB.NPC_Grade_Current.GetDataByGRADE((int)npcData.BaseGrade);
        int currentExp = npcData.GetBreakLimitExp();
        int currentLevel = npcData.GetBreakLimitLevel();
        maxLevel = (int)gradeCurrentData.MAX_BREAK_LIMIT_COUNT;

        //! 재료로 얻는 한계돌파 경험치 합산
        int feedExp = 0;
        for (int i = 0; i < feedList.Count; i++)
        {
            var feed = feedList[i];
            // Fed NPCs use their own Grade and storage feeds use the storage entry's Grade. Other
            // slot types add nothing.
            if (feed.Value == UISlot.UISlotType.NPC)
            {
                M2Client.NpcClassData feedNpc = Player.Instance.GetNpcClassData((long)feed.Key);
                NPC_Grade_Base_Data feedGradeData = M2TableDB.NPC_Grade_Base.GetDataByGRADE((int)feedNpc.Grade);
                feedExp += (int)feedGradeData.BREAK_LIMIT_EXP;
            }
            else if (feed.Value == UISlot.UISlotType.NPC_STORAGE)
            {
                M2Client.NpcStorageData feedStorage = Player.Instance.GetNpcStorageData((long)feed.Key);
                NPC_Grade_Base_Data feedGradeData = M2TableDB.NPC_Grade_Base.GetDataByGRADE((int)feedStorage.Grade);
                feedExp += (int)feedGradeData.BREAK_LIMIT_EXP;
            }
        }

        // An out-of-range current level gives maxExp 0, so remainExp starts as feedExp plus
        // currentExp.
        if (currentLevel < 0 || gradeBaseData.BREAK_LIMIT.Length <= currentLevel)
        {
            maxExp = 0;
        }
        else
        {
            maxExp = (int)gradeBaseData.BREAK_LIMIT[currentLevel];
        }

        afterLevel = currentLevel;
        // A negative value means the feeds do not fill the current level. Example: need 500, have
        // 200, feed 250 gives -50, so the level stays the same.
        int remainExp = feedExp - (maxExp - currentExp);
        // Each pass rises one level and takes that level's requirement. A missing row, a zero
        // requirement included, stops the loop so it cannot run forever past the table.
        while (remainExp >= 0)
        {
            afterLevel = afterLevel + 1;
            if (afterLevel < 0 || gradeBaseData.BREAK_LIMIT.Length <= afterLevel)
            {
                maxExp = 0;
            }
            else
            {
                maxExp = (int)gradeBaseData.BREAK_LIMIT[afterLevel];
            }

            if (maxExp == 0)
            {
                break;
            }
            // Example: needs of 500 and then 400, with 200 held and 450 fed, give remainExp 150.
            // The level rises once and 400 is taken, which leaves -250 and ends the loop.
            remainExp -= maxExp;
        }

        // Reaching or passing maxLevel shows the cap with zero experience, whatever was left over.
        if (maxLevel <= afterLevel)
        {
            afterLevel = maxLevel;
            afterExp = 0;
        }
        else if (afterLevel == currentLevel)
        {
            // No level was gained, so the experience just adds up. Example: 200 + 250 = 450 of
            // 500.
            afterExp = currentExp + feedExp;
        }
        else
        {
            // remainExp has already gone below zero by the amount maxExp was not reached, so
            // adding maxExp back gives the experience into the new level. Example: -30 + 400 =
            // 370.
            afterExp = remainExp + maxExp;
        }
    }

    /// <summary>
    /// Previews equipment or NPC level after feeding. Level-up stones set the level directly, and
    /// each feed's experience passes through the operation-event bonus.
    /// </summary>
    public static void GetLevelUpExpValue(long TargetKey, UISlot.UISlotType TargetType, List<M2Int64, UISlot.UISlotType> feedList, ref int afterExp, ref int afterLevel, ref int maxExp, ref int maxLevel)
    {
        // Only EQUIP_ITEM and NPC targets load current values. Any other type keeps zeros, and
        // maxExp and maxLevel keep what the caller passed in.
        int currentExp = 0;
        int currentLevel = 0;
        int feedExp = 0;

        if (TargetType == UISlot.UISlotType.EQUIP_ITEM)
        {
            M2Client.EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(TargetKey);
            currentExp = (int)equipItem.Exp;
            currentLevel = (byte)equipItem.Level;
            // Equipment has one REQUIRE_EXP per grade whatever its level, and its level cap comes
            // from GM2DefineValue by grade.
            maxExp = (int)M2TableDB.Item_Grade_Current.GetDataByGRADE((int)equipItem.Grade).REQUIRE_EXP;
            maxLevel = GM2DefineValue.GetMaxItemLevel((int)equipItem.Grade);
        }
        else if (TargetType == UISlot.UISlotType.NPC)
        {
            M2Client.NpcClassData npcData = Player.Instance.GetNpcClassData(TargetKey);
            NPC_Class_Level_Up_Data levelUpData = M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL((short)npcData.Level);
            currentExp = (int)npcData.Exp;
            currentLevel = (short)npcData.Level;
            // The NPC requirement comes from the current level's row, in the column for BaseGrade
            // minus one. The level cap uses Grade.
            maxExp = (int)levelUpData.REQUIRE_EXP_G[(int)npcData.BaseGrade - 1];
            maxLevel = GM2DefineValue.GetMaxClassLevel((int)npcData.Grade);
        }

        //! 재료로 얻는 경험치 합산
        for (int i = 0; i < feedList.Count; i++)
        {
            var feed = feedList[i];
            if (feed.Value == UISlot.UISlotType.ITEM)
            {
                ItemCategory category = ItemCategory.NONE;
                // An item whose category cannot be found is skipped and adds no experience.
                if (!GItemHelper.TryGetItemTableCategoryByItemTableId((int)(long)feed.Key, out category))
                {
                    continue;
                }

                Item_Data itemData = M2TableDB.Item.GetDataByID((int)(long)feed.Key);
                if (category == ItemCategory.LEVEL_UP_STONE_4 || category == ItemCategory.LEVEL_UP_STONE_3 ||
                    category == ItemCategory.LEVEL_UP_STONE_1 || category == ItemCategory.LEVEL_UP_STONE_2)
                {
                    // A stone sets the target level from its POINT. A later stone in the list
                    // overrides an earlier one, and any normal feed experience then recalculates
                    // the level below.
                    afterLevel = (int)itemData.POINT;
                    afterExp = 0;
                }
                else
                {
                    Item_Grade_Current_Data gradeData = M2TableDB.Item_Grade_Current.GetDataByGRADE((int)itemData.GRADE);
                    int exp = (int)gradeData.FEED_EXP;
                    // The grade's FEED_EXP goes through GetOperationEventCalculatedValue with
                    // INCREASE_ITEM_FEED_EXP, and the returned value is what gets added.
                    feedExp += Player.Instance.GetOperationEventCalculatedValue(OperationEventType.INCREASE_ITEM_FEED_EXP, exp, new IncreaseOperationEventParam(ItemCategory.EQUIP_ITEM_FEED));
                }
            }
            else if (feed.Value == UISlot.UISlotType.EQUIP_ITEM)
            {
                M2Client.EquipItem feedItem = Player.Instance.GetEquipDataByEquipItemDbId((long)feed.Key);
                Item_Grade_Current_Data gradeData = M2TableDB.Item_Grade_Current.GetDataByGRADE((int)feedItem.Grade);
                // A fed item also passes on its invested experience, scaled by
                // LEVEL_UP_FEED_EXP_ADJ percent. Example: level 3, 100 per level plus 20 is 320,
                // and at 50 percent that is 160, on top of FEED_EXP.
                float levelExp = ((byte)feedItem.Level * (int)gradeData.REQUIRE_EXP + (int)feedItem.Exp) * ((int)gradeData.LEVEL_UP_FEED_EXP_ADJ / 100f);
                int exp = (int)gradeData.FEED_EXP + (int)levelExp;
                feedExp += Player.Instance.GetOperationEventCalculatedValue(OperationEventType.INCREASE_ITEM_FEED_EXP, exp, new IncreaseOperationEventParam(ItemCategory.EQUIP_ITEM_FEED));
            }
            else if (feed.Value == UISlot.UISlotType.NPC || feed.Value == UISlot.UISlotType.NPC_STORAGE)
            {
                // The target NPC is looked up again for each feed, and the feed itself is read
                // with its slot type, so NPC and storage feeds share one path.
                M2Client.NpcClassData targetNpc = Player.Instance.GetNpcClassData(TargetKey);
                M2Client.NpcClassBaseData feedNpc = Player.Instance.GetNpcClassData((long)feed.Key, feed.Value);
                NPC_Class_Data classData = M2TableDB.NPC_Class.GetDataByID(feedNpc.ClassId);
                NPC_Class_Level_Up_Data levelUpData = M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL((short)feedNpc.Level);
                float feedAdj = (int)classData.FEED_EXP_ADJ;
                // The base value is FEED_EXP_G from the feed's level row, in the column for its
                // BaseGrade, scaled by the class's FEED_EXP_ADJ percent. Example: 200 at 80
                // percent gives 160.
                float exp = (int)levelUpData.FEED_EXP_G[(int)feedNpc.BaseGrade - 1] * (feedAdj / 100f);

                //! 같은 속성이면 추가 경험치
                if (feedNpc.Attribute == targetNpc.Attribute)
                {
                    // Same-attribute feeds replace the base value with exp ×
                    // NPC_SAME_ATTRIBUTE_EXP_ADJ / 100, which is not added on top. Example: 200 at
                    // 150 percent gives 300.
                    feedExp += (int)(exp * ((float)M2SharedConfig.Instance.NPC_SAME_ATTRIBUTE_EXP_ADJ / 100f));
                }
                else
                {
                    feedExp += (int)exp;
                }
            }
        }

        // When only stones were fed, feedExp stays 0, so the stone's level and zero experience are
        // kept.
        if (feedExp != 0)
        {
            if (TargetType == UISlot.UISlotType.EQUIP_ITEM)
            {
                // Equipment uses one fixed REQUIRE_EXP per grade, so plain division gives the
                // levels gained. Example: 250 + 30 with 100 per level gives 2 levels and 80 left.
                afterLevel = (feedExp + currentExp) / maxExp + currentLevel;
                // The remainder within the last level reached becomes the new experience.
                afterExp = (feedExp + currentExp) % maxExp;
            }
            else if (TargetType == UISlot.UISlotType.NPC)
            {
                M2Client.NpcClassData npcData = Player.Instance.GetNpcClassData(TargetKey);
                NPC_Class_Level_Up_Data levelUpData = M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL((short)npcData.Level);
                int requireExp = (int)levelUpData.REQUIRE_EXP_G[(int)npcData.BaseGrade - 1];
                // remainExp is what is left of the feed after the current level is finished, and
                // it is negative if the feed falls short.
                int remainExp = feedExp - (requireExp - (int)npcData.Exp);
                bool isMaxLevel = false;
                afterLevel = currentLevel;
                // Unlike the break-limit preview, exactly reaching the requirement (0) does not
                // level up here.
                while (remainExp > 0)
                {
                    afterLevel = afterLevel + 1;
                    NPC_Class_Level_Up_Data nextLevelData = null;
                    // The ContainsKey test lets the loop stop at the end of the level table
                    // instead of looking up a missing row.
                    if (M2TableDB.NPC_Class_Level_Up.rowsByLEVEL.ContainsKey(afterLevel))
                    {
                        nextLevelData = M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL(afterLevel);
                    }

                    // Running off the level table, or passing the grade cap, clamps the result to
                    // maxLevel with a full bar.
                    if (nextLevelData == null || maxLevel < afterLevel)
                    {
                        isMaxLevel = true;
                        afterLevel = maxLevel;
                        afterExp = maxExp;
                        break;
                    }

                    requireExp = (int)nextLevelData.REQUIRE_EXP_G[(int)npcData.BaseGrade - 1];
                    // Example: level 5 needs 100 with 40 held and 150 fed, giving remainExp 90.
                    // Level 6 needs 120, which leaves -30, so afterExp = -30 + 120 = 90 of 120.
                    remainExp -= requireExp;
                }

                // maxExp becomes the requirement of the level reached, which is what the progress
                // bar is measured against.
                maxExp = requireExp;
                if (isMaxLevel)
                {
                    afterExp = maxExp;
                }
                else if (afterLevel == (short)npcData.Level)
                {
                    // No level change, so the feed adds to the current experience. Example: 40 +
                    // 50 = 90 of 100.
                    afterExp = (int)npcData.Exp + feedExp;
                }
                else
                {
                    afterExp = remainExp + requireExp;
                }
            }
        }

        // Final clamp. A capped NPC shows a full bar, and capped equipment shows 0.
        if (maxLevel < afterLevel)
        {
            // This clamp also covers a level-up stone whose POINT is above the cap.
            afterLevel = maxLevel;
            if (TargetType == UISlot.UISlotType.NPC)
            {
                afterExp = maxExp;
            }
            else
            {
                afterExp = 0;
            }
        }
    }

    /// <summary>
    /// Gives a progress bar's fill range for one step of a level-up animation. loopCount 0 is the
    /// first level and breakCount the last. Returns true when this step has nothing to animate or
    /// the bar is already full.
    /// </summary>
    public static bool GetStartAndEndValue(int loopCount, int breakCount, int beforeExp, int afterExp, int maxExp, bool levelUpUse, bool isMaxLevel, ref float startValue, ref float endValue)
    {
        if (loopCount == 0 && loopCount == breakCount)
        {
            // Stays within one level. Example: 30 to 80 of 100 gives 0.3 to 0.8. maxExp must not
            // be zero.
            startValue = (float)beforeExp / maxExp;
            endValue = (float)afterExp / maxExp;
        }
        else if (loopCount == 0)
        {
            // The first of several steps fills the bar from the current value to full when
            // levelUpUse is true, and drains it to empty when it is false.
            startValue = (float)beforeExp / maxExp;
            endValue = levelUpUse ? 1 : 0;
            // The bar is already full at the start of a rise, so there is nothing to animate in
            // this step.
            if (startValue >= endValue && levelUpUse)
            {
                return true;
            }

            if (startValue <= endValue && !levelUpUse)
            {
                return true;
            }
        }
        else if (loopCount == breakCount)
        {
            // The last step starts empty (or full when going down) and ends at afterExp. At max
            // level it ends full, which also makes the method return true.
            startValue = levelUpUse ? 0 : 1;
            endValue = isMaxLevel ? 1f : (float)afterExp / maxExp;
            if (endValue >= 1f)
            {
                return true;
            }
        }
        else
        {
            // Middle steps animate one whole bar.
            startValue = levelUpUse ? 0 : 1;
            endValue = levelUpUse ? 1 : 0;
        }
        return false;
    }

    /// <summary>
    /// A null difficulty or one with an ID of zero or less clears the label and whitens the icon.
    /// Otherwise both take the difficulty's string and color. Either widget may be null.
    /// </summary>
    public static void SetSpotDifficulty(UISprite icon, UILabel label, Stage_Difficulty_Data stageDifficultyData)
    {
        if (stageDifficultyData == null || (int)stageDifficultyData.ID <= 0)
        {
            if (label != null)
            {
                label.text = string.Empty;
            }

            if (icon != null)
            {
                icon.color = Color.white;
            }
        }
        else
        {
            if (label != null)
            {
                label.text = M2Util.OutputString(stageDifficultyData.STRING, StringType.NORMAL);
            }

            if (icon != null)
            {
                icon.color = stageDifficultyData.DIFFICULTY_COLOR.RgbToColor();
            }
        }
    }

    /// <summary>
    /// Decides whether the start and end arrows show. An arrow hides only when the scroll value
    /// and, for recycling lists, the position both say that end is reached. A view that cannot move
    /// hides both.
    /// </summary>
    public static void UpdateScrollbarArrow(UIScrollView scrollView, UIRecyclingContent recyclingContent, GameObject startArrow, GameObject endArrow, float scrollValue, int maxRealCount = 0)
    {
        bool showStartArrow = true;
        bool showEndArrow = true;
        if (!scrollView.ShouldMove())
        {
            showStartArrow = false;
            showEndArrow = false;
        }
        else
        {
            bool startByValue = true;
            bool endByValue = true;
            bool startByPosition = true;
            bool endByPosition = true;
            // 0.05 and 0.95 give the scroll value slack at the ends. Position-based checks can
            // still keep an arrow shown.
            if (scrollValue <= 0.05f)
            {
                // Because of the else-if, a value at or below 0.05 can never clear endByValue in
                // the same call.
                startByValue = false;
            }
            else if (scrollValue >= 0.95f)
            {
                endByValue = false;
            }

            if (recyclingContent != null)
            {
                float viewSize = 0f;
                // The scroll view's local position is truncated to int before the item math.
                int scrollPos = 0;
                if (scrollView.movement == UIScrollView.Movement.Horizontal)
                {
                    scrollPos = (int)scrollView.transform.localPosition.x;
                    viewSize = scrollView.panel.GetViewSize().x;
                }
                else
                {
                    scrollPos = (int)scrollView.transform.localPosition.y;
                    viewSize = scrollView.panel.GetViewSize().y;
                }

                // Rounds up, so a partly visible item counts. Example: view 450 and items of 100
                // give 5.
                int visibleCount = Mathf.CeilToInt(viewSize / recyclingContent.ItemSize);
                // Example: scrollPos -300 with items of 100 and 5 visible gives 3 + 5 = 8.
                int lastVisibleIndex = Mathf.Abs(scrollPos / recyclingContent.ItemSize) + visibleCount;
                // Hides the start arrow when the content has been pulled past one item from the
                // start, or while the first page is still visible.
                if (scrollPos > recyclingContent.ItemSize || lastVisibleIndex <= visibleCount)
                {
                    startByPosition = false;
                }

                // With the default maxRealCount of 0 this test always passes, which leaves only
                // the value test to keep the end arrow.
                if (lastVisibleIndex >= maxRealCount)
                {
                    endByPosition = false;
                }
            }
            else
            {
                // Without recycling content, only the scroll value decides.
                startByPosition = false;
                endByPosition = false;
            }

            if (!startByValue && !startByPosition)
            {
                showStartArrow = false;
            }

            if (!endByValue && !endByPosition)
            {
                showEndArrow = false;
            }
        }

        if (startArrow != null)
        {
            startArrow.SetActive(showStartArrow);
        }

        if (endArrow != null)
        {
            endArrow.SetActive(showEndArrow);
        }
    }

    public static void SetQuestRewardPoint(UISlot slot, int value, string reward)
    {
        // A value of zero or less, or no reward name, hides the slot.
        if (value > 0 && !reward.IsNullOrEmtpyOrZero())
        {
            Item_Data itemData = M2TableDB.Item.GetDataByNAME(reward);
            if (itemData == null)
            {
                slot.SafeSetActive(false);
                return;
            }

            // The slot is sized to 90 by 90 before it is filled, so the icon is laid out at that
            // size.
            slot.SetSize(90, 90);
            slot.SafeSetActive(true);
            slot.SetItemByItemTableData(itemData, value);
            // The slot's Key is set to the reward's item ID.
            slot.Key = (int)itemData.ID;
        }
        else
        {
            slot.SafeSetActive(false);
        }
    }

    /// <summary>
    /// Maps each UITexture's instance ID to the URL it should show. It is shared by every
    /// WebTextureInfo of every type, and ClearWebTextureDic does not clear it.
    /// </summary>
    private static readonly Dictionary<int, string> mTargetInstaceIdDic = new Dictionary<int, string>();

    private static float mRequestMaxTime = 5.0f;                //! 이미지 다운로드 최대 실패 시간
    private static float mRequestIntervalTime = 0.5f;           //! 이미지 다운로드 요청 간격

    /// <summary>
    /// Download state for one URL within one type: the texture, any request still running and the
    /// running load coroutines. One instance serves every widget that asks for the same URL.
    /// </summary>
    private class WebTextureInfo
    {
        readonly private string mUrl;
        readonly private bool mUseCache;
        readonly private WebTextureType mType;
        /// <summary>
        /// Owned by this info and destroyed in Release. Widgets only point at it.
        /// </summary>
        private Texture mTexture;
        /// <summary>
        /// Only one request per URL runs at a time. Other loaders wait while this field is set.
        /// </summary>
        private UnityWebRequest mWebRequest;
        /// <summary>
        /// Handles of the inner load coroutines, so Release can stop them.
        /// </summary>
        readonly private List<Coroutine> mPlayingCoroutineList = new List<Coroutine>(); 
        public WebTextureInfo(string url, bool useCache, WebTextureType type)
        {
            mUrl = url;
            mUseCache = useCache;
            mType = type;
        }

        /// <summary>
        /// Stops every load coroutine for this URL, destroys the owned texture and disposes any
        /// pending request. Returns true only when a texture existed to destroy.
        /// </summary>
        public bool Release()
        {
            //! 텍스쳐를 로드하고 있는 코루틴 강제 종료
            bool destroyWithTexture = false;
            for (int i = 0; i < mPlayingCoroutineList.Count; i++)
            {
                // The coroutines are stopped on CommonCoroutineManager, the same manager
                // Co_Wrapper starts them on.
                CommonCoroutineManager.Instance.StopCoroutine(mPlayingCoroutineList[i]);
            }
            mPlayingCoroutineList.Clear();

            //! 텍스쳐 파괴함.
            if (mTexture != null)
            {
                UnityEngine.Object.Destroy(mTexture);
                mTexture = null;
                destroyWithTexture = true;
            }

            // Passing true also destroys the texture of a finished request that never handed it
            // over.
            ReleaseWebRequest(true);
            return destroyWithTexture;   //! 텍스쳐 파괴했으면 true, 실패했으면 false
        }

        /// <summary>
        /// True only for a finished request with no error and HTTP status 200. A missing or
        /// unfinished request gives false.
        /// </summary>
        private bool IsSuccuessRequest()
        {
            if (mWebRequest == null)
            {
                return false;
            }

            if (!mWebRequest.isDone)
            {
                return false;
            }

            if (mWebRequest.isError ||
                mWebRequest.responseCode != 200)
            {
                return false;
            }
            return true;
        }

        private void ReleaseWebRequest(bool destroyWithTexture)
        {
            if (mWebRequest != null)
            {
                // A finished, successful request that never handed its texture to mTexture still
                // owns it, so it is destroyed here to avoid a leak.
                if (destroyWithTexture && IsSuccuessRequest())
                {
                    Texture texture = DownloadHandlerTexture.GetContent(mWebRequest);
                    if (texture != null)
                    {
                        UnityEngine.Object.Destroy(texture);
                    }
                }

                // Dispose frees the request, and clearing the field lets the loaders waiting in
                // Co_LoadTexture go on.
                mWebRequest.Dispose();
                mWebRequest = null;
            }
        }

        /// <summary>
        /// Returns false when there is no texture yet, no disk cache hit, or this widget now wants
        /// a different URL. The caller then downloads, or gives up.
        /// </summary>
        private bool SetupTexture(UITexture texture, System.Action postAction)
        {
            if (mTexture == null)
            {
                if (mUseCache)
                {
                    // A disk cache hit is kept in mTexture, so later calls for this URL use it
                    // without reading the disk again.
                    mTexture = ResourceMgr.LoadTextureCacheFromDisk(mType, mUrl);
                    if (mTexture == null)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // A widget never registered through LoadTexture or Co_LoadTexture gets nothing.
            int instanceId = texture.GetInstanceID();
            if (!mTargetInstaceIdDic.ContainsKey(instanceId))
            {
                return false;
            }

            // A widget can be reused for another banner before a download finishes. Only the URL
            // registered last for this instance may set its texture, so a slow earlier download
            // never overwrites a newer one.
            if (mTargetInstaceIdDic[instanceId] != mUrl)
            {
                return false;
            }

            texture.mainTexture = mTexture;
            if (postAction != null)
            {
                // postAction runs only when the texture was actually applied.
                postAction();
            }
            return true;
        }

        /// <summary>
        /// Entry point for one widget. It registers the URL, clears the image, runs preAction,
        /// applies a loaded or disk-cached texture at once, and otherwise starts a download
        /// coroutine.
        /// </summary>
        public void LoadTexture(UITexture texture, GameObject target, System.Action preAction, System.Action postAction)
        {
            var instanceId = texture.GetInstanceID();
            // This is registered before any async work, so the latest request for a widget always
            // wins the URL check in SetupTexture.
            mTargetInstaceIdDic[instanceId] = mUrl;
            // The old image is cleared first so a stale banner is not shown while the new one
            // loads.
            texture.mainTexture = null;
            if (preAction != null)
            {
                preAction();
            }

            if (SetupTexture(texture, postAction))
            {
                return;
            }

            // Each call that misses starts its own wrapper, even when a download for this URL is
            // already running. The wait loop in Co_LoadTexture holds later ones until the request
            // is released.
            CommonCoroutineManager.Instance.StartCoroutine(Co_Wrapper(texture, target, postAction));
        }

        /// <summary>
        /// The inner coroutine handle is tracked, so Release can stop a download that is still
        /// running.
        /// </summary>
        private IEnumerator Co_Wrapper(UITexture texture, GameObject target, System.Action postAction)
        {
            // The inner coroutine also runs on CommonCoroutineManager, and its handle is what gets
            // tracked.
            var coroutine = CommonCoroutineManager.Instance.StartCoroutine(Co_LoadTexture(texture, target, postAction));
            mPlayingCoroutineList.Add(coroutine);
            yield return coroutine;
            // Removed once it finishes, so the list holds only coroutines that may still be
            // running.
            mPlayingCoroutineList.Remove(coroutine);
        }

        private IEnumerator Co_LoadTexture(UITexture texture, GameObject target, System.Action postAction)
        {
            //! 텍스쳐 정보 캐시데이터에 셋팅 시작
            float timer = 0.2f;
            // The retry wait starts at 0.2 seconds and grows by mRequestIntervalTime after each
            // failed attempt. Downloading stops once it reaches mRequestMaxTime. With 0.5 and 5.0
            // that gives ten attempts, with waits of 0.2, 0.7, ... 4.7 seconds.
            var instanceId = texture.GetInstanceID();
            // The target texture is registered again, because another load may have replaced the
            // URL for this widget since LoadTexture ran. SetupTexture only applies the texture
            // when the registered URL still matches.
            mTargetInstaceIdDic[instanceId] = mUrl;
            
            //! 다운로드 하고 있는 리퀘스트가 있다면, 종료될때까지 대기
            while (mWebRequest != null)
            {
                // A second widget asking for the same URL waits here, then picks up the texture
                // the first download set, through SetupTexture.
                yield return null;
            }

            //! 캐시 테이터 셋팅 확인
            if (SetupTexture(texture, postAction))
            {
                yield break;
            }

            while (true)
            {
                // Passing false for nonReadable keeps the texture readable on the CPU side.
                mWebRequest = UnityWebRequest.GetTexture(mUrl, false);
                yield return mWebRequest.Send();

                // isError covers network failures, and a status other than 200 covers HTTP
                // failures. Both take the retry path.
                if (mWebRequest.isError || mWebRequest.responseCode != 200)
                {
                    yield return new WaitForSecondsRealtime(timer);
                    // A failed response holds no texture to keep. It is disposed before the next
                    // attempt, so mWebRequest is null again, which also releases any loaders
                    // waiting on it.
                    ReleaseWebRequest(true);
                    timer += mRequestIntervalTime;
                    if (timer >= mRequestMaxTime)
                    {
                        // After the last failure the loop ends with no texture, and the widget
                        // stays empty because LoadTexture cleared it.
                        yield break;
                    }
                }
                else
                {
                    var text = DownloadHandlerTexture.GetContent(mWebRequest);

                    mTexture = text;
                    if (mUseCache)
                    {
                        // With the cache on, the downloaded texture is also saved to disk by type
                        // and URL, which SetupTexture can read on a later load.
                        ResourceMgr.SaveTextureCacheFromDisk(mType, mUrl, text);
                    }

                    // The downloaded texture is now owned by mTexture, so the request is disposed
                    // without destroying it.
                    ReleaseWebRequest(false);
                    // An inactive target does not get the texture now, but mTexture stays set, so
                    // the next LoadTexture for this URL applies it immediately.
                    if (target.activeInHierarchy)
                    {
                        SetupTexture(texture, postAction);
                    }
                    yield break;
                }
            }
        }
    }

    /// <summary>
    /// Each value before Max indexes mWebTextureInfoDic. Max comes after the eight real types and
    /// has no dictionary.
    /// </summary>
    public enum WebTextureType
    {
        PackageShop,
        CoinPackageShop,
        PackagePopup,
        CashShopBanner,
        CoinShopBanner,
        OperationEvent,
        BingoEvent,
        EpicHeroEvent,

        Max,
    }

    /// <summary>
    /// Holds one dictionary per WebTextureType value before Max. Adding a type needs a matching
    /// entry here, or indexing throws.
    /// </summary>
    private static Dictionary<string, WebTextureInfo>[] mWebTextureInfoDic =
    {
        new Dictionary<string, WebTextureInfo>(),
        new Dictionary<string, WebTextureInfo>(),
        new Dictionary<string, WebTextureInfo>(),
        new Dictionary<string, WebTextureInfo>(),
        new Dictionary<string, WebTextureInfo>(),
        new Dictionary<string, WebTextureInfo>(),
        new Dictionary<string, WebTextureInfo>(),
        new Dictionary<string, WebTextureInfo>(),
    };

    /// <summary>
    /// Counts the releases that found no texture to destroy, across every type, since the last
    /// reset.
    /// </summary>
    private static int mCannotLoadWebTextureCount = 0;

    /// <summary>
    /// Infos are cached per type and per URL. An empty URL does nothing and leaves the widget's
    /// current texture in place. useTextureCache is read only when the URL is first seen for this
    /// type.
    /// </summary>
    public static void LoadWebTexture(WebTextureType type, UITexture texture, string url, GameObject target, System.Action preAction = null, System.Action postAction = null, bool useTextureCache = false)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        // The type's enum value picks the dictionary, so Max would be out of range.
        var typeInt = (int)type;
        WebTextureInfo info;
        // The key is the exact URL string, so two URLs that differ only in a query string get
        // separate entries.
        if (!mWebTextureInfoDic[typeInt].TryGetValue(url, out info))
        {
            info = new WebTextureInfo(url, useTextureCache, type);
            mWebTextureInfoDic[typeInt][url] = info;
        }
        // The call goes to the shared info, so a widget can be served by a download another widget
        // started.
        info.LoadTexture(texture, target, preAction, postAction);
    }

    /// <summary>
    /// Counts releases that destroyed no texture. Once more than MAX_FAIL_LOAD_TEXTURE_COUNT have
    /// built up across calls, unused assets are unloaded and the count restarts.
    /// </summary>
    public static void ClearWebTextureDic(WebTextureType type)
    {
        var typeInt = (int)type;
        var dic = mWebTextureInfoDic[typeInt];
        foreach (var info in dic)
        {
            // For each URL of this type, Release stops downloads, destroys the texture and
            // disposes the request.
            var destroyWithTexture = info.Value.Release();
            if (destroyWithTexture == false)
            {
                ++mCannotLoadWebTextureCount;
            }
        }

        // Widgets stay registered in mTargetInstaceIdDic, and a later LoadWebTexture for a URL
        // creates a new info.
        dic.Clear();

        if (mCannotLoadWebTextureCount > MAX_FAIL_LOAD_TEXTURE_COUNT)
        {
            // UnloadUnusedAssets frees assets nothing references any longer and runs
            // asynchronously.
            UnityEngine.Resources.UnloadUnusedAssets();
            ResetLoadWebTextureCount();
        }
    }

    /// <summary>
    /// Public, so a caller can also restart the count without an unload.
    /// </summary>
    public static void ResetLoadWebTextureCount()
    {
        mCannotLoadWebTextureCount = 0;
    }

    /// <summary>
    /// Picks a fixed icon asset for each point type. Types without a case clear the texture.
    /// </summary>
    public static void SetPointTexture(UITexture texture, TexturePointType type)
    {
        if (null == texture)
        {
            return;
        }

        string textureName = string.Empty;

        switch (type)
        {
            case TexturePointType.PVP1VS1:
                textureName = "ICON_ITEM@POINT_PVP_1VS1";
                break;

            case TexturePointType.PVP3VS3:
                textureName = "ICON_ITEM@POINT_PVP_3VS3";
                break;

            case TexturePointType.BATTLEFIELD:
                textureName = "ICON_ITEM@POINT_OCCUPY_02";
                break;

            case TexturePointType.TOWNBATTLE:
                textureName = "ICON_ITEM@POINT_PVP_TOWN";
                break;

            case TexturePointType.COMBATPOWER:
                textureName = "ICON_ITEM@POINT_COMBAT_01";
                break;

            case TexturePointType.GUILD_COMBATPOWER:
                textureName = "ICON_ITEM@POINT_GUILD_CP_01";
                break;

            case TexturePointType.GUILD_WAR:
                textureName = "ICON_ITEM@POINT_GUILD_BT_01";
                break;
        }

        if (textureName.IsNullOrEmtpyOrZero())
        {
            texture.mainTexture = null;
            return;
        }

        texture.mainTexture = ResourceMgr.LoadTexture(textureName, false, false);
    }

    public static void SetItemPointTexture(UITexture texture, ItemCategory category, string itemName = "")
    {
        if (null == texture)
        {
            return;
        }

        string textureName = string.Empty;

        // An item icon name takes precedence over the category, and an empty resolved name clears
        // the texture.
        if (itemName.IsNullOrEmtpyOrZero())
        {
            textureName = GItemHelper.GetTextureName(category);
        }
        else
        {
            textureName = GItemHelper.GetTextureNameByIconName(itemName);
        }

        if (false == textureName.IsNullOrEmtpyOrZero())
        {
            texture.mainTexture = ResourceMgr.LoadTexture(textureName, false, false);
        }
        else
        {
            texture.mainTexture = null;
        }
    }

    public static void ConvertFxScaleToPanelScale(Fx fx, UIRoot root)
    {
        Xft.XffectComponent xff = fx.GetComponent<Xft.XffectComponent>();
        // Xffect scale follows the UI root scale, where 0.0025 gives scale 1.
        xff.Scale = root.transform.localScale.x / 0.0025f;
    }

    public static void ShowMagicStoneConfirmPage(Action onClickBuy, int amount, string desc, string title)
    {
        // Opens the custom buy page priced in magic stones for the given amount, with the default
        // dialog button text, and hands onClickBuy to the page.
        ValueInfo magicstone = new ValueInfo(ItemCategory.MAGICSTONE, amount);
        PageBuyCustom.PageData pageData = new PageBuyCustom.PageData(title, desc,
            M2Util.OutputString(M2StrID.DIALOG_BUTTON_DEFAULT_STRING), onClickBuy, magicstone);
        M2.UI.PushAdditivePage(UIPageKind.Page_BuyCustom, pageData);
    }

    public static void SetWidgetFullSizeAspect(UIWidget widget, Transform parentTm)
    {
        // A screen narrower than the widget fills by height, and a wider one fills by width, so
        // the widget always covers the screen.
        if ((float)Screen.width / Screen.height <= widget.aspectRatio)
        {
            widget.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
            widget.SetAnchorVertical(parentTm);
        }
        else
        {
            widget.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
            widget.SetAnchorHorizontal(parentTm);
        }

        // Re-centres the widget after the anchor change.
        widget.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// The reverse of the full-size choice: a narrower screen fits by width and a wider one by
    /// height, so the whole widget stays visible. An exact match frees the aspect and sets no
    /// anchor.
    /// </summary>
    public static void SetWidgetFitSizeAspect(UIWidget widget, Transform parentTm, float aspectRatio)
    {
        float screenAspectRatio = (float)Screen.width / Screen.height;

        if (screenAspectRatio == aspectRatio)
        {
            widget.keepAspectRatio = UIWidget.AspectRatioSource.Free;
        }
        else
        {
            if (screenAspectRatio < aspectRatio)
            {
                widget.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
                widget.SetAnchorHorizontal(parentTm);
            }
            else
            {
                widget.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
                widget.SetAnchorVertical(parentTm);
            }
        }
    }

    public static void PushItemRewardListPageByCube(List<IRewardData> rewardList)
    {
        // The title is the localized result string formatted with the number of rewards.
        string title = string.Format(M2Util.OutputString(M2StrID.EXPANDABLES_RESULT_COUNT), rewardList.Count);
        string desc = M2Util.OutputString(M2StrID.EXPANDABLES_RESULT_ITEM);
        string buttonString = M2Util.OutputString(M2StrID.UIPOPUP_TITLE_DARKBROWN_LABEL_0);

        PageRewardList.PageData pageData = new PageRewardList.PageData(list: rewardList, questName: desc,
                                                                       ribbonInfo: buttonString, rewardListInfo: title);

        M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData);
    }

    /// <summary>
    /// Shared by every call of CreateGoodsNotEnoughDialog, and its contents hold only until the
    /// next call clears it.
    /// </summary>
    static StringBuilder GoodsDialogStrBuilder = new StringBuilder();

    /// <summary>
    /// Builds the not-enough-goods dialog. Outside battle, the message gains a move-to-shop line
    /// and the positive button opens the cash shop on shopType and paymentIndex.
    /// </summary>
    private static SystemDialogData CreateGoodsNotEnoughDialog(M2StrID strID, string goodsName, ShopCategoryType shopType, int paymentIndex)
    {
        bool inBattle = M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle;

        string message = string.Empty;
        var buttonType = DialogButtonType.TWO_BUTTON;
        // This builder is shared and static, so the method must not run on more than one thread at
        // a time.
        GoodsDialogStrBuilder.Clear();
        if (goodsName.IsNullOrEmtpyOrZero())
        {
            GoodsDialogStrBuilder.Append(M2Util.OutputString(strID));
        }
        else
        {
            // ReplaceJosa is applied to the text after goodsName has been inserted.
            GoodsDialogStrBuilder.Append(M2Util.OutputStringFormat(strID, goodsName).ReplaceJosa());
        }

        // In battle there is no shop jump, so only one button is offered and no move-to-shop text
        // is added.
        if (inBattle == true)
        {
            buttonType = DialogButtonType.ONE_BUTTON;
        }
        else
        {
            GoodsDialogStrBuilder.Append(M2Util.OutputString(M2StrID.MESSAGE_MOVE_CASH_SHOP));
        }
        message = GoodsDialogStrBuilder.ToString();

        // The dialog is returned without being shown, so the caller decides when it appears.
        var dialog = SystemDialogData.Create(message, buttonType);
        dialog.DialogType = DialogType.NORMAL;
        if (inBattle == false)
        {
            // The delegate captures shopType and paymentIndex, so the shop opens with the values
            // from this call.
            dialog.SetPositiveListener(delegate (GameObject go)
            {
                // Closes any open buy page or shop first, so the reopened cash shop opens on the
                // requested category.
                M2.UI.PopAdditivePage(UIPageKind.Page_BuyShopItem);
                M2.UI.PopAdditivePage(UIPageKind.Page_CashShop);
                // The cash shop page data carries the category and payment index.
                PageCashShop.PageData pageData = new PageCashShop.PageData(shopType, paymentIndex);
                M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, pageData);
            });
        }
        return dialog;
    }

    /// <summary>
    /// Uses the string as it is, with no goods name, and payment index 0.
    /// </summary>
    public static SystemDialogData CreateGoodsNotEnoughDialog(M2StrID strID, ShopCategoryType shopType)
    {
        return CreateGoodsNotEnoughDialog(strID, string.Empty, shopType, 0);
    }

    /// <summary>
    /// Inserts goodsStr into the generic not-enough-goods string.
    /// </summary>
    public static SystemDialogData CreateGoodsNotEnoughDialog(string goodsStr, ShopCategoryType shopType, int paymentIndex = 0)
    {
        return CreateGoodsNotEnoughDialog(M2StrID.MESSAGE_NOT_ENOUGH_GOODS, goodsStr, shopType, paymentIndex);
    }

    /// <summary>
    /// Returns true only when plusExp covers every remaining level requirement up to the table end
    /// or the cap, that is, when the added experience reaches the maximum level.
    /// </summary>
    public static bool IsExpPlusMaxLevel(long id, BaseClassEnum classEnum, int plusExp)
    {
        //! 레벨 추가 경험치가 추가 할 수 있는 수치인지 확인 - 캐릭터
        if (classEnum == BaseClassEnum.PCCLASS)
        {
            M2Client.PcClassData pcClassData = Player.Instance.GetPcClassDataByDbId(id);
            var list = M2TableDB.PC_Class_Level_Up.SelectByGRADE((int)pcClassData.Grade);

            for (int i = 0; i < list.Count; i++)
            {
                // Rows below the current level are skipped, the current row takes only what is
                // still needed, and higher rows take their full requirement. Example: level 8 with
                // 30 of 100, then 120 and 150: plusExp 300 leaves 300 - 70 - 120 - 150 = -40,
                // which is false.
                if ((short)pcClassData.Level == list[i].LEVEL)
                {
                    plusExp -= (int)list[i].REQUIRE_EXP - (int)pcClassData.Exp;
                }
                else if ((short)pcClassData.Level < list[i].LEVEL)
                {
                    plusExp -= (int)list[i].REQUIRE_EXP;
                }

                if (plusExp < 0)
                {
                    return false;
                }
            }
        }
        //! 레벨 추가 경험치가 추가 할 수 있는 수치인지 확인 - 몹
        else if (classEnum == BaseClassEnum.NPC)
        {
            M2Client.NpcClassData npcClassData = Player.Instance.GetNpcClassData(id);

            int maxClassLevel = GM2DefineValue.GetMaxClassLevel((int)npcClassData.Grade);
            // Walks the levels from the current one up to the cap. Levels with no table row are
            // skipped.
            for (int i = (int)npcClassData.Level; i <= maxClassLevel; i++)
            {
                NPC_Class_Level_Up_Data tableData = null;
                if (M2TableDB.NPC_Class_Level_Up.rowsByLEVEL.TryGetValue(i, out tableData))
                {
                    if ((int)npcClassData.Level == tableData.LEVEL)
                    {
                        // Grade, not BaseGrade, picks the column here, while the level-up preview
                        // above uses BaseGrade.
                        plusExp -= (int)tableData.REQUIRE_EXP_G[npcClassData.Grade - 1] - (int)npcClassData.Exp;
                    }
                    else if ((int)npcClassData.Level < tableData.LEVEL)
                    {
                        plusExp -= (int)tableData.REQUIRE_EXP_G[npcClassData.Grade - 1];
                    }

                    if (plusExp < 0)
                    {
                        return false;
                    }
                }
            }
        }
        // A class type other than PCCLASS and NPC keeps plusExp as passed, so any value of zero or
        // more returns true.
        if (0 <= plusExp)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Queues a cut scene that only waits out the connecting screen, with UI dragging blocked while
    /// it runs.
    /// </summary>
    public static void AddWaitSendPacketCutscene(PriorityType priority)
    {
        var cutScene = new CutSceneBaseData(Co_WaitSendPacketCutscene(), priority);
        cutScene.SetFlag(CutSceneBitFlag.BLOCK_UI_DRAG);
        cutScene.SetContinuousCutSceneImmedeately(true);
        NotifyMgr.Instance.AddNotifyData(cutScene);
    }

    private static IEnumerator Co_WaitSendPacketCutscene()
    {
        // Checked once per frame until the connecting screen is gone.
        while (M2.UI.IsShowConnecting())
        {
            yield return null;
        }
        // One extra frame lets the connecting screen finish closing before the next cut scene.
        yield return null;
    }

    /// <summary>
    /// The VIP prefix shows only in normal, broadcast and system chat, and only with a positive VIP
    /// level.
    /// </summary>
    private static bool IsShowVipSenderName(ChattingType chatType, short vipLevel)
    {
        switch (chatType)
        {
        case ChattingType.NORMAL:
        case ChattingType.BROADCAST:
        case ChattingType.SYSTEM:
            return (vipLevel > 0);
        default:
            return false;
        }
    }

    private static string GetChatVipLevel(ChattingType chatType, short vipLevel)
    {
        if (IsShowVipSenderName(chatType, vipLevel))
        {
            return M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CHAT_VIP_USER_NAME, vipLevel);
        }
        return string.Empty;
    }

    /// <summary>
    /// Any faction other than CELEOSE, NEUTRAL included, gets the HADESIAN color.
    /// </summary>
    public static Color32 GetUserNameColor(Faction faction)
    {
        Color32 color;
        if (faction == Faction.CELEOSE)
        {
            color = GUIColor.CHAT_CELEOS_USER_COLOR;
        }
        else
        {
            color = GUIColor.CHAT_HADESIAN_USER_COLOR;
        }

        return color;
    }

    private static string GetChatSenderName(AdminLevel adminLevel, Faction faction, string sender, ChattingType chatType, short vipLevel)
    {
        Color32 color;
        // Normal users get their faction color and an optional VIP prefix. Any admin level gets
        // the GM color.
        if (adminLevel == AdminLevel.NONE)
        {
            color = GetUserNameColor(faction);

            //! Vip 등급에 따 이름 유닉네임 이름 앞에 달아줌
            string vipNick = string.Empty;
            vipNick = GetChatVipLevel(chatType, vipLevel);
            if (vipNick.IsNullOrEmtpyOrZero() == false)
            {
                sender = string.Format("{0}{1}", vipNick, sender);
            }
        }
        else
        {
            color = GUIColor.CHAT_GM_USER_COLOR;
            // GM messages with no faction get no GM prefix.
            if (faction != Faction.NEUTRAL)
            {
                sender = string.Format("{0}{1}", M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_GM), sender);
            }
        }

        // Color32ToHex is called with false, and the hex and the name go into the chat user-name
        // format.
        return M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CHAT_USER_NAME, color.Color32ToHex(false), sender);
    }

    private static string GetChatTabInfoName(ChattingType chatType, ChatChannelType channelType)
    {
        Color32 color;
        string name;
        // The chat type wins over the channel: whisper first, then broadcast or system, then the
        // channel. Channels without a case show as the all tab.
        if (chatType == ChattingType.WHISPER)
        {
            color = GUIColor.CHAT_WHISPER_TAB_COLOR;
            name = M2Util.OutputString(M2StrID.PAGE_CHATTING_LABEL_TAB_WHISPER);
        }
        else if (chatType == ChattingType.BROADCAST || chatType == ChattingType.SYSTEM)
        {
            color = GUIColor.CHAT_BROADCAST_TAB_COLOR;
            name = M2Util.OutputString(M2StrID.PAGE_CHATTING_LABEL_TAB_BROADCAST);
        }
        else if (channelType == ChatChannelType.NORMAL)
        {
            color = GUIColor.CHAT_NORMAL_TAB_COLOR;
            name = M2Util.OutputString(M2StrID.PAGE_CHATTING_LABEL_TAB_NORMAL);
        }
        else if (channelType == ChatChannelType.OUTPOST)
        {
            color = GUIColor.CHAT_OUTPOST_TAB_COLOR;
            name = M2Util.OutputString(M2StrID.PAGE_CHATTING_LABEL_TAB_OUTPOST);
        }
        else if (channelType == ChatChannelType.GUILD)
        {
            color = GUIColor.CHAT_GUILD_TAB_COLOR;
            name = M2Util.OutputString(M2StrID.PAGE_CHATTING_LABEL_TAB_GUILD);
        }
        else if (channelType == ChatChannelType.PARTY)
        {
            color = GUIColor.CHAT_PARTY_TAB_COLOR;
            name = M2Util.OutputString(M2StrID.PAGE_CHATTING_LABEL_TAB_PARTY);
        }
        else
        {
            color = GUIColor.CHAT_ALL_TAB_COLOR;
            name = M2Util.OutputString(M2StrID.PAGE_CHATTING_LABEL_TAB_ALL);
        }

        return M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CHAT_TAB_INFO, color.Color32ToHex(false), name);
    }

    public static string GetChatSenderName(AdminLevel adminLevel, Faction faction, ChattingType chatType, ChatChannelType channelType, string sender, short vipLevel)
    {
        //! 탭 이름 컬러 가져오기
        var tabInfo = GUIHelper.GetChatTabInfoName(chatType, channelType);

        //! 이름 컬러 가져오기
        var senderName = GUIHelper.GetChatSenderName(adminLevel, faction, sender, chatType, vipLevel);

        // The tab tag comes first and the name second, each already a formatted color span.
        return string.Format("{0}{1}", tabInfo, senderName);
    }

    /// <summary>
    /// Shows which of the deck's three PC slots holds targetDbId. An id that is not in the deck
    /// clears the sprite.
    /// </summary>
    public static void SetClassDeckIcon(UISprite icon, long targetDbId, M2Client.DeckData deckData)
    {
        if (icon == null)
        {
            return;
        }

        if (targetDbId <= 0)
        {
            icon.spriteName = string.Empty;
            return;
        }

        if (deckData.PcDbId0 == targetDbId)
        {
            icon.spriteName = "ICON_CLASS_001";
        }
        else if (deckData.PcDbId1 == targetDbId)
        {
            icon.spriteName = "ICON_CLASS_002";
        }
        else if (deckData.PcDbId2 == targetDbId)
        {
            icon.spriteName = "ICON_CLASS_003";
        }
        else
        {
            icon.spriteName = string.Empty;
        }
    }

    public static void SetChatUserName(UILabel label, string userName, Faction faction, ChattingType chatType, short vipLevel, AdminLevel adminInfo)
    {
        // Unlike GetChatSenderName, admins get no GM prefix here, and the VIP prefix is added for
        // them as well.
        var vipNick = GUIHelper.GetChatVipLevel(chatType, vipLevel);

        Color32 color;
        if (adminInfo > AdminLevel.NONE)
        {
            color = GUIColor.CHAT_GM_USER_COLOR;
        }
        else
        {
            color = GetUserNameColor(faction);
        }

        var union = string.Format("[{0}]{1}[-]", color.Color32ToHex(false), userName);
        if (!vipNick.IsNullOrEmtpyOrZero())
        {
            label.text = string.Format("{0}{1}", vipNick, union);
        }
        else
        {
            label.text = union;
        }
    }

    /// <summary>
    /// Counts of zero or less are blanked unless showZero is set. useString picks the formatted
    /// string over the bare number.
    /// </summary>
    public static void SetNpcStorageCountLabel(UILabel label, int count, bool useString, bool showZero = false)
    {
        if (label == null)
        {
            return;
        }

        if (!showZero && count <= 0)
        {
            label.text = string.Empty;
        }
        else
        {
            if (useString)
            {
                label.text = M2Util.OutputStringFormat(M2StrID.NPC_STORAGE_COUNT_LABEL, count);
            }
            else
            {
                label.text = count.ToString();
            }
        }
    }

    /// <summary>
    /// Wraps the guild name in the guild tab color.
    /// </summary>
    public static void SetChatGuildName(UILabel label, string guildName)
    {
        label.text = string.Format("[{0}]{1}[-]", GUIColor.CHAT_GUILD_TAB_COLOR.Color32ToHex(false), guildName);
    }

    //  UpdateEventKeyDisplay - start
    public static IEnumerator UpdateEventKeyDisplay(UILabel costLabel, UILabel regenTimeLabel, EventKeyData eventKeyData)
    {
        // A per-frame coroutine that keeps one event key's cost label and regen timer current. The
        // cost text is rebuilt only when the current or max count changes, and the timer text
        // every frame while below max.
        StringBuilder sb = new StringBuilder();
        Player player = Player.Instance;

        // For refill types other than the two recomputed each frame, the next regen time is read
        // once here and reused.
        DateTime nextRegenTime = DateTime.MinValue;
        // The -1 start values make the first frame write the cost label.
        int maxCost = -1;
        int currentCost = -1;
        if (eventKeyData.RefillType != RefillType.BY_DM_2 && eventKeyData.RefillType != RefillType.BY_PREMIUM_USER)
        {
            nextRegenTime = eventKeyData.GetNextRegenTime();
        }

        while (true)
        {
            //! 최대 코스트 정보
            var newMaxCost = eventKeyData.CurrentMaxCount;
            var newCurrentCost = eventKeyData.CurrentCount;

            //! 현재 코스트 정보
            if (newMaxCost != maxCost || newCurrentCost != currentCost)
            {
                maxCost = newMaxCost;
                currentCost = newCurrentCost;
                // The shared builder is cleared before each format, because AppendFormat adds to
                // what is already there.
                sb.Length = 0;

                var format = M2Util.OutputString(M2StrID.AP_PP_FORMAT);
                var color = GUIHelper.GetApColor(currentCost, maxCost);
                var color2 = GUIHelper.GetMaxEventKeyColor(eventKeyData.GetTableMaxCount(), maxCost);
                // AP_PP_FORMAT takes color, current, color and max in that order.
                costLabel.text = sb.AppendFormat(format, color, currentCost, color2, maxCost).ToString();
            }

            // The regen timer only runs while below max. Premium and timed-refill types recompute
            // the next time on each frame. The others send one reset request when the time passes,
            // then end the loop.
            if (currentCost < maxCost)
            {
                sb.Length = 0;
                //! 자동 회복이고, 다음 회복 시간이 지나가지 않았을 경우, 표시
                //!   도전권_충전 타입 변경으로 인한 자동충전함
                if (eventKeyData.RefillType == RefillType.BY_DM_2
                    || eventKeyData.RefillType == RefillType.BY_PREMIUM_USER)
                {
                    nextRegenTime = eventKeyData.GetNextRegenTime();
                    // These two types measure against TimeUtil's current time, and the others
                    // against server local time.
                    var timeDiff = nextRegenTime - TimeUtil.GetCurrentDateTime();

                    if (regenTimeLabel != null)
                    {
                        // A short margin below zero keeps 0:00 showing until the refresh arrives.
                        if (timeDiff.TotalSeconds > -1)
                        {
                            if (0 < timeDiff.Days)
                            {
                                // With days, the three fields are days, hours and minutes, and the
                                // seconds are dropped.
                                regenTimeLabel.text = sb.AppendFormat("[b]{0}:{1:00}:{2:00}[/b]", timeDiff.Days, timeDiff.Hours, timeDiff.Minutes).ToString();
                            }
                            else if (0 < timeDiff.Hours)
                            {
                                regenTimeLabel.text = sb.AppendFormat("[b]{0}:{1:00}:{2:00}[/b]", timeDiff.Hours, timeDiff.Minutes, timeDiff.Seconds).ToString();
                            }
                            else
                            {
                                // Under an hour it shows minutes and padded seconds. Example:
                                // 4:07.
                                regenTimeLabel.text = sb.AppendFormat("[b]{0}:{1:00}[/b]", timeDiff.Minutes, timeDiff.Seconds).ToString();
                            }
                        }
                        else
                        {
                            regenTimeLabel.text = string.Empty;
                        }
                    }
                }
                else
                {
                    //! 이벤트 정보에 유저 이벤트 정보를 업데이트 하는 시간을 넘었다면
                    //! 타임 리셋 서버에 패킷을 보내서 이벤트 정보를 갱신 받아옴 (타임 싱크도 보내줌)
                    var currentDate = TimeUtil.GetCurrentServerLocalDateTime();

                    // Syncs the clock before asking for a reset. The coroutine ends here, so
                    // whoever handles the new data has to restart the display.
                    if (currentDate >= nextRegenTime)
                    {
                        TimeUtil.SendTimeSyncPacket();

                        var packet = new CGResetTimeCountDataReqPacket();
                        // Only MIDNIGHT, MIDNIGHT_HOUR and SUBSCRIBE_1 set a type. Other refill
                        // types send the packet with its default Type.
                        if (eventKeyData.RefillType == RefillType.MIDNIGHT)
                            packet.Type = ResetTimeCountType.MIDNIGHT;
                        else if (eventKeyData.RefillType == RefillType.MIDNIGHT_HOUR)
                            packet.Type = ResetTimeCountType.MIDNIGHT_HOUR;
                        else if(eventKeyData.RefillType == RefillType.SUBSCRIBE_1)
                            packet.Type = ResetTimeCountType.SUBSCRIBE_1;

                         GGameServer.Instance.Send(packet);
                        yield break;
                    }
                    // Time still left before the reset, measured on the server-local clock.
                    var timeDiff = nextRegenTime - currentDate;

                    if (regenTimeLabel != null)
                    {
                        if (0 < timeDiff.Days)
                        {
                            regenTimeLabel.text = sb.AppendFormat("[b]{0}:{1:00}:{2:00}[/b]", timeDiff.Days, timeDiff.Hours, timeDiff.Minutes).ToString();
                        }
                        else if (0 < timeDiff.Hours)
                        {
                            regenTimeLabel.text = sb.AppendFormat("[b]{0}:{1:00}:{2:00}[/b]", timeDiff.Hours, timeDiff.Minutes, timeDiff.Seconds).ToString();
                        }
                        else
                        {
                            regenTimeLabel.text = sb.AppendFormat("[b]{0}:{1:00}[/b]", timeDiff.Minutes, timeDiff.Seconds).ToString();
                        }
                    }
                }
            }
            else
            {
                if (regenTimeLabel != null)
                {
                    // At or above max the timer text is blank.
                    regenTimeLabel.text = string.Empty;
                }
            }
            yield return null;
        }
    }
    //  UpdateEventKeyDisplay - end

    //! 캐릭터 흭득 가이드 표시
    public static void ShowGainPcClassPage(int classId)
    {
        // Offers a way to get a PC class. It is blocked during stage battles, shows a rubit
        // purchase page when the class can be bought, and otherwise shows a dialog that leads to
        // the NPC pack coin shop.
        bool inBattle = M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle;
        if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE && inBattle == true)
        {
            SystemDialogData.Create(M2StrID.FAILED_ACQUIRE_CLASS_BY_STAGE, DialogButtonType.ONE_BUTTON).Show();
            return;
        }

        PC_Class_Data tableData = M2TableDB.PC_Class.GetDataByID(classId);
        PC_Class_Acquire_Data acquireData = null;
        // A class without an acquire row, or whose required item is not in the item table, shows
        // nothing.
        if (!M2TableDB.PC_Class_Acquire.rowsByCLASS.TryGetValue(tableData.CLASS, out acquireData))
        {
            return;
        }

        Item_Data requiredItemData = null;
        if (M2TableDB.Item.rowsByNAME.ContainsKey(acquireData.REQUIRE_ITEM))
        {
            requiredItemData = M2TableDB.Item.GetDataByNAME(acquireData.REQUIRE_ITEM);
        }

        if (requiredItemData == null)
        {
            return;
        }

        string className = M2Util.OutputString(tableData.STRING, StringType.NORMAL);
        string requiredItemName = M2Util.OutputString(requiredItemData.STRING, StringType.ITEM);

        //! Rubit으로 구매
        if (GClassHelper.IsAcquireablePcClass(classId))
        {
            // The class's BASE_GRADE and localized name are formatted into the purchase
            // description.
            string strDesc = M2Util.OutputStringFormat(M2StrID.POPUP_ACQUIRE_CLASS_TEXT, tableData.BASE_GRADE, className).ReplaceJosa();
            string strObjectName = string.Format("{0}_{1:00}", tableData.CLASS, (int)tableData.BASE_GRADE);
            var tableRubitCost = M2TableDB.PC_Class_Acquire.GetDataByCLASS(tableData.CLASS).COST_RUBIT;
            ValueInfo[] valueList = new ValueInfo[] { new ValueInfo(ItemCategory.RUBIT, tableRubitCost) };
            PageBuyCustom.PageData pageData = new PageBuyCustom.BuyCharClassAcquireData(title: M2Util.OutputString(M2StrID.CHARACTER_ACQUIRE_LABEL_2),
                                                                                        desc: strDesc,
                                                                                        buyLabel: M2Util.OutputString(M2StrID.CHARACTER_ACQUIRE_LABEL_2),
                                                                                        classId: classId,
                                                                                        values: valueList);
            M2.UI.PushAdditivePage(UIPageKind.Page_BuyCustom, pageData);
        }
        //! 필요한 아이템이 있을때, 구매 할 수 없는 Class
        else
        {
            // The dialog names the class and the required item, and its positive button opens the
            // coin shop on the NPC pack category.
            string strDesc = M2Util.OutputStringFormat(M2StrID.POPUP_ACQUIRE_CLASS_DIALOG_MESSAGE, className, requiredItemName).ReplaceJosa();
            SystemDialogData dialogData = SystemDialogData.Create(strDesc, DialogButtonType.TWO_BUTTON);
            dialogData.SetPositiveListener(delegate (GameObject posObj)
            {
                PageCoinShop.PageData pageData = new PageCoinShop.PageData(ShopCategoryType.NPC_PACK, 0);
                M2.UI.PushAdditivePage(UIPageKind.Page_CoinShop, pageData);
            }).Show();
        }
    }

    /// <summary>
    /// Shows a count only for storage entries and soul stones, and hides it for every other class.
    /// A soul stone shows its amount against the cube's USE_COUNT, with the cube found by the item
    /// name.
    /// </summary>
    public static void SetNpcCount(UINpcCount npcCount, BaseClassData baseClassData, BasePlayer playerData)
    {
        if (npcCount == null)
        {
            return;
        }

        // Missing class data hides the widget.
        if (baseClassData == null)
        {
            npcCount.SafeSetActive(false);
            return;
        }

        if (baseClassData.ClassEnum == BaseClassEnum.NPCSTORAGE)
        {
            npcCount.SafeSetActive(true);
            npcCount.SetNpcStorageCount(playerData.GetNpcStorageClassCount(baseClassData.ClassId));
        }
        else if (baseClassData.ClassEnum == BaseClassEnum.NPCSOULSTONE)
        {
            NpcSoulStoneData npcSoulStoneData = baseClassData as NpcSoulStoneData;
            if (npcSoulStoneData == null)
            {
                // Soul-stone data of another type leaves the widget as it was.
                return;
            }

            Cube_Data cubeTable = M2TableDB.Cube.GetDataByNAME(npcSoulStoneData.ItemTableData.NAME);
            npcCount.SafeSetActive(true);
            npcCount.SetNpcSoulStoneCount(npcSoulStoneData.Amount, (int)cubeTable.USE_COUNT);
        }
        else
        {
            npcCount.SafeSetActive(false);
        }
    }
}
