/*
 * Manages two kinds of pooled UI. The first is world-anchored 3D UI objects such as health bars,
 * name labels and sky isle plates. These are kept in one list per UI3DObjectType, reused when
 * free, and parented under lazily created panels, one per UI3DPanelType. The second is 2D slots
 * and page windows held in UIPoolDic, pre-spawned, lent out through SetPool/SetPools and returned
 * through FreePool/FreePools, with a static ledger recording which caller type holds each object.
 * Awake builds the helper systems and calls InitUIManager, which must run before LateUpdate
 * indexes the pool lists. Each LateUpdate, optionally throttled, repositions and shows or hides
 * every enabled 3D object inside a depth-sorting lock, then pushes overlapping sky isle plates
 * apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using M2;
using UnityEngine;
using UnityEngine.SceneManagement;

    /// <summary>
    /// UIMgr.
    /// </summary>
    public class UIMgr : MonoBehaviour
    {
        /// <summary>
        /// The instance.
        /// </summary>
        public static UIMgr Instance
        {
            // Resolves through GameManager.Instance.UIManager rather than a static field of its
            // own, and gives null whenever GameManager.Instance is null.
            get
            {
                if (GameManager.Instance != null)
                {
                    return GameManager.Instance.UIManager;
                }
                else
                {
                    return null;
                }
            }
        }
		
		/// <summary>
		/// Zeroes both public display counters; nothing else in this class writes them.
		/// </summary>
		public void ResetBalloonDialogCount()
		{
			CurrentShowEnemyCount = 0;
			CurrentShowFriendlyCount = 0;
		}

        /// <summary>
        /// The damage effect instance.
        /// </summary>
        [NonSerialized]
		public UIDamageEffectMgr DamageEffectInstance;
		
		/// <summary>
		/// 화면에 출력중인 UI (현재 게임내에는 NameLabel, SiteSlot)
		/// </summary>
		public int CurrentShowFriendlyCount = 0;
		/// <summary>
		/// 화면에 출력중인 적대적인 UI (현재 게임내에는 NameLabel)
		/// </summary>
		public int CurrentShowEnemyCount = 0;
		
		/// <summary>
		/// One list per UI3DObjectType value, indexed by (int)type and created in InitUIManager.
		/// Objects stay in their list after despawn and are handed out again by GetUIObjectInPool
		/// when they are Usable and disabled or inactive.
		/// </summary>
		List<UIObject>[] mUIObjectPools;

        /// <summary>
        /// The focus system.
        /// </summary>
        public UIFocusSystem FocusSystem { get; private set; }

        /// <summary>
        /// The disable system.
        /// </summary>
        public UIDisableSystem DisableSystem { get; private set; }

        /// <summary>
        /// Per-type running counter that CheckUIObjectDepth hands out as the next depth; it only
        /// grows until ResetUIObjectDepth zeroes it.
        /// </summary>
        int[] mLastUIObjectCounts;

        /// <summary>
        /// The panels.
        /// </summary>
        GameObject[] mUI3DPanels = new GameObject[ (int)UI3DPanelType.NUM ];
		/// <summary>
		/// Screen size expressed in each panel's local units: the window size divided by the
		/// panel's scale. For example, a 1280x720 window on a panel scaled 2 gives 640x360.
		/// </summary>
		Vector2[] mUI3DPanelWindowSizes = new Vector2[ (int)UI3DPanelType.NUM ];
		/// <summary>
		/// Half of the matching entry in mUI3DPanelWindowSizes (320x180 in the example above);
		/// IsInScreen uses it to move panel-centred positions into a 0-to-size range.
		/// </summary>
		Vector2[] mUI3DPanelWindowHalfSizes = new Vector2[ (int)UI3DPanelType.NUM ];
		/// <summary>
		/// Written by GetPanel from whichever panel was created most recently, and shared by every
		/// panel type's size calculation.
		/// </summary>
		Vector2 mWindowSize;
		
		/// <summary>
		/// Unscaled time gathered by SkipUpdate since the last allowed update; it resets to zero
		/// each time the threshold is crossed.
		/// </summary>
		float TempLateUpdateDeltaTime = 0f;
		/// <summary>
		/// Result of SkipUpdate each frame, public so other code can read whether this frame counts
		/// as an update frame.
		/// </summary>
		public bool UIPanelLateUpdate = true;
		/// <summary>
		/// Throttle threshold in seconds; 0.033 allows roughly thirty updates per second.
		/// </summary>
		float FixedUpdateDeltaTime = 0.033f;
		/// <summary>
		/// When true, throttling is off and every frame updates.
		/// </summary>
		public bool ToggleSkipUpdate = true;
		
		/// <summary>
		/// Scratch bounds written by IsInScreen on each call.
		/// </summary>
		float mMinX, mMinY, mMaxX, mMaxY;
	
		/// <summary>
		/// Awake this instance.
		/// </summary>
        void Awake()
		{
            // The focus system receives this manager, and the damage effect manager is added as a
            // component on the same GameObject.
            FocusSystem = new UIFocusSystem( this );
            DisableSystem = new UIDisableSystem();

            DamageEffectInstance = gameObject.AddComponent<UIDamageEffectMgr>();

            // Every later scene load resets the disable system through OnSceneLoaded.
            SceneManager.sceneLoaded += OnSceneLoaded;
            
			// Runs last, after the helper systems exist, so the pools are ready before the first
			// LateUpdate.
			InitUIManager();
		}
		
		/// <summary>
		/// m_ons the scene loaded.
		/// </summary>
		/// <param name="scene">Scene.</param>
		/// <param name="mode">Mode.</param>
        void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
        {
            DisableSystem.ResetDisableUI();
        }
		
		/// <summary>
		/// Update3s the DP anel window size.
		/// </summary>
		/// <param name="type">Type.</param>
		public void Update3DPanelWindowSize( UI3DPanelType type )
		{
			// Does nothing until GetPanel has created the panel; GetPanel calls this again right
			// after creating it.
			if(mUI3DPanels[(int)type] == null)
				return;
			
			UIPanel pn = mUI3DPanels[(int)type].GetComponent<UIPanel>();
			if(pn == null)
				return;
			
			// Dividing by local scale converts screen pixels into panel units, so a larger panel
			// scale yields a smaller window in those units.
			mUI3DPanelWindowSizes[(int)type].x = mWindowSize.x / pn.transform.localScale.x;
			mUI3DPanelWindowSizes[(int)type].y = mWindowSize.y / pn.transform.localScale.y;
			mUI3DPanelWindowHalfSizes[(int)type] = mUI3DPanelWindowSizes[(int)type] * 0.5f;
		}
		
		/// <summary>
		/// Skips the update.
		/// </summary>
		/// <returns><c>true</c>, if update was skipped, <c>false</c> otherwise.</returns>
		bool SkipUpdate()
		{
			// With ToggleSkipUpdate true, the frame is never skipped and the flag is always true.
			if(ToggleSkipUpdate == true)
			{
				UIPanelLateUpdate = true;
				return false;
			}
			else
			{
				// At 60 fps with about 0.0167 s per frame, the first frame gives 0.0167, which is
				// not above 0.033, so the flag is false. The second gives about 0.0334, so the
				// flag is true and the sum resets, letting every other frame update.
				TempLateUpdateDeltaTime += Time.unscaledDeltaTime;
				//프레임수 제한 시키기
				if(TempLateUpdateDeltaTime > FixedUpdateDeltaTime)
				{
					TempLateUpdateDeltaTime = 0.0f;
					UIPanelLateUpdate = true;
				}
				else
				{
					UIPanelLateUpdate = false;
				}
				
				// A frame is only actually skipped when a world map controller exists and its
				// camera is still. Without a controller the method returns false even when
				// UIPanelLateUpdate is false.
				if(WorldMapController.Instance != null)
				{
					if(WorldMapController.Instance.IsCameraMoving)
					{
						// A moving world map camera forces an update every frame so the
						// world-anchored UI keeps up with it.
						UIPanelLateUpdate = true;
					}
					else
					{
						if(UIPanelLateUpdate == false)
							return true;
					}
				}
				
			}
			return false;
		}
		
		/// <summary>
		/// Updates the position, visibility and depth of the pooled UI objects.
		/// </summary>
		void LateUpdate()
		{
			// Returns before the depth lock is taken, so no unlock is needed on this path.
			if(SkipUpdate())
				return;
			
			// Every SetVisible and UpdateDepth call below runs between this lock and the unlock at
			// the end, so any early return added in between would leave sorting locked.
			UIPanel.LockDepthSorting();
			
			// The pool index is cast back to UI3DObjectType, so the pool order must follow the
			// enum; GetPanel may create a panel here on first use.
			for(int PoolIndex = 0; PoolIndex < mUIObjectPools.Length; PoolIndex++)
			{
				GameObject panel = GetPanel((UI3DObjectType)PoolIndex);
				// Objects whose panel is inactive are not touched at all and keep their last
				// position and visibility.
				if (panel.activeSelf == false)
					continue;
				
				List<UIObject> Pool = mUIObjectPools[PoolIndex];
				for(int j = 0; j < Pool.Count; j++)
				{
					UIObject obj = Pool[j];
					
					if(obj.enabled == false)
						continue;
					
					// An object whose target is gone is handed back to the pool: it is marked
					// Usable and deactivated so GetUIObjectInPool can reuse it.
					if(obj.Target == null)
					{
						obj.Usable = true;
						obj.CachedGameObject.SetActive(false);
						continue;
					}
					if(obj.CachedGameObject.activeSelf == false) // UIManager.DespawnUIObject으로 despawn해주기 때문에 이렇게 해도 된다.
						continue;
					
					// Depth is only refreshed for objects that pass the visibility check; hidden
					// ones keep their previous depth.
					obj.UpdatePosition();
					if( obj.CheckVisible() == true)
					{
						obj.SetVisible( true );
                        obj.UpdateDepth();
					}
					else
					{
						obj.SetVisible( false );
					}
				}
			}
			
            // Runs after every pooled object has been repositioned this frame and while depth
            // sorting is still locked.
            CheckSkyIsleInfoOverlaps();
            
			UIPanel.UnlockDepthSorting();
		}

        /// <summary>
        /// Plates taking part in this frame's overlap pass, rebuilt on each call.
        /// </summary>
        List<UISkyIsleInfo> mOverlapCheckList = new List<UISkyIsleInfo>();
        /// <summary>
        /// Maps an index in mOverlapCheckList to the indices of plates that plate has pushed this
        /// frame; those plates move along with it when it is pushed again.
        /// </summary>
        Dictionary<int, List<int>> mOverlapPushedDic = new Dictionary<int, List<int>>();
        /// <summary>
        /// Points at the list stored in mOverlapPushedDic for the plate being processed.
        /// </summary>
        List<int> mTempPushedList = new List<int>();

        /// <summary>
        /// Runs only on the world map with the camera still and the sky isle panel active in the
        /// hierarchy. Every active plate first returns to local zero, so the pushes are recomputed
        /// from scratch each frame instead of adding up. The pass then compares every visible plate
        /// with every other one, and the first corner of one found inside the other triggers a
        /// vertical push that splits the overlap between the two.
        /// </summary>
        void CheckSkyIsleInfoOverlaps()
        {
            if (WorldMgr.Instance == null)
                return;

            if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.WORLDMAP)
                return;

            if (WorldMapController.Instance == null)
                return;

            if (WorldMapController.Instance.IsCameraMoving)
                return;
            
            // Index of the sky isle pool inside mUIObjectPools.
            int skyisleinfotype = (int)UI3DObjectType.SkyIsleInfo;

            GameObject panel = GetPanel(UI3DObjectType.SkyIsleInfo);
            if (panel.activeInHierarchy == false)
                return;
            
            mOverlapCheckList.Clear();
            List<UIObject> pool = mUIObjectPools[skyisleinfotype];
            for (int i = 0; i < pool.Count; i++)
            {
                if (pool[i].gameObject.activeSelf == false)
                    continue;

                // Cast without a check: the sky isle pool is expected to hold only UISkyIsleInfo
                // objects.
                var obj = pool[i] as UISkyIsleInfo;
                // Resets the plate offset before any overlap is measured, so the corners read
                // below come from the unpushed layout.
                obj.Plate.localPosition = Vector3.zero;

                // Plates whose widget is fully transparent take no part in the pushing.
                if (obj.PlateWidget.finalAlpha > 0f)
                {
                    mOverlapCheckList.Add(obj);
                }
            }

            mOverlapPushedDic.Clear();

            for (int i = 0; i < mOverlapCheckList.Count; i++)
            {
                var obj = mOverlapCheckList[i];
                
                // Index 0 is treated as the lower-left corner and index 2 as the upper-right
                // corner, so the rect spans the plate's world-space area.
                var corners = obj.GetPlateWorldCorners();
                var screen = new Rect( corners[0].x, corners[0].y, Mathf.Abs(corners[2].x - corners[0].x), Mathf.Abs(corners[2].y - corners[0].y));

                // Reuses the list already stored for this index, or registers a new one, so later
                // pushes of this plate can find the plates it already moved.
                mTempPushedList.Clear();
                if ( mOverlapPushedDic.ContainsKey(i))
                {
                    mTempPushedList = mOverlapPushedDic[i];
                }
                else
                {
                    mOverlapPushedDic.Add(i, mTempPushedList);
                }

                // Compares against every other plate, in both orders, so a pair can be pushed
                // twice in one pass, once from each side.
                for (int k = 0; k < mOverlapCheckList.Count; k++)
                {
                    if (i == k)
                        continue;

                    var check = mOverlapCheckList[k];

                    var check_corners = check.GetPlateWorldCorners();
                    for (int j = 0; j < check_corners.Length; j++)
                    {
                        // Passing true lets Contains accept the rect even if its width or height
                        // is negative.
                        if (screen.Contains(check_corners[j], true))
                        {
                            // This plate sits higher. The overlap is the other plate's top minus
                            // this plate's bottom. For example, with bottoms at 10 and 0 and the
                            // other top at 16, the overlap is 6, so this plate rises 3 and the
                            // other drops 3, leaving them touching at 13.
                            if (corners[0].y > check_corners[0].y)
                            {
                                float distance = check_corners[1].y - corners[0].y;
                                var pushdown = Vector3.up * distance * 0.5f;
                                var pushup = Vector3.down * distance * 0.5f;

                                obj.Plate.position += pushdown;
                                check.Plate.position += pushup;

                                // Plates this one pushed earlier move by the same offset so they
                                // stay clear of it. This runs before k is recorded, so the other
                                // plate gets only its own half push.
                                for (int m = 0; m < mOverlapPushedDic[i].Count; m++)
                                {
                                    int index = mOverlapPushedDic[i][m];
                                    mOverlapCheckList[index].Plate.position += pushdown;
                                }

                                if (mTempPushedList.Contains(k) == false)
                                {
                                    mTempPushedList.Add(k);
                                }

                                // Corners are read again after the move so later comparisons use
                                // this plate's new position. The break stops the corner loop,
                                // which limits each pair to one push per side.
                                corners = obj.PlateWidget.worldCorners;
                                screen = new Rect(corners[0].x, corners[0].y, Mathf.Abs(corners[2].x - corners[0].x), Mathf.Abs(corners[2].y - corners[0].y));
                                break;
                            }
                            else if (corners[0].y < check_corners[0].y)
                            {
                                // This plate sits lower. The overlap is this plate's top minus the
                                // other's bottom, so this plate moves down by half of it and the
                                // other up by half.
                                float distance = corners[1].y - check_corners[0].y;
                                var pushdown = Vector3.down * distance * 0.5f;
                                var pushup = Vector3.up * distance * 0.5f;

                                obj.Plate.position += pushdown;
                                check.Plate.position += pushup;

                                for (int m = 0; m < mOverlapPushedDic[i].Count; m++)
                                {
                                    int index = mOverlapPushedDic[i][m];
                                    mOverlapCheckList[index].Plate.position += pushdown;
                                }

                                if (mTempPushedList.Contains(k) == false)
                                {
                                    mTempPushedList.Add(k);
                                }

                                corners = obj.PlateWidget.worldCorners;
                                screen = new Rect(corners[0].x, corners[0].y, Mathf.Abs(corners[2].x - corners[0].x), Mathf.Abs(corners[2].y - corners[0].y));
                                break;
                            }
                            else
                            {
                                // Equal bottoms: the push uses this plate's full height, so this
                                // plate rises half its height and the other drops half.
                                float distance = corners[1].y - corners[0].y;
                                var pushdown = Vector3.up * distance * 0.5f;
                                var pushup = Vector3.down * distance * 0.5f;

                                obj.Plate.position += pushdown;
                                check.Plate.position += pushup;

                                for (int m = 0; m < mOverlapPushedDic[i].Count; m++)
                                {
                                    int index = mOverlapPushedDic[i][m];
                                    mOverlapCheckList[index].Plate.position += pushdown;
                                }

                                if (mTempPushedList.Contains(k) == false)
                                {
                                    mTempPushedList.Add(k);
                                }

                                corners = obj.PlateWidget.worldCorners;
                                screen = new Rect(corners[0].x, corners[0].y, Mathf.Abs(corners[2].x - corners[0].x), Mathf.Abs(corners[2].y - corners[0].y));
                                break;
                            }
                        }
                    }
                }
            }
        }
        
		/// <summary>
		/// Checks the U depth.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="offset">Offset.</param>
		void CheckUIObjectDepth(UIObject obj, int offset = 0)
		{
			// Hands out the type's counter as the depth and then advances it. For example, the
			// third gathering result since the last reset gets depth 2, and the offset is passed
			// straight to SetDepth.
			int type = (int)obj.Type;
			int lastDepth = mLastUIObjectCounts[type];
			int depth = lastDepth;
			
			obj.SetDepth( depth, offset );
			mLastUIObjectCounts[type]++;
		}

        /// <summary>
        /// Resets the UI depth.
        /// </summary>
        public void ResetUIObjectDepth()
		{
            // Only the counters are zeroed; depths already given to live objects stay as they are.
            for (int i = 0; i < mLastUIObjectCounts.Length; i++)
            {
                mLastUIObjectCounts[i] = 0;
            }
		}
		
		/// <summary>
		/// Inits the U imanager.
		/// </summary>
		public void InitUIManager()
		{
			// Creates new, empty lists and counters. Any lists that existed before are replaced
			// without their objects being destroyed here.
			mUIObjectPools = new List<UIObject>[(int)UI3DObjectType.NUM];
			for (int i = 0; i < mUIObjectPools.Length; i++)
			{
				mUIObjectPools[i] = new List<UIObject>();
			}
			
			mLastUIObjectCounts = new int[(int)UI3DObjectType.NUM];
			for (int i = 0; i < mLastUIObjectCounts.Length; i++)
			{
				mLastUIObjectCounts[i] = 0;
			}

            // Sets up the 2D pools after the 3D pool lists are ready.
            InitUIPool();
		}
		
		/// <summary>
		/// Clears the pool.
		/// </summary>
		public void ClearPool()
		{
			// Destroys every pooled object of both kinds and empties the lists, but keeps the
			// lists themselves and leaves PoolLedgerDic as it is. The 2D pools grow again on
			// demand through GetUsablePoolIndex or by calling InitPrespawnUIPool.
			if(DamageEffectInstance != null)
			{
				DamageEffectInstance.Clear();
			}
			
			if (mUIObjectPools != null)
			{
				for (int PoolIndex = 0; PoolIndex < mUIObjectPools.Length; PoolIndex++)
				{
					List<UIObject> Pool = mUIObjectPools[PoolIndex];
					for( int i = 0; i < Pool.Count; i++)
					{
						Destroy( Pool[i].gameObject );
					}
					Pool.Clear();
				}
			}

            foreach (var pool in UIPoolDic)
            {
                var list = pool.Value;
                for (int i = 0; i < list.Count; i++)
                {
                    Destroy(list[i].gameObject);
                }
                list.Clear();
            }
		}
		
		/// <summary>
		/// Spawns the damage effect.
		/// </summary>
		/// <returns>The damage effect.</returns>
		public UIDamageEffect SpawnDamageEffect()
		{
			// Damage effects are not tied to a target, so Init gets null and no holder reference
			// is kept here.
			UIDamageEffect effect = SpawnUIObject<UIDamageEffect>( UI3DObjectType.DamageEffect );
			effect.Init( null );
			return effect;
		}
        
		/// <summary>
		/// Spawns the emoticon.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="target">Target.</param>
		public void SpawnEmoticon( ref UIEmoticon obj, M2Object target )
		{
			// Every Spawn method that takes a ref works the same way: a holder that already has an
			// object keeps it, so repeated calls never create a second one. Otherwise an object is
			// taken from the pool, put under its panel and bound to the target.
			if( obj != null )
				return;
	
			obj = SpawnUIObject<UIEmoticon>( UI3DObjectType.Emoticon );
			obj.Init( target );
		}

        /// <summary>
        /// Spawns the sky isle info.
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <param name="target">Target.</param>
        public void SpawnSkyIsleInfo(ref UISkyIsleInfo obj, M2Object target)
        {
            if (obj != null)
                return;

            obj = SpawnUIObject<UISkyIsleInfo>(UI3DObjectType.SkyIsleInfo);
            obj.Init(target);
        }
		
		/// <summary>
		/// Spawns the status icon list.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="target">Target.</param>
		public void SpawnStatusIconList( ref UIStatusIconList obj, M2CombatCharacterBase target )
		{
			if( obj != null )
				return;
			obj = SpawnUIObject<UIStatusIconList>( UI3DObjectType.StatusIconList );
			obj.Init( target );
			// Plain assignment, so any handler already on OnChangeSkillEffectList is replaced by
			// this icon list's handler.
			target.SkillEffectSystem.OnChangeSkillEffectList = obj.OnChangeStatusList;
		} 
		
		/// <summary>
		/// Spawns the skill casting.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="target">Target.</param>
		public void SpawnSkillCasting( ref UISkillCasting obj, M2Object target )
		{
			if( obj != null )
				return;
			obj = SpawnUIObject<UISkillCasting>( UI3DObjectType.SkillCasting );
			obj.Init( target );
		}
		
		/// <summary>
		/// Spawns the skill casting.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="target">Target.</param>
		public void SpawnBossSkillCasting( ref UISkillCasting obj, M2Object target )
		{
			if( obj != null )
				return;
			// A UIBossSkillCasting is stored in a UISkillCasting reference, which compiles only
			// because the boss type derives from it. It comes from its own BossSkillCasting pool.
			obj = SpawnUIObject<UIBossSkillCasting>( UI3DObjectType.BossSkillCasting );
			obj.Init( target );
		}

		/// <summary>
		/// Spawns the health bar.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="target">Target.</param>
		public void SpawnHealthBar( ref UIHealthBar obj, M2Object target )
		{
			if( obj != null )
				return;
			
			obj = SpawnUIObject<UIHealthBar>( UI3DObjectType.HealthBar );
			obj.Init( target );
		}

		/// <summary>
		/// Spawns the gathering result.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="target">Target.</param>
		public void SpawnGatheringResult( ref UIGatheringResult obj, M2Object target )
		{
			if( obj != null )
				return;
			
			obj = SpawnUIObject<UIGatheringResult>( UI3DObjectType.GatheringResult );
			obj.Init( target );
			// Gathering results take the next sequential depth for their type with no offset.
			CheckUIObjectDepth( obj );
		}

		/// <summary>
		/// Spawns the goods result.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="target">Target.</param>
		public void SpawnGoodsResult( ref UIGainGoodsEffect obj, M2Object target )
		{
			if (obj != null)
				return;

			obj = SpawnUIObject<UIGainGoodsEffect>(UI3DObjectType.GainGoodsEffect);
			obj.Init( target );
		}

		/// <summary>
		/// Spawns the gathering progress.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="target">Target.</param>
		public void SpawnGatheringProgress( ref UIGatheringProgress obj, M2Object target )
		{
			if( obj != null )
				return;
			
			obj = SpawnUIObject<UIGatheringProgress>( UI3DObjectType.GatheringProgress );
			obj.Init( target );
		}
		
		/// <summary>
		/// Spawns the balloon dialog.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="target">Target.</param>
		public void SpawnBalloonDialog( ref UIBalloonDialog obj, M2Object target )
		{
			if( obj != null )
				return;
			
			obj = SpawnUIObject<UIBalloonDialog>( UI3DObjectType.BalloonDialog );
			obj.Init( target );
			// Balloon dialogs take the next sequential depth with an offset of 1000.
			CheckUIObjectDepth( obj, 1000 );
		}

		/// <summary>
		/// Spawns the name label.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="target">Target.</param>
		public void SpawnNameLabel( ref UINameLabel obj, M2Object target )
		{
			if( obj != null )
				return;
			
			obj = SpawnUIObject<UINameLabel>( UI3DObjectType.NameLabel );
			obj.Init( target );
		}

		/// <summary>
		/// Spawns the UI buff alarm.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="target">Target.</param>
		public void SpawnUIBuffAlarm( ref UIBuffAlarm obj, M2Object target )
		{
			if( obj != null )
				return;
			
			obj = SpawnUIObject<UIBuffAlarm>( UI3DObjectType.BuffAlarm );
			obj.Init( target );
		}
	
		/// <summary>
		/// Spawns the site slot.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="target">Target.</param>
		public void SpawnSiteSlot( ref UISiteSlot obj, M2Object target )
		{
			if( obj != null )
				return;
			
			obj = SpawnUIObject<UISiteSlot>( UI3DObjectType.SiteSlot );
			obj.Init( target );
		}
		
		/// <summary>
		/// Spawns the start point U.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="target">Target.</param>
		public void SpawnStartPointUI( ref UIStartPoint obj, M2Object target )
		{
			if( obj != null )
				return;
			
			obj = SpawnUIObject<UIStartPoint>( UI3DObjectType.StartPoint );
			obj.Init( target );
		}

		/// <summary>
		/// Spawns the boss point U.
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="target">Target.</param>
		public void SpawnBossPointUI( ref UIBossPoint obj, M2Object target )
		{
			if( obj != null )
				return;
			
			obj = SpawnUIObject<UIBossPoint>( UI3DObjectType.BossPoint );
			obj.Init( target );
		}

        /// <summary>
        /// Spawns the player icon.
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <param name="target">Target.</param>
        public void SpawnPlayerIcon( ref UIPlayerIcon obj, M2Object target)
        {
            if (obj != null)
                return;

            obj = SpawnUIObject<UIPlayerIcon>(UI3DObjectType.PlayerIcon);
            obj.Init(target);
        }

        /// <summary>
        /// Spawns the user vip banner.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="target"></param>
        public void SpawnUserVipBanner(ref UIUserVipBanner obj, M2Object target)
        {
            if (obj != null)
                return;

            obj = SpawnUIObject<UIUserVipBanner>(UI3DObjectType.UserVipBanner);
            obj.Init(target);
        }

        /// <summary>
        /// Spawns the user honor title.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="target"></param>
        public void SpawnUserHonorTitle(ref UIUserHonorTitle obj, M2Object target)
        {
            if (obj != null)
                return;

            obj = SpawnUIObject<UIUserHonorTitle>(UI3DObjectType.UserHonorTitle);
            obj.Init(target);
        }
		
		/// <summary>
		/// Spawns the focus fx.
		/// </summary>
		/// <returns>The focus fx.</returns>
		/// <param name="fxName">Fx name.</param>
		/// <param name="listener">Listener.</param>
		public UIFocusFx SpawnFocusFx( string fxName, UIEventListener listener )
		{
			// Returns null when the listener has no UIWidget on the same GameObject.
			UIWidget parent = listener.GetComponent<UIWidget>();
			if( parent == null )
				return null;
			
			return SpawnFocusFx( fxName, parent );
		}

        /// <summary>
        /// Spawns the focus fx.
        /// </summary>
        /// <param name="fxName">Fx name.</param>
        /// <param name="parentWidget">Parent widget.</param>
		public UIFocusFx SpawnFocusFx( string fxName, UIWidget parentWidget )
		{
			// Passing true finds an effect even if it is inactive, so one widget keeps one focus
			// effect. A new one is spawned and bound to the widget only when none exists.
			UIFocusFx fx = parentWidget.GetComponentInChildren<UIFocusFx>(true);
            if (fx == null)
            {
                var obj = ResourceMgr.Instance.SpawnObject(fxName);
                fx = obj.SafeGetComponent<UIFocusFx>();
                fx.SetFocus(parentWidget);
            }
            
            // Turning it off before turning it on makes OnEnable run again even if the effect was
            // already active.
            fx.SafeSetActive(false);
            fx.SafeSetActive(true); // OnEnable에서 타이머 초기화 해준다.

			return fx;
		}

		/// <summary>
		/// Despawns the focus fx immedeately.
		/// </summary>
		/// <param name="comp">Comp.</param>
		public static void DespawnFocusFxImmedeately<T>( ref T comp ) where T : Component
		{
			// The caller's reference is cleared even when ResourceMgr.Instance is null and the
			// object could not be returned.
			if ( comp == null )
				return;
			
			if ( ResourceMgr.Instance != null )
			{
				ResourceMgr.Instance.DespawnObject( comp.gameObject );
			}
			comp = null;
		}

        /// <summary>
        /// Despawns the focus fx.
        /// </summary>
        /// <param name="comp">Comp.</param>
        public static void DespawnFocusFx<T>(ref T comp) where T : Component
        {
            // Same as the immediate version, except the object goes through DespawnObjectDelay
            // with a zero delay.
            if (comp == null)
                return;

            if (ResourceMgr.Instance != null)
            {
                ResourceMgr.Instance.DespawnObjectDelay(comp.gameObject, 0f);
            }
            comp = null;
        }
		/// <summary>
		/// Spawns the UI object.
		/// </summary>
		/// <returns>The UI object.</returns>
		/// <param name="type">Type.</param>
		T SpawnUIObject<T>( UI3DObjectType type ) where T : UIObject
		{
			// Returns null when no pooled or newly loaded object can be obtained.
			T spawnedUIObject = GetUIObjectInPool<T>(type);
			if( spawnedUIObject == null )
				return null;
			
			// A prefab whose component reports a different type than the pool slot it was loaded
			// for is rejected. It is taken out of the pool list and its object is destroyed.
			if( spawnedUIObject.Type != type )
			{
				Debug.LogError( "[UIMgr.SpawnUIObject] UIObject type mismatch." );
				mUIObjectPools[(int)type].Remove( spawnedUIObject );
				Destroy( spawnedUIObject.gameObject );
				return null;
			}
			
			// Reparented under its type's panel on every spawn, since a reused object may have
			// been moved elsewhere.
			SetPanel( spawnedUIObject );
			return spawnedUIObject;
		}
		
		/// <summary>
		/// Spawns the U sit slot.
		/// </summary>
		/// <returns>The U sit slot.</returns>
		public UISiteSlot SpawnUISiteSlot()
		{
            // Unlike SpawnSiteSlot, no Init is called and no holder is checked; the caller gets an
            // unbound slot.
            return SpawnUIObject<UISiteSlot>(UI3DObjectType.SiteSlot);
		}
		
		/// <summary>
		/// Gets the UI Object in pool.
		/// </summary>
		/// <returns>The UI Object in pool.</returns>
		/// <param name="type">Type.</param>
		T GetUIObjectInPool<T>( UI3DObjectType type ) where T : UIObject
		{
			// Takes the first entry that is Usable and also disabled or inactive; null entries,
			// which include destroyed Unity objects, are skipped.
			T spawnedUIObject = null;
			List<UIObject> pool = mUIObjectPools[(int)type];
			for( int i = 0; i < pool.Count; ++i )
			{
				UIObject uiObj = pool[i];
				if( uiObj == null )
				{
					continue;
				}

                if (uiObj.Usable)
                {
                    if (!uiObj.enabled || uiObj.CachedGameObject.activeSelf == false)
                    {
                        // If that free entry is not a T, the cast gives null, and since the loop
                        // has already stopped, a fresh prefab instance is loaded instead.
                        spawnedUIObject = pool[i] as T;
                        break;
                    }
                }
            }
			
			// 풀에 없을 때
			if(spawnedUIObject == null)
			{
				// The prefab name is the enum member name, so UI3DObjectType.HealthBar loads
				// "HealthBar".
				GameObject go = ResourceMgr.LoadUIPrefab3D( type.ToString() );
				if( go == null )
				{
					Debug.LogErrorFormat("Function : SpawnObject Content : LoadData failed Error path : {0}", type);
					return null;
				}
				
				T comp = go.GetComponent<T>();
				if( comp == null )
				{
					Debug.LogErrorFormat("Function : SpawnObject Content : GetComponent failed Error path : {0}", type);
					return null;
				}
				// The new instance is appended to the pool before being returned, so it is tracked
				// from now on.
				spawnedUIObject = GameObject.Instantiate(comp) as T;
				if( spawnedUIObject == null )
				{
					Debug.LogErrorFormat("Function : SpawnObject Content : Instantiate failed Error path : {0}", type);
					return null;
				}
				
				pool.Add( spawnedUIObject );
			}
			
			return spawnedUIObject;
		}
		
		/// <summary>
		/// Despawns the UI object.
		/// </summary>
		/// <param name="obj">Object.</param>
		public static void DespawnUIObject( ref UIObject obj )
		{
			// Only OnDespawn runs and the caller's reference is cleared; the object stays in its
			// pool list for later reuse.
			if( obj == null )
				return;
			
			obj.OnDespawn();
			
	        obj = null;
		}

		/// <summary>
		/// Despawns the UI object.
		/// </summary>
		/// <param name="obj">Object.</param>
		public static void DespawnUIObject<T>( ref T obj ) where T : UIObject
		{
			if( obj == null )
				return;

			// Generic form of the same step, so callers can pass their typed field by ref.
			obj.OnDespawn();
			
			obj = null;
		}


		/// <summary>
		/// Sets the panel.
		/// </summary>
		/// <param name="obj">Object.</param>
		void SetPanel( UIObject obj )
		{
			// The panel transform is handed to the object before reparenting. ResetLocal runs
			// after parenting, so it acts relative to the panel.
			Transform objCacheTransform = obj.transform;
			Transform panelTrans = GetPanel(obj.Type).transform;
			
			obj.SetParentPanelTransform( panelTrans );
			objCacheTransform.parent = panelTrans;
			objCacheTransform.ResetLocal();
		}
		
		/// <summary>
		/// Gets the type of the panel.
		/// </summary>
		/// <returns>The panel type.</returns>
		/// <param name="type">Type.</param>
		public UI3DPanelType GetPanelType( UI3DObjectType type )
		{
			// Types not listed, such as BuffAlarm and UserHonorTitle, fall through to the Common
			// panel.
			switch(type)
			{
				case UI3DObjectType.BalloonDialog:
				case UI3DObjectType.DamageEffect:
				case UI3DObjectType.HealthBar:
				case UI3DObjectType.GatheringProgress:
				case UI3DObjectType.GatheringResult:
				case UI3DObjectType.NameLabel:
				case UI3DObjectType.SkillCasting:
				case UI3DObjectType.BossSkillCasting:
				case UI3DObjectType.StatusIconList:
				case UI3DObjectType.StartPoint:
				case UI3DObjectType.BossPoint:
				case UI3DObjectType.GuildWarTownInfo:
				case UI3DObjectType.Emoticon:
					return UI3DPanelType.Common;
                case UI3DObjectType.SkyIsleInfo:
                    return UI3DPanelType.WorldMap;
                case UI3DObjectType.SiteSlot:
                case UI3DObjectType.PlayerIcon:
                    return UI3DPanelType.TownMap;
                case UI3DObjectType.UserVipBanner:
					return UI3DPanelType.Town;
				case UI3DObjectType.GainGoodsEffect:
					return UI3DPanelType.Instant;
			}
			
			return UI3DPanelType.Common;
		}
		
		/// <summary>
		/// Gets the panel.
		/// </summary>
		/// <returns>The panel.</returns>
		/// <param name="type">Type.</param>
		public GameObject GetPanel( UI3DObjectType type )
		{
			// Creates the panel on first use through the panel-type overload.
			return GetPanel( GetPanelType(type) );
		}
		
		/// <summary>
		/// Gets the panel.
		/// </summary>
		/// <returns>The panel.</returns>
		/// <param name="type">Type.</param>
		public GameObject GetPanel( UI3DPanelType type )
		{
			// Each panel type is created on first request as a GameObject with a UIPanel named
			// after the type. Creating it also refreshes the shared mWindowSize and this panel's
			// size entries. Types not handled in the switch return null.
			GameObject go = null;
			switch(type)
			{
				case UI3DPanelType.Common:
					go = mUI3DPanels[(int)UI3DPanelType.Common];
					if( go == null )
					{
						go = new GameObject( "UI3DPanel_Common", new Type[]{typeof(UIPanel)} );
						mUI3DPanels[(int)UI3DPanelType.Common] = go;
						ResetPanel( go );
						
		            	UIPanel pn = go.GetComponent<UIPanel>();
						mWindowSize = pn.GetWindowSize();
						Update3DPanelWindowSize( type );
					}
					break;
			case UI3DPanelType.WorldMap:			
					go = mUI3DPanels[(int)UI3DPanelType.WorldMap];
					if( go == null )
					{
						go = new GameObject( "UI3DPanel_WorldMap", new Type[]{typeof(UIPanel)} );
						mUI3DPanels[(int)UI3DPanelType.WorldMap] = go;
						ResetPanel( go );
						
		            	UIPanel pn = go.GetComponent<UIPanel>();
						mWindowSize = pn.GetWindowSize();
						Update3DPanelWindowSize( type );
					}
					break;
			case UI3DPanelType.TownMap:			
					go = mUI3DPanels[(int)UI3DPanelType.TownMap];
					if( go == null )
					{
						go = new GameObject( "UI3DPanel_TownMap", new Type[]{typeof(UIPanel)} );
						mUI3DPanels[(int)UI3DPanelType.TownMap] = go;
						ResetPanel( go );
						
		            	UIPanel pn = go.GetComponent<UIPanel>();
						mWindowSize = pn.GetWindowSize();
						Update3DPanelWindowSize( type );
					}
					break;
			case UI3DPanelType.Town:			
					go = mUI3DPanels[(int)UI3DPanelType.Town];
					if( go == null )
					{
						go = new GameObject( "UI3DPanel_Town", new Type[]{typeof(UIPanel)} );
						mUI3DPanels[(int)UI3DPanelType.Town] = go;
						ResetPanel( go );
						
		            	UIPanel pn = go.GetComponent<UIPanel>();
						mWindowSize = pn.GetWindowSize();
						Update3DPanelWindowSize( type );
					}
					break;
			case UI3DPanelType.Instant:			
					go = mUI3DPanels[(int)UI3DPanelType.Instant];
					if( go == null )
					{
						go = new GameObject( "UI3DPanel_Instant", new Type[]{typeof(UIPanel)} );
						mUI3DPanels[(int)UI3DPanelType.Instant] = go;
						ResetPanel( go );
						
		            	UIPanel pn = go.GetComponent<UIPanel>();
						mWindowSize = pn.GetWindowSize();
						Update3DPanelWindowSize( type );
					}
					break;
			default:
				break;
			}
			return go;
		}
		
		/// <summary>
		/// Resets the panel.
		/// </summary>
		/// <param name="go">Go.</param>
		void ResetPanel( GameObject go )
		{
			Transform goTransform = go.transform;
			// Panels are placed under the NGUI UI camera. Depth -1000 sorts them below panels with
			// greater depth.
			goTransform.parent = UICamera.mainCamera.gameObject.transform;
			goTransform.ResetLocal();
			
            UIPanel panel = go.GetComponent<UIPanel>();
			panel.depth = -1000;
		}
		
		/// <summary>
		/// Sets the panel alpha.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="show">If set to <c>true</c> show.</param>
		public void SetPanelAlpha( UI3DPanelType type, bool show )
		{
			// An inactive panel is switched on only when showing. Hiding leaves it inactive, and
			// the alpha is set in both cases.
			GameObject panel = GetPanel(type);
			if(!panel.activeSelf)
			{
				if(show)
				{
					SetPanelActive(type, true);
				}
			}
			UIPanel pn = panel.GetComponent<UIPanel>();
			pn.alpha = (show) ? 1 : 0;
		}
		
		/// <summary>
		/// Public pass-through to SetPanelAlpha.
		/// </summary>
		public void TEST_SetPanelAlpha( UI3DPanelType type, bool show )
		{
			SetPanelAlpha( type, show );
		}
		
		/// <summary>
		/// Sets the panel active.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="active">If set to <c>true</c> active.</param>
		void SetPanelActive( UI3DPanelType type, bool active )
		{
			// Null for panel types GetPanel does not handle; SetActive is only called when the
			// state actually changes.
			GameObject panel = GetPanel(type);
			if(panel == null)
				return;
			
			if(panel.gameObject.activeSelf == active)
				return;
			
			panel.SetActive( active );
		}
		
		/// <summary>
		/// Public pass-through to the private SetPanelActive.
		/// </summary>
		public void TEST_SetPanelActive( UI3DPanelType type, bool show )
		{
			SetPanelActive( type, show );
		}

		/// <summary>
		/// Updates the panel active.
		/// </summary>
		/// <param name="visibles">Visibles.</param>
		public void UpdatePanelActive( bool[] visibles )
		{
			if( visibles == null )
				return;

			// Array index i is read as UI3DPanelType value i, so the array must follow the enum
			// order.
			for (int i = 0; i < visibles.Length; ++i)
				SetPanelActive( (UI3DPanelType)i, visibles[i] );
		}
		
		/// <summary>
		/// Updates the panel alpha.
		/// </summary>
		/// <param name="visibles">Visibles.</param>
		public void UpdatePanelAlpha( bool[] visibles )
		{
			if( visibles == null )
				return;

			// Same index-to-panel-type mapping as UpdatePanelActive, applied to alpha.
			for (int i = 0; i < visibles.Length; ++i)
				SetPanelAlpha( (UI3DPanelType)i, visibles[i] );
		}
		
		/// <summary>
		/// Deactives the U iobject except type.
		/// </summary>
		/// <param name="exceptUIType">Except U ITy.</param>
		public void DeactiveUIObjectExceptType( UI3DPanelType paneltype, params UI3DObjectType[] exceptUIType )
		{
			// An empty or null exception list does nothing at all; it does not deactivate
			// everything.
			if(exceptUIType == null || exceptUIType.Length < 1)
			{
				return;
			}
			
			GameObject panel = GetPanel(paneltype);
			// GetComponentsInChildren without includeInactive returns only active objects. Each
			// one whose Type is not listed is deactivated without changing its Usable flag.
			UIObject[] uiObjectArray = panel.transform.GetComponentsInChildren<UIObject>();
			for (int i = 0; i < uiObjectArray.Length; i++)
			{
				bool deactive = true;
				for (int j = 0; j < exceptUIType.Length; j++)
				{
					if( uiObjectArray[i].Type == exceptUIType[j] )
					{
						deactive = false;
						break;
					}
				}
				
				if( deactive )
				{
					uiObjectArray[i].SafeSetActive(false);
				}
			}
		}
		
		/// <summary>
		/// Pages hidden by the last SetVisible2DPanel(false), kept so they can be shown again.
		/// </summary>
		List<SceneSwitchManager.UIPageData> mPanelAlphaList = new List<SceneSwitchManager.UIPageData>(); 
		public bool IsVisible2DPanel()
		{
			// True when no pages are currently held as hidden.
			return 0 >= mPanelAlphaList.Count;
		}
		
		/// <summary>
		/// Sets the visible2 d panel.
		/// </summary>
		/// <param name="visible">If set to <c>true</c> visible.</param>
		public void SetVisible2DPanel( bool visible )
		{
			if(visible == false)
			{
				// Hiding first restores whatever an earlier hide stored, so a second hide in a row
				// does not lose the first set of pages before taking a fresh snapshot.
				SetVisible2DPanel(true);
				mPanelAlphaList = SceneSwitchManager.Instance.GetActivePages();
			}
			
			//활성화된 창의 가시성 처리 및 백업
			List<SceneSwitchManager.UIPageData> activePages = mPanelAlphaList;
			// Showing applies alpha 1 to the saved pages and hiding applies alpha 0 to the new
			// snapshot.
			for(int i = 0; i < activePages.Count; ++i)
			{
				SetAlpha(activePages[i].PageObj.GetGameObject(), (visible ? 1.0f : 0.0f));
			}
			
			//실시간으로 표시되는 창에 대해서도 동일하게 적용
			SetAlpha(PageSystem.Instance.TopBar.gameObject, (visible ? 1.0f : 0.0f));
			// The fixed panels are set directly, since they may be missing from the active page
			// list.
			SetAlpha(PageSystem.Instance.MiniChat.gameObject, (visible ? 1.0f : 0.0f));
			SetAlpha(PageSystem.Instance.QuickPVP.gameObject, (visible ? 1.0f : 0.0f) );
			
			//조이스틱
			SetAlpha(PageSystem.Instance.JoystickRoot, (visible ? 1.0f : 0.0f));
			
			//원상 복귀
			if(visible == true)
			{
				// After a show, the saved list is emptied, which makes IsVisible2DPanel true.
				mPanelAlphaList.Clear();
			}
		}
		
		/// <summary>
		/// Sets the visible3 d panel.
		/// </summary>
		/// <param name="enable">If set to <c>true</c> enable.</param>
		public void SetVisible3DPanel(bool enable)
		{
			// The array length comes from M2UIDefine.ConvertUI3dPanel, and every entry is then
			// overwritten with the same value.
			bool[] visibles = M2UIDefine.ConvertUI3dPanel();
			for(int i=0;i < visibles.Length; ++i)
				visibles[i] = enable;
			// Goes through the static Instance, which is GameManager's UIManager, rather than
			// through this object.
			Instance.UpdatePanelAlpha(visibles);
		}
		
		void SetAlpha(GameObject obj, float alpha)
		{
			// Reads only a UIPanel on the object itself, not on its children; objects without one
			// are left alone.
			UIPanel pn = obj.GetComponent<UIPanel>();
			if(pn != null)
				pn.alpha = alpha;
		}
		
		/// <summary>
		/// Sets the 3 d panel size.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="size">Size.</param>
		public void Set3DPanelSize(UI3DPanelType type, float size)
		{
			// The scale is clamped to at least 0.1, so 0 or a negative size becomes 0.1. A
			// 1280-pixel window then counts as 12800 panel units.
			float newSize = Mathf.Max(0.1f, size);
			Vector3 ns = Vector3.one*newSize;
			GetPanel(type).transform.localScale = ns;
			// Recalculates the panel-unit window size so IsInScreen stays correct at the new
			// scale.
			Update3DPanelWindowSize(type);
		}

		//주어진 Target위치로 UI가 패널 내부에 화면에 보이는지.. 여부
		/// <summary>
		/// Determines whether this instance is in screen the specified widget target type.
		/// </summary>
		/// <returns><c>true</c> if this instance is in screen the specified widget target type; otherwise, <c>false</c>.</returns>
		/// <param name="widget">Widget.</param>
		/// <param name="target">Target.</param>
		/// <param name="type">Type.</param>
		public bool IsInScreen( ref UIWidget widget, ref M2Object target, UI3DObjectType type )
		{
			// Returns false before any math when the widget has no panel or the panel for this
			// type has not been created; the ref parameters are never reassigned.
			UI3DPanelType panelType = GetPanelType( type );
			
			if(widget.panel == null || mUI3DPanels[(int)panelType] == null)
			{
				return false;
			}
			
			// The local position is centred on the panel, so adding the half size moves it into a
			// 0-to-size range, and the bounds are widened by the widget's full width and height.
			// With a half width of 320, x = -400 and width 100, minX is -180 and maxX is 20, which
			// still counts as on screen horizontally.
			mMinX = widget.gameObject.transform.localPosition.x + mUI3DPanelWindowHalfSizes[(int)panelType].x - widget.width;
			mMinY = widget.gameObject.transform.localPosition.y + mUI3DPanelWindowHalfSizes[(int)panelType].y - widget.height;
			mMaxX = widget.gameObject.transform.localPosition.x + mUI3DPanelWindowHalfSizes[(int)panelType].x + widget.width;
			mMaxY = widget.gameObject.transform.localPosition.y + mUI3DPanelWindowHalfSizes[(int)panelType].y + widget.height;
			
			if(mMaxX > 0 && mMaxY > 0 && mMinX < mUI3DPanelWindowSizes[(int)panelType].x && mMinY < mUI3DPanelWindowSizes[(int)panelType].y)
			{
				Transform cameraTransform = OrbitGameObject.Instance.Cam.transform;
				Vector2 cameraDirection = VectorUtil.ToXZ(cameraTransform.forward);
				Vector2 targetDirection = VectorUtil.ToXZ(target.transform.position - cameraTransform.position);
				// On the XZ plane, a positive dot product means the target lies within 90 degrees
				// of the camera's forward direction, so objects behind the camera fail.
				if(Vector3.Dot(cameraDirection.normalized, targetDirection.normalized) > 0f)
				{
					return true;
				}
			}
			return false;
		}

#region Pool
        /// <summary>
        /// Maps the exact component type to its pool. Lookups use typeof(T), so T must be exactly
        /// UISlot or UIPageWindow, or the indexer throws KeyNotFoundException.
        /// </summary>
        static Dictionary<Type, UIPoolType> PoolTypeDict = new Dictionary<Type, UIPoolType>();
        /// <summary>
        /// Static, per pooled type: for each object on loan, the caller type that borrowed it.
        /// Entries are added by SetPool/SetPools, removed by FreePool and printed by
        /// CheckPoolValid.
        /// </summary>
        static Dictionary<Type, Dictionary<UIPoolObject, Type>> PoolLedgerDic = new Dictionary<Type, Dictionary<UIPoolObject, Type>>();
        /// <summary>
        /// Each list holds both lent and free objects; IsUsable tells them apart. Keys are compared
        /// with PoolTypeComparer.
        /// </summary>
        public Dictionary<UIPoolType, List<UIPoolObject>> UIPoolDic = new Dictionary<UIPoolType, List<UIPoolObject>>(new PoolTypeComparer());
        /// <summary>
        /// Target sizes for the slot and page window pools when they are pre-spawned.
        /// </summary>
        int mPreSpawnSlotCount = 100;
        int mPreSpawnWindowCount = 10;
        private void InitUIPool()
        {
            PoolTypeDict[typeof(UISlot)] = UIPoolType.SLOT;
            PoolTypeDict[typeof(UIPageWindow)] = UIPoolType.PAGE_WINDOW;
            // Counts from SLOT through PAGE_WINDOW inclusive and replaces any existing list with a
            // new, empty one.
            for (UIPoolType type = UIPoolType.SLOT; type < UIPoolType.PAGE_WINDOW + 1 ; type++)
            {
                UIPoolDic[type] = new List<UIPoolObject>();
            }

            InitPrespawnUIPool();
        }

        public void InitPrespawnUIPool() //pre spawn 풀 만들어주기
        {
            // Tops each pool up to its target. With 30 slots already present, 70 more are spawned.
            PreSpawnPool(UIPoolType.SLOT, mPreSpawnSlotCount);
            PreSpawnPool(UIPoolType.PAGE_WINDOW, mPreSpawnWindowCount);
        }
        

        /// <summary>
        /// Moves every free 2D object back under this manager; objects still on loan stay where
        /// their borrower put them.
        /// </summary>
        public void CollectUnusedUIPool() //풀 마무리 처리
        {
            for (UIPoolType type = UIPoolType.SLOT; type < UIPoolType.PAGE_WINDOW + 1; type++)
            {
                if (UIPoolDic.ContainsKey(type) == false)
                {
                    continue;
                }

                var pool = UIPoolDic[type];
                for (int i = 0; i < pool.Count; i++)
                {
                    var obj = pool[i];
                    if( obj.IsUsable())
                    {
                        obj.transform.parent = this.transform;
                    }
                }
            }
        }

        private void PreSpawnPool(UIPoolType type, int spawnCount)
        {
            if (UIPoolDic.ContainsKey(type) == false)
            {
                UIPoolDic[type] = new List<UIPoolObject>();
            }
            // When the pool already meets the target, the count is zero or negative and SpawnPool
            // creates nothing.
            SpawnPool(type, spawnCount - UIPoolDic[type].Count);
        }

        public void SpawnPool(UIPoolType type, int count)
        {
            // The prefab name is the enum member name, and the prefab is loaded even when count is
            // zero or less.
            var prefab = ResourceMgr.LoadUIPrefab2D(type.ToString(), false, false);

            var labels = prefab.GetComponentsInChildren<UILabel>(true);
            for (int i = 0; i < labels.Length; i++)
            {
                // Fonts are set on the loaded prefab's labels, including inactive ones, before
                // cloning, so every instance made below carries the last used font.
                labels[i].bitmapFont = OptionData.Instance.GetLastUsedFont();
                labels[i].SetDirty();
            }

            for (int i = 0; i < count; i++)
            {
                var go = Instantiate(prefab);
                var component = go.GetComponent<UIPoolObject>();
                // New instances start free, inactive and under this manager, and are appended to
                // the end of their pool.
                component.SetUsable(true);
                component.gameObject.SetActive(false);
                component.transform.SetParent(this.transform);
                
                UIPoolDic[type].Add(component);
            }
        }

        /// <summary>
        /// Only fills a null reference; a holder that already has an object keeps it. Only the
        /// caller's type U is recorded in the ledger, and postProcess runs last on the object.
        /// </summary>
        public void SetPool<T, U>(ref T pool, U caller, Transform parent, Action<T> postProcess = null) where T : UIPoolObject
        {
            if (pool == null)
            {
                UIPoolType type = PoolTypeDict[typeof(T)];
                // Finds the first free object or spawns one; GetPoolByIndex then marks it lent,
                // parents it under parent and activates it.
                int index = GetUsablePoolIndex(type, parent.transform);
                var poolObj = GetPoolByIndex(UIPoolDic[type], parent, index);
                pool = poolObj as T;
              
                if (type == UIPoolType.SLOT)
                {
                    // Slots are initialised and reset on every loan, so state left from a previous
                    // borrower is cleared.
                    var slot = pool.GetComponent<UISlot>();
                    slot.InitSlot();
                    slot.ResetSlot();
                }

                if (!PoolLedgerDic.ContainsKey(typeof(T)))
                {
                    PoolLedgerDic.Add(typeof(T), new Dictionary<UIPoolObject, Type>());
                }
                // Dictionary.Add throws ArgumentException if this object is still in the ledger
                // for T.
                PoolLedgerDic[typeof(T)].Add(pool, typeof(U));

                if (postProcess != null)
                {
                    postProcess(pool);
                }
            }
        }

        public void SetPool<T, U>(ref T pool, U caller, GameObject parent, Action<T> postProcess = null) where T : UIPoolObject
        {
            // Forwards with the GameObject's transform as parent.
            SetPool(ref pool, caller, parent.transform, postProcess);
        }

        public void SetPool<T, U>(ref T pool, U caller, MonoBehaviour parent, Action<T> postProcess = null) where T : UIPoolObject
        {
            // Forwards with the component's transform as parent.
            SetPool(ref pool, caller, parent.transform, postProcess);
        }

        public void SetPools<T, U>(ref T[] pools, U caller, GameObject parent, int count, Action<T, int> postProcess = null) where T : UIPoolObject
        {
            SetPools(ref pools, caller, parent.transform, count, postProcess);
        }

        public void SetPools<T, U>(ref T[] pools, U caller, MonoBehaviour parent, int count, Action<T, int> postProcess = null) where T : UIPoolObject
        {
            SetPools(ref pools, caller, parent.transform, count, postProcess);
        }

        public void SetPools<T, U>(ref T[] pools, U caller, Transform parent, int count, Action<T, int> postProcess = null) where T : UIPoolObject
        {
            // Fills the array only when pools.IsEmpty() is true, borrowing count objects that all
            // go under the same parent; postProcess gets each object and its index.
            if (pools.IsEmpty())
            {
                pools = new T[count];
                for (int i = 0; i < count; i++)
                {
                    UIPoolType type = PoolTypeDict[typeof(T)];
                    int index = GetUsablePoolIndex(type, parent);
                    var poolObj = GetPoolByIndex(UIPoolDic[type], parent, index);
                    pools[i] = poolObj as T;

                    if (type == UIPoolType.SLOT)
                    {
                        var slot = pools[i].GetComponent<UISlot>();
                        slot.InitSlot();
                        slot.ResetSlot();
                    }

                    if (!PoolLedgerDic.ContainsKey(typeof(T)))
                    {
                        PoolLedgerDic.Add(typeof(T), new Dictionary<UIPoolObject, Type>());
                    }
                    PoolLedgerDic[typeof(T)].Add(pools[i], typeof(U));

                    if (postProcess != null)
                    {
                        postProcess(pools[i], i);
                    }
                }
            }
        }

        public void SetPools<T, U>(ref T[] pools, U caller, GameObject[] parents, Action<T, int> postProcess = null) where T : UIPoolObject
        {
            // A null parents array leaves pools untouched.
            if (parents != null)
            {
                Transform[] transforms = new Transform[parents.Length];
                for (int i = 0; i < parents.Length; i++)
                {
                    transforms[i] = parents[i].transform;
                }
                SetPools(ref pools, caller, transforms, postProcess);
            }
        }

        public void SetPools<T, U>(ref T[] pools, U caller, MonoBehaviour[] parents, Action<T, int> postProcess = null) where T : UIPoolObject
        {
            if (parents != null)
            {
                Transform[] transforms = new Transform[parents.Length];
                for (int i = 0; i < parents.Length; i++)
                {
                    transforms[i] = parents[i].transform;
                }
                SetPools(ref pools, caller, transforms, postProcess);
            }
        }

        public void SetPools<T, U>(ref T[] slots, U caller, Transform[] parents, Action<T, int> postProcess = null) where T : UIPoolObject
        {
            // Unlike the count overload, this runs only when slots is null. It borrows one object
            // per parent and puts each under its matching transform.
            if (slots == null && parents != null)
            {
                int parentCount = parents.Length;
                slots = new T[parentCount];
                for (int i = 0; i < parentCount; i++)
                {
                    UIPoolType type = PoolTypeDict[typeof(T)];
                    int index = GetUsablePoolIndex(type, parents[i]);
                    var slotObj = GetPoolByIndex(UIPoolDic[type], parents[i], index);
                    slots[i] = slotObj as T;

                    if (type == UIPoolType.SLOT)
                    {
                        var slot = slots[i].GetComponent<UISlot>();
                        slot.InitSlot();
                        slot.ResetSlot();
                    }

                    if (!PoolLedgerDic.ContainsKey(typeof(T)))
                    {
                        PoolLedgerDic.Add(typeof(T), new Dictionary<UIPoolObject, Type>());
                    }
                    PoolLedgerDic[typeof(T)].Add(slots[i], typeof(U));

                    if (postProcess != null)
                    {
                        postProcess(slots[i], i);
                    }
                }
            }
        }

        /// <summary>
        /// Linear scan for the first free entry. If every entry is on loan, for example all 100
        /// slots, one more is spawned and its index, 100, is returned.
        /// </summary>
        private int GetUsablePoolIndex(UIPoolType type, Transform parent)
        {
            for (int i = 0; i < UIPoolDic[type].Count; i++)
            {
                if (IsUsablePool(UIPoolDic[type], i))
                {
                    return i;
                }
            }
            //풀의 여유 여부 검사
            SpawnPool(type, 1);
            return UIPoolDic[type].Count - 1;
        }

        private bool IsUsablePool(List<UIPoolObject> list, int index)
        {
            // An out-of-range or null entry counts as not free.
            if(CheckPoolValid(list, index) == false)
            {
                return false;
            }

            if (list[index].IsUsable())
            {
                return true;
            }
            return false;
        }

        private UIPoolObject GetPoolByIndex(List<UIPoolObject> list, Transform parent, int index)
        {
            if (CheckPoolValid(list, index) == false)
            {
                return null;
            }
            // Marked as lent before it is moved, then placed last among its new siblings and
            // activated.
            list[index].SetUsable(false);
            list[index].transform.parent = parent;
            list[index].transform.ResetLocal();
            list[index].transform.SetAsLastSibling();
            list[index].gameObject.SetActive(true);
            return list[index];
        }

        private bool CheckPoolValid<T>(List<T> list, int index) where T : UIPoolObject
        {
            // A bad index logs an error and makes the caller return false or null.
            if (index < 0 || index >= list.Count)
            {
                Debug.LogError("잘못된 index 입니다.");
                return false;
            }

            // A null entry, for example a destroyed pooled object, logs an error and then prints
            // every outstanding loan of every pooled type, each with its borrowing type and the
            // object's type.
            if (list[index] == null)
            {
                Debug.LogErrorFormat("UIPool null 입니다. : {0}", index);
                var iter = PoolLedgerDic.GetEnumerator();
                while (iter.MoveNext())
                {
                    var ledger = iter.Current.Value.GetEnumerator();
                    while (ledger.MoveNext())
                    {
                        Debug.LogErrorFormat("{0}에서 할당한 {1}가 정상적으로 해제되지 않았습니다.", ledger.Current.Value, ledger.Current.Key.GetType());
                    }
                }
                
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null reference does nothing. Otherwise the object is cleaned up and returned,
        /// postProcess sees it, and the caller's reference is cleared.
        /// </summary>
        public static void FreePool<T>(ref T pool, Action<T> postProcess = null) where T : UIPoolObject
        {
            if (pool != null)
            {
                UIPoolType type = PoolTypeDict[typeof(T)];
                FreePool<T>(type, pool);

                if (postProcess != null)
                {
                    postProcess(pool);
                }
                pool = null;
            }

        }

        /// <summary>
        /// Frees each element in order. postProcess gets the element as it was before freeing,
        /// which is null for entries that were already null. Finally the caller's array reference
        /// is cleared.
        /// </summary>
        public static void FreePools<T>(ref T[] slots, Action<T, int> postProcess = null) where T : UIPoolObject
        { 
            if (slots != null)
            {
                for (int i = 0; i < slots.Length; i++)
                {
                    // The callback for each element receives the object that was freed, kept
                    // before FreePool sets the array entry to null.
                    T slot = slots[i];
                    // Uses T's own type to find the pool, so the element type must be an exact key
                    // in PoolTypeDict.
                    FreePool(ref slots[i]);

                    if (postProcess != null)
                    {
                        postProcess(slot, i);
                    }
                    slots[i] = null;
                }
                slots = null;
            }           
        }

        /// <summary>
        /// Type-specific teardown comes first. Slots clear their contents, event listeners and
        /// focus info on their listener, and page windows drop the listeners on their close and
        /// web-help controls.
        /// </summary>
        private static void FreePool<T>(UIPoolType type, T pool) where T : UIPoolObject
        {
            if (type == UIPoolType.SLOT)
            {
                var slot = pool as UISlot;
                slot.FreeSlot();
                GUIHelper.RemoveAllEventListener(slot.Listener);
                UIFocusInfo.RemoveAllFocusInfo(slot.Listener);
            }
            else if (type == UIPoolType.PAGE_WINDOW)
            {
                var window = pool as UIPageWindow;
                GUIHelper.RemoveAllEventListener(window.CloseListener);
                GUIHelper.RemoveAllEventListener(window.WebHelpListener);
            }

            // An object missing from the ledger is still cleaned up and returned; only the ledger
            // removal is skipped.
            if (!PoolLedgerDic.ContainsKey(typeof(T)) || !PoolLedgerDic[typeof(T)].ContainsKey(pool) )
            {
            }
            else
            {
                PoolLedgerDic[typeof(T)].Remove(pool);
            }

            // Common cleanup removes tweeners, focus info, guide info and focus effects from the
            // object.
            GUIHelper.RemoveAllTweener(pool.gameObject);
            UIFocusInfo.RemoveAllFocusInfo(pool.gameObject, false);
            UIGuideInfo.RemoveGuideInfo(pool.gameObject);
            UIFocusFx.RemoveAllFocusFx(pool.gameObject);
            // Marked free only after cleanup and then deactivated, but left under its current
            // parent until CollectUnusedUIPool moves it back.
            pool.SetUsable(true);
            pool.gameObject.SetActive(false);
        }
        #endregion Pool
    }
