/*
 * Drives the 3D character preview behind the character selection UI. While enabled, it takes over
 * the 3D effect camera and the UI light, sizes the background and offsets the model camera to fit
 * the window, and builds the shown model from player data according to the selected class kind.
 * Callers run InitData and then ShowUI with a page kind. UpdateShapeData and SetModelShape only
 * act when their page kind matches the one ShowUI recorded. Spawned models are pooled by gender
 * name or mesh name so switching characters reuses objects, and OnDisable restores the saved
 * effect camera and despawns the pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2;

/// <summary>
/// キャラクター選択画面用モデルの親オブジェクト
/// </summary>
public class UICharacterModel : MonoBehaviour
{
    /// <summary>
    /// 描画パネル
    /// </summary>
    public UIPanel Panel = null;

    /// <summary>
    /// 背景
    /// </summary>
    public Transform Background = null;

    /// <summary>
    /// 背景用カメラ
    /// </summary>
    public Camera BackgroundCamera = null;

    /// <summary>
    /// キャラクター選択画面モデルの親オブジェクト
    /// </summary>
    public GameObject ModelRoot = null;
   
    /// <summary>
    /// キャラクター選択画面モデル用カメラ
    /// </summary>
    public Camera ModelCamera = null;

    /// <summary>
    /// キャラクター表示用カメラ
    /// </summary>
    public UICharacterInfoCamera CharacterCamera = null;

    /// <summary>
    /// スワイプエリア
    /// </summary>
    public Transform SwipeAreaTm = null;

    /// <summary>
    /// 現在表示しているキャラクターの表示用クラス
    /// </summary>
    M2UICharacter mCurrentUICharacter = null;

    /// <summary>
    /// キャラクター選択画面作成用キャラクターの表示用クラスプール
    /// </summary>
    Dictionary<string, M2UICharacter> mUICharacterPool = new Dictionary<string, M2UICharacter>();

    /// <summary>
    /// プレイヤー情報
    /// </summary>
    BasePlayer mPlayerData = null;

    /// <summary>
    /// クラス区分
    /// </summary>
    BaseClassEnum mClassEnum = BaseClassEnum.BASE;

    /// <summary>
    /// PCDB, NPCDB, アイテムテーブルIDのいずれか
    /// </summary>
    M2Int64 mId;

    /// <summary>
    /// 最後に遷移した画面が指定したページか
    /// </summary>
    UIPageKind mLastPageKind;

    /// <summary>
    /// 最後に再生した属性エレメント
    /// </summary>
    Fx mLastPlayedAttributeFx = null;

    /// <summary>
    /// 前回の3DFX用カメラ
    /// </summary>
    Camera mLast3DFxCamera = null;

    // ========================================
    // Override function

    /// <summary>
    /// 開始時呼び出し関数
    /// </summary>
    void OnEnable()
    {
        // Saves the effect camera in use so OnDisable can hand it back, then routes 3D effects
        // through ModelCamera while this view is enabled.
        mLast3DFxCamera = WorldMgr.Instance.Current3DFxCamera;
        WorldMgr.Instance.Set3DFxCamera(ModelCamera);
        // Paired with Add3DCharacterLayer in OnDisable, so the layer change lasts only while this
        // component is enabled.
        M2.UI.Remove3DCharacterLayer();

        // 表示したカメラ以外を非表示
        PageSystem pageSystem = PageSystem.Instance;
        pageSystem.EnableUILight(PageSystem.UILightType.Characater);
        // Alpha 0 here is undone by HideUI and OnDisable, which both set the screenshot texture
        // back to 1.
        pageSystem.ScreenShotMaker.ScreenShotUITexture.alpha = 0;

        // Moba::InfoMultiViewがコルーチンを使用しているため、
        //       NGUIの描画用カメラが切り替わっていないとそちらの処理も止まって、
        //       カメラ反転中の表示異常が残る
        //       Late_初期化するようにして解決
        if (ModelCamera.enabled)
        {
            // Runs only when the camera is already on; the coroutine switches it off for one frame
            // and back on.
            StartCoroutine(Late_ModelCameraEnable());
        }
    }

    /// <summary>
    /// モデル用カメラを一度無効にし、1フレーム待ってから有効に戻す
    /// </summary>
    IEnumerator Late_ModelCameraEnable()
    {
        // If ShowUI or HideUI runs before the frame passes, their StopAllCoroutines cancels the
        // re-enable and their own enabled value stands.
        ModelCamera.enabled = false;
        yield return null;
        ModelCamera.enabled = true;
    }

    /// <summary>
    /// データ初期化
    /// </summary>
    public void InitData(float modelNamePlateLocalPosX)
    {
        // The time scale entry is keyed by this component's hash code; OnDisable removes the same
        // key, so the pair matches per instance.
        TimeMgr.Instance.AddTimeScale(this.GetHashCode(), 1f);
        // 背景用カメラ初期化
        UIPanel rootPanel = GetComponent<UIPanel>();
        // Heights up to 800 use a fixed 1732x800 background. Taller windows keep the 1732:800
        // ratio: a height of 1000 gives 1732*1000/800 = 2165 wide by 1000 tall.
        Vector2 windowSize = rootPanel.GetWindowSize();
        if (windowSize.y <= 800)
        {
            // ウィンドウサイズ・横 * UIPanelスケール・横 * Ortho倍率・横 + 余裕　1732 = 1012 * 1334/780 +余裕
            Background.localScale = new Vector3(1732, 800, 1);
        }
        else
        {
            Background.localScale = new Vector3((1732 * windowSize.y / 800), windowSize.y, 1);
        }

        // モデル用カメラ初期化 : 画面下部に表示されているキャラ名の配置に応じて画面を微調整
        float introPosXRate = modelNamePlateLocalPosX / (windowSize.x * 0.5f);

        // introPosXRate is the name plate's x relative to half the window width, so a plate at
        // x=250 in a 1000-wide window gives 0.5.
        ModelCamera.rect = new Rect(0, 0, 1, 1);
        // Resetting first recomputes the matrix from the camera's own settings, so the offset
        // below replaces any earlier one instead of stacking on it.
        ModelCamera.ResetProjectionMatrix();
        Matrix4x4 perspectiveMat = ModelCamera.projectionMatrix;
        // m02 shifts the perspective frustum sideways; with the 0.5 example it becomes -0.5. m12 =
        // 0 keeps the view vertically centred.
        perspectiveMat.m02 = -1 * introPosXRate;
        perspectiveMat.m12 = 0;
        // Once assigned, the camera keeps this custom matrix until ResetProjectionMatrix is called
        // again.
        ModelCamera.projectionMatrix = perspectiveMat;

        // オプションの状態を取得
        OnOptionChanged(OptionData.Instance);

        // オプション設定が変更された
        OptionData.OnOptionChanged += OnOptionChanged;

        // Apply内でのQualitySetting変更を抑制
        OptionData.ApplyQualitySettingsOnApply = false;

        //　Infoが開いているならキャラクター選択を前に出して隠す
        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_CharacterInfo ||
            M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_CharacterInfo)
        {
            // The swipe area moves 300 left when the info page is open, either as the current or
            // the additive page; otherwise it moves 180.
            SwipeAreaTm.localPosition = Vector3.left * 300f;
        }
        else
        {
            SwipeAreaTm.localPosition = Vector3.left * 180f;
        }
    }

    /// <summary>
    /// 表示する
    /// </summary>
    public void ShowUI(UIPageKind pageKind)
    {
        // Cancels a pending Late_ModelCameraEnable before both cameras are switched on here.
        StopAllCoroutines();

        BackgroundCamera.enabled = true;
        ModelCamera.enabled = true;

        // 表示したカメラ以外を非表示
        PageSystem pageSystem = PageSystem.Instance;
        pageSystem.EnableUILight(PageSystem.UILightType.Characater);
        pageSystem.ScreenShotMaker.ScreenShotUITexture.alpha = 0;

        Panel.alpha = 1.0f;
        // Later UpdateShapeData and SetModelShape calls are ignored unless they pass this same
        // page kind.
        mLastPageKind = pageKind;
    }

    /// <summary>
    /// 非表示
    /// </summary>
    public void HideUI()
    {
        // Stops a pending Late_ModelCameraEnable, which would otherwise switch ModelCamera back on
        // one frame after hiding.
        StopAllCoroutines();

        ModelCamera.enabled = false;
        // Hiding only changes cameras, light, texture and panel alpha; the current character and
        // the pool are kept for the next ShowUI.
        BackgroundCamera.enabled = false;

        // 表示したカメラ以外を非表示
        PageSystem pageSystem = PageSystem.Instance;
        pageSystem.DisableUILight();
        pageSystem.ScreenShotMaker.ScreenShotUITexture.alpha = 1.0f;
        Panel.alpha = 0.0f;
    }

    /// <summary>
    /// 破棄時呼び出し関数
    /// </summary>
    void OnDisable()
    {
        // Hands back the camera saved in OnEnable.
        WorldMgr.Instance.Set3DFxCamera(mLast3DFxCamera);

        // Removes the time scale entry InitData added under the same hash code.
        TimeMgr.Instance.RemoveTimeScale(this.GetHashCode());

        // シーン終了直前にインスタンスがなくなることがある
        if (PageSystem.Instance != null)
        {
            // Guarded because the page system instance can already be gone here.
            PageSystem.Instance.DisableUILight();
            PageSystem.Instance.ScreenShotMaker.ScreenShotUITexture.alpha = 1.0f;
        }
        M2.UI.Add3DCharacterLayer();

        // 属性エレメントを削除
        StopLastPlayedAttributeFx();

        // The current character is reset first and then, since it always comes from the pool, it
        // is despawned with the rest.
        ResetCurrentUICharacter();
        ResetCharacterPool();
    }


    /// <summary>
    /// モデルにエフェクトを出し続けるFXを停止する
    /// </summary>
    public void StopLastPlayedAttributeFx()
    {
        // The field is passed by ref. ShowSelectAttributeEffect uses the same call before it plays
        // a new effect.
        Fx.StopImmediately(ref mLastPlayedAttributeFx);
    }

    /// <summary>
    /// 現在のキャラクターの表示を破棄する
    /// </summary>
    void ResetCurrentUICharacter()
    {
        if (mCurrentUICharacter != null)
        {
            // The parts are reset and the object is deactivated, but it stays in the pool so a
            // later selection with the same key can reuse it.
            mCurrentUICharacter.PartsSystem.Reset();
            mCurrentUICharacter.gameObject.SetActive(false);
            mCurrentUICharacter = null;
        }
    }

    /// <summary>
    /// キャラクターのプールを破棄
    /// </summary>
    void ResetCharacterPool()
    {
        // Every pooled object is handed to DespawnObjectDelay. The dictionary is cleared only
        // after the loop, because changing it while enumerating would throw.
        var enumerator = mUICharacterPool.GetEnumerator();
        while (enumerator.MoveNext())
        {
            ResourceMgr.Instance.DespawnObjectDelay(enumerator.Current.Value.gameObject);
        }
        // Clearing the pool means the next SetCurrentUICharacter spawns fresh objects.
        mUICharacterPool.Clear();
    }

    /// <summary>
    /// データのみを破棄する
    /// </summary>
    public void ResetData()
    {
        mClassEnum = BaseClassEnum.BASE;
        // After this, SetData counts any selection of a non-BASE kind as a change and plays the
        // attribute effect again.
        mId = -1;
    }

    /// <summary>
    /// 関連するすべてを破棄
    /// </summary>
    public void Reset()
    {
        // Reset does not despawn models or stop effects; OnDisable does that.
        ResetData();

        // キャラクタ選択画面表示中にブルームOFFの設定が有効になっていると、タウンのフォグが白くなる問題を対応
        if (WorldMgr.Instance.IsTownBattle || 
            M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownMap_Main)
        {
            // Fog is turned off only during a town battle or on the town map page.
            RenderSettings.fog = false;
        }

        // オプション設定が変更されたイベントを開放
        OptionData.OnOptionChanged -= OnOptionChanged;

        // Reset内でのQualitySetting変更を許容
        OptionData.ApplyQualitySettingsOnApply = true;

        // 強制的に設定を戻す
        OptionData.Instance.Apply();

        // モデル表示が終了したらブルームを戻す
        if (M2UIDefine.IsHideCharacterModelBloom())
        {
            // Bloom is switched off only when IsHideCharacterModelBloom says so; otherwise it is
            // left as the option apply set it.
            EnableBloom(false);
        }
    }

    /// <summary>
    /// 数座標、回転の更新
    /// </summary>
    void UpdateModel()
    {
        // Called at the end of every model-building path, after the parts are set, so the idle
        // pose applies to the final model.
        mCurrentUICharacter.AnimSystem.ResetAnimation();
        mCurrentUICharacter.AnimSystem.Animator.SetTrigger ( "UIIdle" );
        //アニメのブレンド中のときにTrigger送っているので少し進めて確定させる
        mCurrentUICharacter.AnimSystem.Animator.Update(0.03f);

        // 角度初期化 : キャラクターに合わせて個別判定でキャラクター変更時に設定する
        ModelRoot.transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
    }

    /// <summary>
    /// 設定変更された
    /// </summary>
    private void OnOptionChanged ( OptionData optionData )
    {
        //// 高スペックのみ。
        if ( M2SystemInfo.DeviceTier >= DeviceTier.High )
        {
            // Only devices at DeviceTier High or above react; on lower tiers option changes do
            // nothing here.
            EnableBloom( optionData.Bloom );
            OptionData.Instance.ApplyTemporaryVeryHigh ( true , 5 );
        }
    }

    /// <summary>
    /// 有効・無効切り替え
    /// </summary>
    private void EnableBloom(bool enable)
    {
        // Without a CharacterCamera this does nothing. Otherwise bloom goes to the first Camera
        // found on that object or its children.
        if (CharacterCamera == null)
        {
            return;
        }
        Camera modelCamera = CharacterCamera.GetComponentInChildren<Camera>();
        OptionData.Instance.SetUiBloom(modelCamera, enable, "POSTEFFECT@BLOOM_CHARACTER");
    }

    // ========================================
    // Private function

    /// <summary>
    /// キャラクター選択画面用情報の更新
    /// </summary>
    void SetData(BasePlayer playerData, BaseClassEnum classEnum, long id)
    {
        // The effect replays only when the class kind or id differs from the previous call, so
        // selecting the same character again does not replay it.
        bool showSelectFx = false;
        if (mClassEnum != classEnum || mId != id)
            showSelectFx = true;

        mPlayerData = playerData;
        mClassEnum = classEnum;
        mId = id;

        // 選択しているアイテムの区分ごとの処理
        switch (mClassEnum)
        {
            // Kinds not listed, such as BASE, store the new data but leave the model unchanged.
            case BaseClassEnum.PCCLASS: SetDataByPcClassId(showSelectFx); break;
            case BaseClassEnum.NPC: SetDataByNpcDbId(showSelectFx); break;
            case BaseClassEnum.NPCSTORAGE: SetDataByNpcStorageDbId(showSelectFx); break;
            case BaseClassEnum.NPCSOULSTONE: SetDataByNpcSoulStoneItemTableId(showSelectFx); break;
            case BaseClassEnum.NPCILLUSTRATE: SetDataByNpcIllustrateClassId(showSelectFx);  break;
        }
    }

    /// <summary>
    /// クラスIDよりキャラクターモデルの表示用データを作成する
    /// </summary>
    void SetDataByPcClassId(bool showSelectFx)
    {
        // キャラクター基礎情報取得
        M2Client.PcData playerPcData = mPlayerData.GetPcData();
        // プレイヤーの選択しているクラスのデータを取得
        int classId = (int)mId;
        // A class the player does not own is built from its id alone, which still supplies the
        // attribute for the effect.
        M2Client.PcClassData classData = null;
        if (mPlayerData.HasPcClassByClassId(classId))
        {
            classData = mPlayerData.GetPcClassDataByClassId(classId);
        }
        else
        {
            // 未取得は初期レベルで生成
            classData = new M2Client.PcClassData(classId);
        }

        // This clears the current character and then reuses or spawns the one pooled under the
        // gender's name.
        SetUICharacterByGender(playerPcData.Gender);

        // A failed spawn leaves mCurrentUICharacter null, because SetUICharacterByGender cleared
        // it first.
        if (mCurrentUICharacter == null)
        {
            // キャラクター生成失敗(ロード途中などでAwakeが遅い)場合は以下の処理でnullアクセスで例外が発生するので、ここで処理を飛ばす
            return;
        }

        // 型モデルの設定 - MeshやTextureの変更
        string basicForm = M2ObjectHelper.GetPcBasicForm(playerPcData.Gender);
        // Builds the human base form for the gender before the customization and class parts are
        // applied on top.
        mCurrentUICharacter.InitHuman(basicForm, playerPcData.Gender, 0, null);
        mCurrentUICharacter.SetCustomizeData(playerPcData.CustomizeData);

        // キャラクター選択画面用データ取得
        mCurrentUICharacter.SetPartsByPcClassId((int)mId, mPlayerData, true, true);

        // キャラクター選択画面用の数座標、回転の更新
        UpdateModel();

        if (showSelectFx)
        {
            ShowSelectAttributeEffect(classData.Attribute);
        }
    }

    /// <summary>
    /// NPC DBIDからキャラクターモデルの表示用データを作成する
    /// </summary>
    void SetDataByNpcDbId(bool showSelectFx)
    {
        // The gender comes from the NPC class data. UNKNOWN falls back to a model keyed by the
        // character table's mesh, using that table's scale and direction.
        M2Client.NpcClassData classData = mPlayerData.GetNpcClassData((long)mId);
        NPC_Class_Data npcTable = M2TableDB.NPC_Class.GetDataByID(classData.ClassId);
        Character_Data charTable = M2TableDB.Character.GetDataByID((int)classData.CharacterTableId);

        Gender customGender = classData.Gender;
        if (customGender == Gender.UNKNOWN)
        {
            SetUICharacterByCharacterData(charTable);
        }
        else
        {
            SetUICharacterByGender(customGender);
        }

        if (mCurrentUICharacter == null)
        {
            // キャラクター生成失敗(ロード途中などでAwakeが遅い)場合は以下の処理でnullアクセスで例外が発生するので、ここで処理を飛ばす
            return;
        }

        // Monster NPCs take parts from the character table and get CombatType.ERROR. Other NPCs
        // get customization from the table and equipment parts from the NPC class data and player.
        bool isMonsterNpc = npcTable.IsMonsterNpc();
        if(isMonsterNpc)
        {
            mCurrentUICharacter.SetPartsByMonsterCharacterData(charTable);
            mCurrentUICharacter.SetCombatType(CombatType.ERROR);
        }
        else
        {
            mCurrentUICharacter.SetCustomizeData(new CharacterCustomizeData(charTable));
            mCurrentUICharacter.SetPartsByNpcData(classData, mPlayerData);
        }

        UpdateModel();

        if (showSelectFx)
        {
            ShowSelectAttributeEffect(classData.Attribute);
        }
    }

    /// <summary>
    /// NPC DBIDからキャラクターモデルの表示用データを作成する
    /// </summary>
    void SetDataByNpcStorageDbId(bool showSelectFx)
    {
        // The character table is found by the name stored in the NPC class table, and its GENDER
        // string is parsed into the Gender enum.
        M2Client.NpcStorageData npcStorageData = mPlayerData.GetNpcStorageData((long)mId);
        NPC_Class_Data npcTable = M2TableDB.NPC_Class.GetDataByID(npcStorageData.ClassId);
        Character_Data charTable = M2TableDB.Character.GetDataByNAME(npcTable.CHARACTER);

        Gender customGender = M2EnumHelper.ToEnumFast<Gender>(charTable.GENDER);
        if (customGender == Gender.UNKNOWN)
        {
            SetUICharacterByCharacterData(charTable);
        }
        else
        {
            SetUICharacterByGender(customGender);
        }

        if (mCurrentUICharacter == null)
        {
            // キャラクター生成失敗(ロード途中などでAwakeが遅い)場合は以下の処理でnullアクセスで例外が発生するので、ここで処理を飛ばす
            return;
        }

        bool isMonsterNpc = npcTable.IsMonsterNpc();
        if (isMonsterNpc)
        {
            // 装備は無いが、表示に関わるデータは設定しないと数座標、性別の処理が正常に行われない
            mCurrentUICharacter.SetPartsByMonsterCharacterData(charTable);
            mCurrentUICharacter.SetCombatType(CombatType.ERROR);
        }
        else
        {
            // 装備は無いが、表示に関わるデータは設定しないと数座標、性別の処理が正常に行われない
            mCurrentUICharacter.SetCustomizeData(new CharacterCustomizeData(charTable));
            // Unlike the owned-NPC path, parts come from the character table alone, not from
            // player data.
            mCurrentUICharacter.SetPartsByCharacterData(charTable);
        }

        UpdateModel();

        if (showSelectFx)
        {
            // The effect uses the attribute stored on the storage entry.
            ShowSelectAttributeEffect(npcStorageData.Attribute);
        }
    }

    /// <summary>
    /// NPCソウルストーン　アイテムテーブルIDからキャラクターモデルの表示用データを作成する
    /// </summary>
    void SetDataByNpcSoulStoneItemTableId(bool showSelectFx)
    {
        // mId holds the item table ID here, as chosen by UpdateShapeData, and is narrowed to int
        // for the lookup.
        M2Client.NpcSoulStoneData npcSoulStoneData = mPlayerData.GetNpcSoulStoneData((int)mId);
        NPC_Class_Data npcTable = M2TableDB.NPC_Class.GetDataByID(npcSoulStoneData.ClassId);
        Character_Data charTable = M2TableDB.Character.GetDataByNAME(npcTable.CHARACTER);

        Gender customGender = M2EnumHelper.ToEnumFast<Gender>(charTable.GENDER);
        if (customGender == Gender.UNKNOWN)
        {
            SetUICharacterByCharacterData(charTable);
        }
        else
        {
            SetUICharacterByGender(customGender);
        }

        if (mCurrentUICharacter == null)
        {
            // キャラクター生成失敗(ロード途中などでAwakeが遅い)場合は以下の処理でnullアクセスで例外が発生するので、ここで処理を飛ばす
            return;
        }

        bool isMonsterNpc = npcTable.IsMonsterNpc();
        if (isMonsterNpc)
        {
            // 装備は無いが、表示に関わるデータは設定しないと数座標、性別の処理が正常に行われない
            mCurrentUICharacter.SetPartsByMonsterCharacterData(charTable);
            mCurrentUICharacter.SetCombatType(CombatType.ERROR);
        }
        else
        {
            // 装備は無いが、表示に関わるデータは設定しないと数座標、性別の処理が正常に行われない
            mCurrentUICharacter.SetCustomizeData(new CharacterCustomizeData(charTable));
            mCurrentUICharacter.SetPartsByCharacterData(charTable);
        }

        UpdateModel();

        if (showSelectFx)
        {
            ShowSelectAttributeEffect(npcSoulStoneData.Attribute);
        }
    }

    /// <summary>
    /// NPC図鑑用クラスIDからキャラクターモデルの表示用データを作成する
    /// </summary>
    void SetDataByNpcIllustrateClassId(bool showSelectFx)
    {
        // mId holds the class ID for this kind and is narrowed to int for the lookup.
        M2Client.NpcIllustrateData classData = mPlayerData.GetNpcIllustrateData((int)mId);
        // ClassIDからClassTableの取得処理を実施
        NPC_Class_Data npcClassTable = M2TableDB.NPC_Class.GetDataByID(classData.ClassId);        
        Character_Data charTable = M2TableDB.Character.GetDataByNAME(npcClassTable.CHARACTER);

        Gender customGender = M2EnumHelper.ToEnumFast<Gender>(charTable.GENDER);
        if (customGender == Gender.UNKNOWN)
        {
            SetUICharacterByCharacterData(charTable);
        }
        else
        {
            SetUICharacterByGender(customGender);
        }

        if (mCurrentUICharacter == null)
        {
            // キャラクター生成失敗(ロード途中などでAwakeが遅い)場合は以下の処理でnullアクセスで例外が発生するので、ここで処理を飛ばす
            return;
        }
        
        bool isMonsterNpc = npcClassTable.IsMonsterNpc();
        if (isMonsterNpc)
        {
            mCurrentUICharacter.SetPartsByMonsterCharacterData(charTable);
            mCurrentUICharacter.SetCombatType(CombatType.ERROR);
        }
        else
        {
            mCurrentUICharacter.SetCustomizeData(new CharacterCustomizeData(charTable));
            mCurrentUICharacter.SetPartsByCharacterData(charTable);
        }

        UpdateModel();

        if (showSelectFx)
        {
            // The attribute comes from the illustrate entry.
            ShowSelectAttributeEffect(classData.Attribute);
        }
    }

    /// <summary>
    /// Mesh/Texture情報をもとに表示用キャラクターを作成する
    /// </summary>
    void SetCurrentUICharacter(string key, float scale, float direction, Func<M2UICharacter> spawnFunc)
    {
        // A pooled entry is reused unless it is missing or compares equal to null; a Unity object
        // destroyed elsewhere also compares null, so it gets respawned.
        if (mUICharacterPool.TryGetValue(key, out mCurrentUICharacter) == false ||
            mCurrentUICharacter == null)
        {
            // A null spawn result is still stored, and the null check above retries the spawn on
            // the next request with the same key.
            mUICharacterPool[key] = spawnFunc();
            mCurrentUICharacter = mUICharacterPool[key];
        }

        if (mCurrentUICharacter != null)
        {
            // Placed at ModelRoot's origin. Y rotation is 180 - direction, so direction 0 gives
            // 180 and 30 gives 150.
            mCurrentUICharacter.transform.parent = ModelRoot.transform;
            mCurrentUICharacter.transform.localPosition = Vector3.zero;
            mCurrentUICharacter.transform.localRotation = Quaternion.Euler(0, 180 - direction, 0);
            mCurrentUICharacter.transform.localScale = Vector3.one * scale;

            // Activated only after it has been parented and placed.
            mCurrentUICharacter.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 指定性別の表示用キャラクターを作成する
    /// </summary>
    void SetUICharacterByGender(Gender gender)
    {
        // The current character is always cleared first, so on UNKNOWN or a failed spawn
        // mCurrentUICharacter stays null and callers bail out.
        ResetCurrentUICharacter();
        // 性別無は作らない
        if (gender == Gender.UNKNOWN)
        {
            return;
        }

        // The key is the enum name, with scale 1 and direction 0, which gives a 180 degree Y
        // rotation.
        string key = gender.ToString();
        SetCurrentUICharacter(key, 1, 0, () => {
            return WorldMgr.Instance.SpawnUICharacter(gender);
        });
    }

    /// <summary>
    /// キャラデータの表示用キャラクターを作成する
    /// </summary>
    void SetUICharacterByCharacterData(Character_Data data)
    {
        ResetCurrentUICharacter();

        // データが断片的なときがあるので、指定がなかったら作らない
        if (data == null)
        {
            return;
        }

        // Keyed by mesh name. UI_SCALE is divided by 100, so 80 gives a scale of 0.8.
        string key = data.MESH;
        SetCurrentUICharacter(key, data.UI_SCALE * 0.01f, data.UI_DIRECTION, () => {
            return WorldMgr.Instance.SpawnUICharacter(key);
        });
    }

    /// <summary>
    /// 属性エレメントをモデル前方に表示する
    /// </summary>
    public void ShowSelectAttributeEffect(ClassAttribute attribute)
    {
        // 再生中のものがあれば停止する
        if (mLastPlayedAttributeFx != null && mLastPlayedAttributeFx.IsActive == true)
        {
            // Only an effect still active is stopped.
            Fx.StopImmediately(ref mLastPlayedAttributeFx);
        }

        switch (attribute)
        {
            // Only these five attributes play an effect. For any other value nothing plays, and
            // the field keeps the previous reference.
            case ClassAttribute.FIRE:
            case ClassAttribute.WATER:
            case ClassAttribute.EARTH:
            case ClassAttribute.WIND:
            case ClassAttribute.LIGHT:
                // The attribute table row is found by the enum name, and its effect is placed at
                // ModelRoot's world position.
                Attribute_Data data = M2TableDB.Attribute.GetDataByNAME(attribute.ToString());
                mLastPlayedAttributeFx = Fx.CreateAndPlay(data.FX_NAME, ModelRoot.transform.position, FxUsage.CutScene);
                break;
        }
    }


    /// <summary>
    /// キャラクター選択画面用情報の更新
    /// </summary>
    public void UpdateShapeData(BasePlayer playerData, M2Client.BaseClassData classData, UIPageKind pageKind)
    {
        // Other class kinds fall through with id 0.
        long id = 0;
        if(classData.ClassEnum == BaseClassEnum.PCCLASS)
        {
            // PC classes use the class ID. NPC and storage use the DB ID. Soulstones use the item
            // table ID, and illustrate entries use the class ID. These match the lookups each
            // SetDataBy method makes.
            id = classData.ClassId;
        }
        else if (classData.ClassEnum == BaseClassEnum.NPC ||
                 classData.ClassEnum == BaseClassEnum.NPCSTORAGE)
        {
            id = classData.DbId;
        }
        else if (classData.ClassEnum == BaseClassEnum.NPCSOULSTONE)
        {
            id = (classData as M2Client.NpcSoulStoneData).ItemTableData.ID;
        }
        else if (classData.ClassEnum == BaseClassEnum.NPCILLUSTRATE)
        {
            id = classData.ClassId;
        }

        UpdateShapeData(playerData, classData.ClassEnum, id, pageKind);
    }

    /// <summary>
    /// キャラクター選択画面用情報の更新
    /// </summary>
    public void UpdateShapeData(BasePlayer playerData, BaseClassEnum baseClassEnum, long id, UIPageKind pageKind)
    {
        // Drops updates sent for a page other than the one ShowUI last recorded.
        if (mLastPageKind != pageKind) return;

        if (gameObject.activeSelf == false)
        {
            // In Unity, activating the object runs OnEnable, which switches the effect camera
            // before the model is built.
            gameObject.SetActive(true);
        }

        // The model must be set first, because the camera switch below uses the resulting current
        // character.
        SetData(playerData, baseClassEnum, id);

        // キャラクターカメラの切り替え
        UpdateUICharacterCamera();
    }

    /// <summary>
    /// 指定の性別・カスタマイズ・装備でキャラクター選択の表示を更新する
    /// </summary>
    public void SetModelShape(
        int classId, Gender gender, CharacterCustomizeData data, M2Int64[] equipDbIds, UIPageKind pageKind)
    {
        // The same page-kind gate as UpdateShapeData.
        if (mLastPageKind != pageKind) return;

        if (gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
        }

        SetUICharacterByGender(gender);

        if (mCurrentUICharacter == null)
        {
            // キャラクター生成失敗(ロード途中などでAwakeが遅い)場合は以下の処理でnullアクセスで例外が発生するので、ここで処理を飛ばす
            return;
        }

        // 型モデルの設定 - MeshやTextureの変更
        string basicForm = M2ObjectHelper.GetPcBasicForm(gender);
        mCurrentUICharacter.InitHuman(basicForm, gender, 0, null);
        mCurrentUICharacter.SetCustomizeData(data);

        // Parts come from the given class id and equipment DB ids. This path plays no attribute
        // effect and leaves mClassEnum and mId unchanged.
        mCurrentUICharacter.SetPartsByModelEquip(classId, equipDbIds);

        // キャラクター選択画面用の数座標、回転の更新
        UpdateModel();

        // キャラクターカメラの切り替え
        UpdateUICharacterCamera();
    }

    /// <summary>
    /// 表示モデルの親Transformを取得します
    /// </summary>
    public Transform GetModelRootTm()
    {
        return ModelRoot.transform;
    }

    /// <summary>
    /// キャラクターカメラの切り替え
    /// </summary>
    public void UpdateUICharacterCamera()
    {
        // キャラクターカメラの切り替え
        if (mCurrentUICharacter != null)
        {
            // Skipped when no character could be built.
            CharacterCamera.ChangeCharacter(mCurrentUICharacter);
        }
    }

    /// <summary>
    /// モデル用カメラの有効・無効切り替え
    /// </summary>
    public void SetVisibleCamera(bool enable)
    {
        // Unlike ShowUI and HideUI, this leaves the background camera, UI light and panel alpha as
        // they are.
        ModelCamera.enabled = enable;
    }
}
