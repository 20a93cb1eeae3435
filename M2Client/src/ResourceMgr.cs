/*
 * Loads game assets from Unity Resources or, in patch builds, from asset bundles in the persistent
 * patch folder, and keeps spawned prefab instances in pools for reuse. LoadData picks the source
 * and takes a bundle reference through LoadAssetBundle, which also opens the dependencies listed
 * in the manifest. It releases that reference through UnloadAssetBundle and may store the result
 * in a cache whose entries RemoveUnusedCacheData ages. SpawnObject draws prefabs from that cache
 * and hands out inactive pooled instances before making new ones, and DespawnObject returns them.
 * Scene bundles, saved image bytes, a disk texture cache and optional CSV load profiling sit
 * beside this. The shared Instance is created on demand, and in patch builds its Awake loads the
 * manifest, which any dependency lookup needs.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Profiling;
using Xft;

/// <summary>
/// Pooled objects are parented under this component's transform, and its Update flushes zero-delay
/// despawns, so its GameObject must stay active for DespawnObjectDelay to have any effect.
/// </summary>
public class ResourceMgr : MonoBehaviour
{
	#region Structure
	/// <summary>
	/// Tags each profiling entry that CheckProfile records; it is printed in the Type column of the
	/// CSV log.
	/// </summary>
	public enum LoadingDataType
	{
		LoadData,
		LoadLevel,
		LoadScene,
		SpawnObj,
	}

	/// <summary>
	/// Holds the elapsed time and memory growth of one load, measured from the PrepareProfile
	/// baseline; CheckProfile also reuses an instance as the running total for a name prefix.
	/// </summary>
	public class LoadingData
	{
		public LoadingDataType Type;
		public float ElapsedTime;
		public float HeapMemorySize;
		public float MonoMemorySize;
	}

	/// <summary>
	/// Key for the load cache: the same name requested as two different types gives two separate
	/// entries. Name must not be null, since both GetHashCode and Equals call into it.
	/// </summary>
	private struct CacheKey : IEquatable<CacheKey>
	{
		public readonly Type Type;
		public readonly string Name;

		public CacheKey(Type type, string name)
		{
			Type = type;
			Name = name;
		}

		public override int GetHashCode()
		{
			return Type.GetHashCode() ^ Name.GetHashCode();
		}

		public bool Equals(CacheKey key)
		{
			return Type.Equals(key.Type) && Name.Equals(key.Name);
		}
	}

	/// <summary>
	/// Cache entry whose counter counts cleanup sweeps rather than users: every GetObject refills
	/// it to the maximum, and every IsAliveReference call takes one off. The entry is dropped once
	/// the counter reaches zero. With a maximum of 2, an entry that is not fetched again survives
	/// one sweep and is removed on the second.
	/// </summary>
	private class CacheObject
	{
		UnityEngine.Object mObject;
		int refCount;
		int mMaxRefCount;

		public CacheObject(UnityEngine.Object obj)
		{
			mObject = obj;
			mMaxRefCount = GM2Enum.MAX_CACHE_REF_COUNT;
			// When the configured maximum is 1, objects whose names start with ETC_FX, UI_EFFECT
			// or SE get a maximum of 2, so they outlive one extra sweep without being requested.
			if (mMaxRefCount == 1)
			{
				if (obj.name.StartsWith("ETC_FX") || obj.name.StartsWith("UI_EFFECT") || obj.name.StartsWith("SE"))
				{
					mMaxRefCount++;
				}
			}
			// A new entry starts full, exactly as if it had just been fetched.
			refCount = mMaxRefCount;
		}

		public UnityEngine.Object GetObject()
		{
			refCount = mMaxRefCount;
			return mObject;
		}

		public bool IsAliveReference()
		{
			// Decrements before comparing, so with a maximum of 1 the first sweep after the last
			// fetch already reports the entry as dead.
			return --refCount > 0;
		}
	}
	#endregion //Structure

	#region Variables
	/// <summary>
	/// Appended to lowercase bundle names to form both the file paths and the names looked up in
	/// the manifest.
	/// </summary>
	private const string BundleExtension = ".unity3d";

	/// <summary>
	/// Filled lazily by PersistentDataPath and PersistentPatchPath and then reused for the rest of
	/// the run.
	/// </summary>
	private static string mPersistentDataPath = null;
	private static string mPersistentPatchPath = null;

	/// <summary>
	/// Stays null until LoadAssetBundleManifest succeeds; while it is null, bundles load without
	/// their dependencies and IsValidAssetBundle always answers false.
	/// </summary>
	AssetBundleManifest mAssetBundleManifest = null;

	/// <summary>
	/// Decoded textures keyed by file name; ClearImageFromDisk and RemoveImageFromDisk destroy the
	/// textures they drop.
	/// </summary>
	Dictionary<string, Texture> CachedTextureMap = new Dictionary<string, Texture>();
	/// <summary>
	/// Encoded image bytes keyed by file name, used to rebuild a texture in LoadImageFromDisk;
	/// neither clearing method removes them.
	/// </summary>
	Dictionary<string, byte[]> mSaveImageFiles = new Dictionary<string, byte[]>();
	/// <summary>
	/// Scene bundles keyed by the name exactly as passed in. Unlike mLoadedAssetBundles they carry
	/// no reference count and stay until UnloadLevelBundle or CleanUpResoures.
	/// </summary>
	Dictionary<string, AssetBundle> mLoadedLevelBundles = new Dictionary<string, AssetBundle>();
	/// <summary>
	/// Reference-counted asset bundles keyed by lowercase name without extension.
	/// </summary>
	Dictionary<string, LoadedAssetBundle> mLoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
	/// <summary>
	/// Dependency list recorded when a bundle is first opened, so UnloadDependencies can give back
	/// exactly the references LoadDependencies took.
	/// </summary>
	Dictionary<string, string[]> mDependencies = new Dictionary<string, string[]>();
	/// <summary>
	/// Strong references to objects preloaded for the patch screen, which keeps them loaded even
	/// when their names are excluded from the cache.
	/// </summary>
	List<UnityEngine.Object> mPrepareCachedObjectList = new List<UnityEngine.Object>();
	Dictionary<CacheKey, CacheObject> mCachingData = new Dictionary<CacheKey, CacheObject>();
	/// <summary>
	/// Pool map: prefab name, then type index, then the list of instances made from that prefab;
	/// one name can hold several lists.
	/// </summary>
	Dictionary<string, Dictionary<int, List<GameObject>>> mObjectPool = new Dictionary<string, Dictionary<int, List<GameObject>>>();
	/// <summary>
	/// Despawns requested with no delay, carried out and cleared on the next Update.
	/// </summary>
	List<GameObject> mDelayedDespawnList = new List<GameObject>(16);
	#endregion //Variables

	#region Singleton
	private static ResourceMgr mInstance = null;							/* 싱글톤 */
	public static ResourceMgr Instance										/* 싱글톤 */
	{
		get
		{
			if( mInstance == null )
			{
				// 앱이 종료되는 시점에서 호출되면 오브젝트 생성으로 경고하고 null 리턴한다.				
				if( AppController.ShuttingDown )
				{
					// During shutdown this returns null instead of creating a new manager, so
					// callers reached from teardown code must handle a null Instance.
					Debug.LogError("앱이 종료되고 있는 시점에서 호출 되었습니다.");																return null;
				}
				
				// A manager already in the scene is reused as is; DontDestroyOnLoad is applied
				// here only to a manager this getter creates.
				mInstance = FindObjectOfType(typeof(ResourceMgr)) as ResourceMgr;

				if( mInstance == null )
				{
					GameObject go = new GameObject("_ResourceMgr");
					
					DontDestroyOnLoad(go);
					
					// AddComponent runs Awake right away on the new active object, so the
					// sceneLoaded hook and, in patch builds, the manifest are in place before the
					// instance is returned.
					mInstance = go.AddComponent<ResourceMgr>();
				}
			}

			return mInstance;
		}
	}

	/* 
	20120318
	scene이 바뀔때 ResourceMgr이 destroy 되서 scene 별로 새로 생성되는
	현상으로 씬 변경시 로그인 패킷도 두번 보내지는 버그 수정
	*/
	private void Awake()
	{
		// After each scene load, destroyed objects are pruned out of the pool lists.
		SceneManager.sceneLoaded += OnSceneLoaded;
		if (PatchConfig.IsPatchVersion)
		{
			// The manifest loaded here is what LoadDependencies and IsValidAssetBundle read.
			PatchInitialize();
		}
	}
	#endregion //Singleton
	#region Resource Loads
	/*===========================================================================
	-------------------------------- Resources Loads ----------------------------
	=============================================================================*/
	public UnityEngine.Object Load(string path, Type type)
	{
		UnityEngine.Object go = null;

		// In patch builds the lowercase file name serves as both the bundle name and the asset
		// name: "UI/Shop.prefab" opens shop.unity3d and loads the asset "shop". Other builds pass
		// the path to Resources.Load unchanged.
		if (PatchConfig.IsPatchVersion)
		{
			string name = Path.GetFileNameWithoutExtension(path).ToLower();

			LoadedAssetBundle assetBundle = LoadAssetBundle(name);
			if (assetBundle == null)
			{
				return null;
			}

			go = assetBundle.AssetBundle.LoadAsset(name, type);
		}
		else
		{
			go = Resources.Load(path, type);
		}

		// The release comes after LoadAsset, and bundles are unloaded with Unload(false), so the
		// returned object stays valid even if this drops the bundle's last reference.
		if (PatchConfig.IsPatchVersion)
		{
			// The release uses the same lower-case file name as the bundle loaded above.
			UnloadAssetBundle(Path.GetFileNameWithoutExtension(path).ToLower());
		}

		return go;
	}

	public T LoadData<T>(string name, bool cached = false, bool noErrorLog = false, bool readMemory = false, bool forceLocal = false) where T : UnityEngine.Object
	{
		// Generic wrapper; a loaded object of another type comes back as null through the as cast.
		return LoadData(name, typeof(T), cached, noErrorLog, readMemory, forceLocal) as T;
	}

	public UnityEngine.Object LoadData(string name, Type type, bool cached, bool noErrorLog = false, bool readMemory = false, bool forceLocal = false)
	{
		// A null dirPath makes local loads build their path from the name with GetResourcePath.
		return LoadData(null, name, type, cached, noErrorLog, readMemory, forceLocal);
	}

	public T LoadData<T>(string dirPath, string name, bool cached = false, bool noErrorLog = false, bool readMemory = false, bool forceLocal = false) where T : UnityEngine.Object
	{
		return LoadData(dirPath, name, typeof(T), cached, noErrorLog, readMemory, forceLocal) as T;
	}

	public UnityEngine.Object LoadData(string dirPath, string name, Type type, bool cached, bool noErrorLog = false, bool readMemory = false, bool forceLocal = false)
	{
		// Names rejected by StringExt.IsNullOrEmtpyOrZero return null before any cache lookup or
		// bundle access.
		if (StringExt.IsNullOrEmtpyOrZero(name))
		{
			return null;
		}

		if (PatchConfig.IsPatchVersion)
		{
			// In patch builds the caller's cached flag is ignored and IsCachingData decides by
			// type and name. So LoadBgm's uncached AudioClip request is cached here, while a
			// cached request for a FONT@ name is not.
			cached = IsCachingData(name, type);
		}

		if (cached)
		{
			// A hit refreshes the entry's sweep counter and skips both loaders.
			UnityEngine.Object cachedData = GetCachingData(name, type);
			if (cachedData != null)
			{
				return cachedData;
			}
		}

		UnityEngine.Object data = null;
		bool patchLoaded = false;
		// Source order in patch builds: forceLocal wins, then an applied patch, then built-in
		// Resources when AppConfig.IntRevision is at least PatchConfig.PatchRevision, and
		// otherwise the patch bundle. For example, a revision of 12 against a patch revision of 10
		// loads locally.
		if (PatchConfig.IsPatchVersion)
		{
			if (forceLocal)
			{
				data = LoadDataLocal(dirPath, name, type, noErrorLog);
			}
			else if (PatchConfig.IsApplied)
			{
				data = LoadDataPatch(name, type, noErrorLog, readMemory);
				patchLoaded = true;
			}
			else if (AppConfig.IntRevision >= PatchConfig.PatchRevision)
			{
				data = LoadDataLocal(dirPath, name, type, noErrorLog);
			}
			else
			{
				data = LoadDataPatch(name, type, noErrorLog, readMemory);
				patchLoaded = true;
			}
		}
		else
		{
			data = LoadDataLocal(dirPath, name, type, noErrorLog);
		}

		// Only non-null results are cached, so a failed load is tried again on the next request.
		if (cached && data != null)
		{
			AddCachingData(name, data, type);
		}

		// A successful LoadDataPatch leaves a bundle reference open, and this line releases it.
		// A failed patch load has already released its reference, and local loads take none.
		if (PatchConfig.IsPatchVersion && patchLoaded && data != null)
		{
			UnloadAssetBundle(name);
		}

		return data;
	}

	UnityEngine.Object LoadDataPatch(string name, Type type, bool noErrorLog = false, bool readMemory = false)
	{
		// Takes one bundle reference, which opens the bundle and its dependencies on first use;
		// the asset inside is looked up under the bundle's own name.
		LoadedAssetBundle assetBundle = LoadAssetBundle(name, readMemory);
		if (assetBundle == null)
		{
			return null;
		}

		UnityEngine.Object data = assetBundle.AssetBundle.LoadAsset(name, type);
		if (data == null)
		{
			if (!noErrorLog)
			{
				Debug.LogErrorFormat("Function : LoadData   Error path : {0}", name);
			}
			// The bundle reference is released here, on failure. LoadData releases it only after
			// a successful load.
			UnloadAssetBundle(name);
			return null;
		}

		return data;
	}

	UnityEngine.Object LoadDataLocal(string dirPath, string name, Type type, bool noErrorLog = false)
	{
		string path;
		if (dirPath != null)
		{
			// dirPath is joined without a separator, so it must end in '/', as the Patch/...
			// constants of the callers do.
			path = dirPath + name;
		}
		else
		{
			path = GetResourcePath(name);
		}

		UnityEngine.Object data = Resources.Load(path, type);
		// Textures get a second try under a Textures subfolder: "ICON@SWORD" retries at
		// "Patch/ICON/Textures/ICON@SWORD". This second load is untyped.
		if (data == null && type == typeof(Texture))
		{
			data = Resources.Load(GetResourcePath(name, "Textures"));
		}

		if (data == null)
		{
			if (!noErrorLog)
			{
				Debug.LogErrorFormat("Function : LoadData   Error path : {0}", name);
			}
			return null;
		}

		return data;
	}

	/// <summary>
	/// Reassigns each material's shader to the one Shader.Find returns for the same name. For a
	/// GameObject this covers renderers in the whole hierarchy including inactive ones, Xft
	/// EffectLayer materials, and an FxAddColor on the root only. The data reference is never
	/// replaced, although it is passed by ref.
	/// </summary>
	void ResetShaders(Type type, ref UnityEngine.Object data, bool noErrorLog)
	{
		if (type == typeof(GameObject))
		{
			GameObject go = data as GameObject;
			foreach (Renderer renderer in go.GetComponentsInChildren<Renderer>(true))
			{
				Material[] materials = renderer.sharedMaterials;
				if (materials == null)
				{
					continue;
				}

				for (int i = 0; i < materials.Length; ++i)
				{
					if (materials[i] != null)
					{
						materials[i].shader = Shader.Find(materials[i].shader.name);
					}
				}
			}

			EffectLayer[] layers = go.GetComponentsInChildren<EffectLayer>(true);
			if (layers != null)
			{
				for (int i = 0; i < layers.Length; ++i)
				{
					Material material = layers[i].Material;
					if (material != null)
					{
						material.shader = Shader.Find(material.shader.name);
					}
				}
			}

			FxAddColor addColor = go.GetComponent<FxAddColor>();
			if (addColor != null)
			{
				addColor.Material.shader = Shader.Find(addColor.Material.shader.name);
			}
		}
		else if (type == typeof(Material))
		{
			Material material = data as Material;
			material.shader = Shader.Find(material.shader.name);
		}
	}

	/// <summary>
	/// The same shader refresh for a loose material array; null entries are skipped.
	/// </summary>
	public static void ResetShaders(Material[] materials)
	{
		if (materials == null)
		{
			return;
		}

		for (int i = 0; i < materials.Length; ++i)
		{
			if (materials[i] != null)
			{
				materials[i].shader = Shader.Find(materials[i].shader.name);
			}
		}
	}

	public static void LoadUIScene(string name)
	{
		if (PatchConfig.IsPatchVersion)
		{
			// The SCENE@ prefix forms the bundle name, and GetFileKey strips it again: "Lobby"
			// opens bundle scene@lobby and loads the scene "Lobby". The bundle reference taken on
			// this path is not released here.
			P_LoadUIScene("SCENE@" + name, true);
		}
		else
		{
			SceneManager.LoadScene(name, LoadSceneMode.Additive);
		}
	}

	public static GameObject LoadUIPrefab2D(string name, bool forceLocal = false, bool cached = false)
	{
		// dirPath only matters for local loads; patch loads look up a bundle by name alone.
		const string dirPath = "Patch/UI_PREFAB_2D/";

		return Instance.LoadData<GameObject>(dirPath, name, cached, forceLocal: forceLocal);
	}

	public static GameObject LoadUIPrefab3D(string name, bool cached = false)
	{
		const string dirPath = "Patch/UI_PREFAB_3D/";
		// A missing SkyIsleInfo prefab is loaded without an error log.
		bool noErrorLog = name == "SkyIsleInfo";
		return Instance.LoadData<GameObject>(dirPath, name, cached, noErrorLog: noErrorLog);
	}

	public static GameObject LoadUIPrefab_Page(string name, bool cached = false)
	{
		const string dirPath = "Patch/UI_PREFAB_2D/Page/";

		return Instance.LoadData<GameObject>(dirPath, name, cached);
	}

	public static M2Table LoadTable(string name, bool forceLocal = false)
	{
		const string dirPath = "Patch/Table/";

		// Tables are never cached: cached is false here, and IsCachingData rejects M2Table in
		// patch builds.
		return Instance.LoadData<M2Table>(dirPath, name, false, forceLocal: forceLocal);
	}

	public static TextAsset LoadTextAsset(string dirPath, string name, bool forceLocal = false)
	{
		return Instance.LoadData<TextAsset>(dirPath, name, false, forceLocal: forceLocal);
	}

	private static AudioClip LoadAudioClip(AudioClip clip, string name)
	{
		if (clip == null)
		{
			return null;
		}

		// Clips whose audio data is Unloaded or Failed count as missing; Loading and Loaded clips
		// are returned.
		switch (clip.loadState)
		{
		case AudioDataLoadState.Unloaded:
		case AudioDataLoadState.Failed:
			return null;
		}

		return clip;
	}

	public static AudioClip LoadBgm(string name, bool forceLocal = false)
	{
		const string dirPath = "Patch/Bgm/";

		// readMemory makes a patch load read the whole bundle file into memory with LoadFromMemory
		// instead of opening it from disk.
		var data = Instance.LoadData<AudioClip>(dirPath, name, false, readMemory: true, forceLocal: forceLocal);
		return LoadAudioClip(data, name);
	}

	public static AudioClip LoadSoundEffect(string name)
	{
		const string dirPath = "Patch/SE/";

		AudioClip data = Instance.LoadData<AudioClip>(dirPath, name, true);
		if (data == null)
		{
			return null;
		}

		// A cached clip whose audio data has been unloaded is dropped from the cache and loaded
		// again, once; the second result goes through the same state check.
		switch (data.loadState)
		{
		case AudioDataLoadState.Unloaded:
		case AudioDataLoadState.Failed:
			Instance.RemoveCaching(name, typeof(AudioClip));
			data = Instance.LoadData<AudioClip>(dirPath, name, true);
			break;
		}

		return LoadAudioClip(data, name);
	}

	public static AudioClip LoadUISoundEffect(string name, bool forceLocal = false )
	{
		const string dirPath = "Patch/SE/";

		AudioClip data = Instance.LoadData<AudioClip>(dirPath, name, true, forceLocal: forceLocal );
		if( data == null)
		{
			return null;
		}

		switch ( data.loadState )
		{
		case AudioDataLoadState.Unloaded:
		case AudioDataLoadState.Failed:
			Instance.RemoveCaching(name, typeof(AudioClip));
			data = Instance.LoadData<AudioClip>(dirPath, name, true, forceLocal: forceLocal);
			break;
		}

		return LoadAudioClip(data, name);
	}

	public static SpawnData LoadSpawnData(string name, bool cached = false)
	{
		const string dirPath = "Patch/SpawnData/";

		TextAsset textAsset = Instance.LoadData<TextAsset>(dirPath, name, cached);
		if( textAsset == null )
		{
			Debug.LogErrorFormat("SpawnData is Null - {0}", name);
			return null;
		}

		// Parses the text asset as XML into SpawnData; a missing text asset never reaches the
		// parser.
		return XmlUtil.LoadFromTextAsset<SpawnData>(textAsset);
	}

	public static SkillFxData LoadSkillData(string name, string parentFolderName, bool cached = false)
	{
		string dirPath = "Patch/SkillFx/";
		// An optional parent folder nests the local path, e.g. "Patch/SkillFx/Boss/".
		if(!string.IsNullOrEmpty(parentFolderName))
		{
			dirPath = dirPath + parentFolderName + "/";
		}

		return Instance.LoadData<SkillFxData>(dirPath, name, cached);
	}
	
	public static WorldMapCamData LoadWorldMapCamData(string name)
	{
		const string dirPath = "Patch/WORLDMAP/";

		return Instance.LoadData<WorldMapCamData>(dirPath, name, false);
	}

	public static T LoadComponentInData<T>(string dirPath, string name, bool cached = false)
	{
		GameObject go = Instance.LoadData<GameObject>(dirPath, name, cached);
		// A missing prefab returns the default value.
		if (go == null)
		{
			return default(T);
		}
		// GetComponent runs on the prefab asset, not on an instance.
		return go.GetComponent<T>();
	}

	/**
	* 텍스처를 로드한다.
	*/
	public static Texture LoadTexture(string name, bool forceLocal = false, bool cached = false, bool noErrorLog = false)
	{
		// No dirPath is given, so local loads use GetResourcePath and get the Textures fallback of
		// LoadDataLocal.
		return Instance.LoadData<Texture>(name, cached, noErrorLog: noErrorLog, forceLocal: forceLocal);
	}

	public static Material LoadMaterial(string name, bool cached = false)
	{
		return Instance.LoadData<Material>(name, cached);
	}

	/// <summary>
	/// Running totals of load and spawn time in seconds, fed by UpdateAnimTime and UpdateSpawnTime
	/// and zeroed by ResetCheckLoadingTime.
	/// </summary>
	public static float TotalAnimationLoadTime = 0.0f;
	public static float TotalM2ObjectSpawnObjectTime = 0.0f;
	public static float TotalOtherSpawnObjectTime = 0.0f;

	public static void ResetCheckLoadingTime()
	{
		TotalAnimationLoadTime = 0.0f;
		TotalM2ObjectSpawnObjectTime = 0.0f;
		TotalOtherSpawnObjectTime = 0.0f;
	}

	public static void LogCheckLoadingTime()
	{
	}

	public static void UpdateAnimTime(float time)
	{
		TotalAnimationLoadTime += time;
	}

	public static void UpdateSpawnTime(float time, int type)
	{
		// A negative type index, such as SpawnObject's default of -1, counts as an other spawn;
		// zero and above count as M2 object spawns.
		if (type < 0)
		{
			TotalOtherSpawnObjectTime += time;
		}
		else
		{
			TotalM2ObjectSpawnObjectTime += time;
		}
	}

	public static AnimationClip LoadAnimation(string name)
	{
		// Loads without a caching request and with error logging off. In patch builds
		// IsCachingData still caches clips, except those named MON_, PCF_ANIM@ and PCM_ANIM@.
		return Instance.LoadData<AnimationClip>(name, false, true);
	}

	public static SkyLightmapData LoadSkyLightmapData(string name, string mood)
	{
		string legacyName = GetFileKey(name);
	
		// Built from the part after '@': name "MAP@FOREST" with mood "NIGHT" gives
		// "LIGHTMAP@FOREST_NIGHT".
		string dataName = string.Format("LIGHTMAP@{0}_{1}", legacyName, mood);
		SkyLightmapData loadedData = Instance.LoadData<SkyLightmapData>("Patch/LIGHTMAP/", dataName, false);

		// A missing mood-specific lightmap falls back to the DEFAULT variant.
		if (loadedData == null && mood != "DEFAULT")
		{
			loadedData = Instance.LoadData<SkyLightmapData>("Patch/LIGHTMAP/", string.Format("LIGHTMAP@{0}_{1}", legacyName, "DEFAULT"), false);
		}

		return loadedData;
	}

	public static bool HaveMakedImageFromDisk(string fileName)
	{
		// Checks only for the key; the stored texture may already have been destroyed.
		if (Instance.CachedTextureMap.ContainsKey(fileName) == true)
		{
			return true;
		}

		return false;
	}

	public static bool LoadImageFromDisk(string fileName, out Texture image)
	{
		// A key whose texture has been destroyed is rebuilt from the saved bytes and stored back.
		// A key missing from the map returns false even when bytes are saved for it.
		if (Instance.CachedTextureMap.ContainsKey(fileName) == true)
		{
			Texture cacheTex = Instance.CachedTextureMap[fileName];
			if( cacheTex != null )
			{
				image = cacheTex;
			}
			else
			{
				image = Instance.LoadImageFromDisk(fileName) as Texture;
				if (image == null)
				{
					return false;
				}

				Instance.CachedTextureMap[fileName] = image;
			}

			return true;
		}

		image = null;
		return false;
	}

	public static void ClearImageFromDisk(bool OnlyMemory = true)
	{
		// Destroys every texture in the map, including ones handed in through SaveImageFromDisk;
		// the saved bytes remain.
		foreach (var each in Instance.CachedTextureMap)
		{
			Destroy(each.Value);
		}
		
		Instance.CachedTextureMap.Clear();
	}

	public static void SaveImageFromDisk(string fileName, Texture2D image)
	{
		byte[] buffer;
		// The encoding follows whether ".png" appears anywhere in the name; any other name is
		// saved as JPG.
		if (fileName.Contains(".png"))
		{
			buffer = image.EncodeToPNG();
		}
		else
		{
			buffer = image.EncodeToJPG();
		}

		if (buffer == null)
		{
			return;
		}

		Instance.SaveImageFromDisk(fileName, buffer);
		// The caller's texture itself goes into the map, so later clearing or removal destroys it.
		Instance.CachedTextureMap[fileName] = image;
	}

	public static void RemoveImageFromDisk(string fileName)
	{
		if (Instance.CachedTextureMap.ContainsKey(fileName) == true)
		{
			Destroy(Instance.CachedTextureMap[fileName]);
			Instance.CachedTextureMap.Remove(fileName);
		}
	}

	object LoadImageFromDisk(string fileName)
	{
		if (StringExt.IsNullOrEmtpyOrZero(fileName) || mSaveImageFiles.ContainsKey(fileName) == false)
		{
			return null;
		}

		// The 2x2 size is a placeholder; LoadImage resizes the texture to the decoded image, and a
		// decode failure returns null.
		Texture2D texture = new Texture2D(2, 2);
		if (texture.LoadImage(mSaveImageFiles[fileName]))
		{
			return texture;
		}

		return null;
	}

	void SaveImageFromDisk(string fileName, byte[] imageData)
	{
		if (StringExt.IsNullOrEmtpyOrZero(fileName) || imageData == null)
		{
			return;
		}

		// Saving again under the same name replaces the earlier bytes.
		mSaveImageFiles[fileName] = imageData;
	}
	#endregion //Resource Loads

	#region Scene Loads

	/// <summary>
	/// Result of the most recent F_LoadLevelBundle, since a coroutine cannot return a value; read
	/// it after yielding on F_LoadLevel.
	/// </summary>
	public bool LoadLevelSuccess { get; private set; }

	public IEnumerator F_LoadLevel(string name, bool useAdditive = false)
	{
		yield return F_LoadLevelBundle(name);

		if ( LoadLevelSuccess == false )
		{
			yield break;
		}

		// "LEVEL@Town" loads the scene "Town".
		string sceneName = GetFileKey(name);

		if ( useAdditive == true )
		{
			SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
		}
		else
		{
			SceneManager.LoadScene(sceneName);
		}
	}

	IEnumerator F_LoadLevelBundle(string name)
	{
		// An already loaded bundle counts as success without touching the file again.
		if (mLoadedLevelBundles.ContainsKey(name))
		{
			LoadLevelSuccess = true;
			yield break;
		}

		string path = GetResourcePath(name);

		string url = string.Format("{0}/Android/{1}.unity3d", Application.streamingAssetsPath, path);

		using (WWW www = new WWW(url))
		{
			yield return www;

			// Success needs both an empty error and a non-null bundle; a null bundle without an
			// error ends as a failure with no log.
			if (string.IsNullOrEmpty(www.error) )
			{
				if (www.assetBundle != null)
				{
					mLoadedLevelBundles.Add(name, www.assetBundle);
					LoadLevelSuccess = true;
					yield break;
				}
			}
			else 
			{
				Debug.LogErrorFormat("F_LoadLevelBundle Failed. url : {0}, error {1}", url, www.error );
			}
		}

		LoadLevelSuccess = false;
	}

	public void UnloadLevelBundle( string name )
	{
		AssetBundle assetBundle = null;
		if( mLoadedLevelBundles.TryGetValue(name, out assetBundle ) == false )
		{
			return;
		}
		//세이브 풀은 false
		assetBundle.Unload(false);
		// Unload(false) keeps assets already taken from the bundle; only the bundle and its map
		// entry go.
		mLoadedLevelBundles.Remove(name);
	}

	public void P_LoadLevel(string name, bool useAdditive = false )
	{
		bool result = P_LoadLevelBundle(name);
		if (result == false)
		{
			return;
		}

		string sceneName = GetFileKey(name);

		if (useAdditive == true)
		{
			SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
		}
		else
		{
			SceneManager.LoadScene(sceneName);
		}
	}
	
	bool P_LoadLevelBundle(string name)
	{
		if (mLoadedLevelBundles.ContainsKey(name))
		{
			return true;
		}

		string path = name.ToLower();
		string assetBundlePath = PersistentPatchLevelPath + path + BundleExtension;	
	
		AssetBundle assetBundle = AssetBundle.LoadFromFile(assetBundlePath);
		if ( assetBundle != null )
		{
			mLoadedLevelBundles.Add(name, assetBundle);
		}
		else
		{
			return false;
		}

		return true;
	}

	public static bool P_LoadUIScene(string name, bool useAdditive = false )
	{
		//UI_ Scene 부터 이름이 유효하지 않음.
		LoadedAssetBundle assetBundle = Instance.LoadAssetBundle(name);
		// Going through LoadAssetBundle opens the bundle's manifest dependencies on the first
		// reference; the reference is not given back in this method.
		if (assetBundle == null)
		{
			return false;
		}
	
		string sceneName = GetFileKey(name);
		if (useAdditive == true)
		{
			SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
		}
		else
		{
			SceneManager.LoadScene(sceneName);
		}

		return true;
	}

	#endregion //Scene loads

	#region Patch
	/*===========================================================================
	-------------------------------------- Patch --------------------------------
	=============================================================================*/
	/// <summary>
	/// 데이터 경로
	/// </summary>
	public static string PersistentDataPath
	{
		get
		{
			if (mPersistentDataPath == null)
			{
				// Resolved once and cached for the rest of the run.
				mPersistentDataPath = GFileUtility.GetInternalPersistentDataPath();
			}
			return mPersistentDataPath;
		}
	}

	/// <summary>
	/// 패치 경로
	/// </summary>
	public static string PersistentPatchPath
	{
		get
		{
			if (mPersistentPatchPath == null)
			{
				// Ends in a slash, so the derived paths below simply append to it.
				mPersistentPatchPath = PersistentDataPath + "/Patch/";
			}
			return mPersistentPatchPath;
		}
	}

	public static string PersistentDataTextureCachePath
	{
		get
		{
			// Rebuilt on every call, unlike the two cached paths above.
			return PersistentDataPath + "/TextureCache/";
		}
	}

	public static string PersistentPatchLevelPath
	{
		get
		{
			return PersistentPatchPath + "level/";
		}
	}

	/// <summary>
	/// 패치 다운로드 경로
	/// </summary>
	public static string TempDownloadPath
	{
		get
		{
			return PersistentPatchPath + "Download/";
		}
	}

	/// <summary>
	/// 이미지 경로
	/// </summary>
	public static string WebtoonFolderPath
	{
		get
		{
			return string.Format("{0}/{1}/",
				PersistentDataPath,
				"patchimage");

		}
	}

	/// <summary>
	/// 이미지 다운로드 경로
	/// </summary>
	public static string WebtoonDownloadPath
	{
		get
		{
			return string.Format("{0}{1}.zip",
				WebtoonFolderPath,
				"patchimage");
		}
	}
	/// <summary>
	/// 영상 폴더 경로
	/// </summary>
	public static string MovieFolderPath
	{
		get
		{
			//패치 버전인지
			if (PatchConfig.IsPatchVersion)
			{
				// Patch builds read movies from the patch folder; other builds read them from a
				// fixed ZH_TW folder under streaming assets.
				return string.Format("{0}/{1}/",
				PersistentPatchPath,
				"movie");
			}
			else
			{
				return string.Format("{0}/{1}/{2}/",
				Application.streamingAssetsPath,
				"movie",
				"ZH_TW");
			}
		}
	}
	/// <summary>
	/// 영상 다운로드 경로
	/// </summary>
	public static string MovieDownloadPath
	{
		get
		{
			return string.Format("{0}{1}.zip",
				MovieFolderPath,
				"movie");
		}
	}

	public void PatchInitialize()
	{
		// The manifest is loaded first, since dependency loading and the damaged-file check read
		// it.
		LoadAssetBundleManifest();
		PrepareShaders();
	}

	/// <summary>
	/// 미리 캐싱할 쉐이더 목록
	/// </summary>
	void PrepareShaders()
	{
	}

	/// <summary>
	/// 패치할 화면을 그리는데 필요한 리소스 로딩
	/// </summary>
	public void PreparePatchResources()
	{
		// Each call takes an extra bundle reference before LoadData takes and releases its own, so
		// these bundles stay open after loading.
		PrepareCachingAssetBundle("Common", "UIAtlas");
		PrepareCachingAssetBundle("AbyssalTower", "UIAtlas");
		PrepareCachingAssetBundle("StatusIcon", "UIAtlas");
		PrepareCachingAssetBundle("SkillIcon", "UIAtlas");
		PrepareCachingAssetBundle("FONT@M2Font");

		// These two bundles are opened without a matching release, so they stay resident until
		// CleanUpResoures.
		LoadAssetBundle("etc_fx@textures");
		LoadAssetBundle("skybox@env");
	}

	void PrepareCachingAssetBundle(string objectName, string folderName = null)
	{
		LoadAssetBundle(objectName);

		UnityEngine.Object o = null;
		if (StringExt.IsNullOrEmtpyOrZero(folderName))
		{
			// Requests caching, but in patch builds IsCachingData decides. FONT@ names are not
			// cached, so mPrepareCachedObjectList is what keeps the font object referenced.
			o = LoadData(objectName, typeof(UnityEngine.Object), true);
		}
		else
		{
			o = LoadData(folderName, objectName, typeof(UnityEngine.Object), true);
		}
		if (o != null)
		{
			mPrepareCachedObjectList.Add(o);
		}
	}

	public void CleanUpResoures()
	{
		// Tears down world and UI objects first, then drops caches and pools, and then unloads
		// every bundle regardless of its reference count.
		if (WorldMgr.Instance != null)
		{
			WorldMgr.Instance.CleanUpWorldController();
		}

		if (UIMgr.Instance != null)
		{
			UIMgr.Instance.ClearPool();
			UIMgr.Instance.InitPrespawnUIPool();
		}

		SceneLoadManager.Instance.RemoveAllUIScenes();
		PageSystem.DestroyInstance();

		mPrepareCachedObjectList.Clear();
		mCachingData.Clear();
		ClearPool();

		// Reference counts are discarded wholesale; a later UnloadAssetBundle for any of these
		// names finds no entry and does nothing unless the bundle was reopened.
		foreach (var each in mLoadedAssetBundles)
		{
			each.Value.AssetBundle.Unload(false);
			each.Value.AssetBundle = null;
		}
		mLoadedAssetBundles.Clear();
		mDependencies.Clear();

		foreach (var each in mLoadedLevelBundles)
		{
			each.Value.Unload(false);
		}
		mLoadedLevelBundles.Clear();

		CharacterAnimationSystem.CleanUpAnimationCache();
		// Frees the assets left behind by the Unload(false) calls above once nothing references
		// them.
		Resources.UnloadUnusedAssets();
	}

	public LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName)
	{
		LoadedAssetBundle bundle = null;
		// Lookup only; the reference count is unchanged.
		mLoadedAssetBundles.TryGetValue(assetBundleName.ToLower(), out bundle);
		return bundle;
	}

	/// <summary>
	/// 다운로드된 파일들을 관리할 어셋 번들을 로딩함
	/// </summary>
	void LoadAssetBundleManifest()
	{
		//에셋 번들을 생성하지 않은 최초 실행인지
		int patchVersion = PatchConfig.CurrentPatchVersion;
		// The manifest bundle file is named by the patch version number with no extension; version
		// 37, for example, reads Patch/37.
		string assetBundlePath = PersistentPatchPath + patchVersion;

		//최초실행 또는 해당 파일이 없음
		if( patchVersion <= 0 || !File.Exists(assetBundlePath))
		{
			return;
		}

		AssetBundle assetBundle = AssetBundle.LoadFromFile(assetBundlePath);
		// The bundle is unloaded with false right away, which leaves the extracted manifest object
		// usable.
		mAssetBundleManifest = assetBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
		assetBundle.Unload(false);
	}

	/// <summary>
	/// 나 AssetBundle(assetBundleName)을 쓰겠어
	/// 해당 함수를 마지막에 sUnloadAssetBundle(this.name) 해줘야함.
	/// 지금은 Load 함수 내 마지막에 해주고 있음.
	/// </summary>
	/// <param name="assetBundleName"></param>
	LoadedAssetBundle LoadAssetBundle(string assetBundleName, bool readMemory = false)
	{
		string assetBundleNameLower = assetBundleName.ToLower();

		LoadedAssetBundle bundle = LoadAssetBundleInternal(assetBundleNameLower, readMemory);
		// Dependencies are opened only when this call created the entry, and later references to
		// the same bundle reuse them. If the entry is new and its count is 1, each dependency
		// gains one reference; a second call brings the count to 2 and skips them.
		if (bundle != null && bundle.ReferencedCount == 1)
		{
			LoadDependencies(assetBundleNameLower, readMemory);
		}

		return bundle;
	}

	/// <summary>
	/// Function : LoadAssetBundleInternal
	/// Content : 에셋번들을 로딩해서 해당 에셋번들 인스턴스 리턴
	/// Param : string assetBundleName	번들명
	/// Return : 에셋번들 인스턴스
	/// </summary>
	/// <param name="assetBundleName"></param>
	/// <param name="readMemory"></param>
	/// <returns></returns>
	LoadedAssetBundle LoadAssetBundleInternal(string assetBundleName, bool readMemory = false)
	{
		LoadedAssetBundle bundle = null;
		mLoadedAssetBundles.TryGetValue(assetBundleName, out bundle);

		if (bundle != null)
		{
			// An open bundle just gains a reference; a fresh entry takes its starting count from
			// the LoadedAssetBundle constructor.
			bundle.ReferencedCount += 1;
			return bundle;
		}

		string filePath = PersistentPatchPath + assetBundleName + BundleExtension;
		if (readMemory)
		{
			bundle = LoadAssetBundleFromMemory(filePath);
		}
		else
		{
			bundle = LoadAssetBundleFromFile(filePath);
		}

		if (bundle == null)
		{
			return null;
		}

		mLoadedAssetBundles.Add(assetBundleName, bundle);
		return bundle;
	}

	/// <summary>
	/// Function : LoadAssetBundleFromFile
	/// Content : 주어진 경로로 부터 에셋번들을 파일에서 읽어들여 리턴
	/// Param : string filePath	번들경로
	/// Return : 에셋번들
	/// </summary>
	/// <param name="filePath"></param>
	/// <returns></returns>
	LoadedAssetBundle LoadAssetBundleFromFile(string filePath)
	{
		if (!File.Exists(filePath))
		{
			// The file name with its extension matches the form of the manifest entries that
			// AssetBundleValidCheck searches.
			AssetBundleValidCheck(Path.GetFileName(filePath) );
			return null;
		}

		//반환되는 번들
		LoadedAssetBundle bundle = new LoadedAssetBundle(AssetBundle.LoadFromFile(filePath));
		// A null load is retried once before giving up with an error log.
		if (bundle.AssetBundle == null)
		{
			bundle = new LoadedAssetBundle(AssetBundle.LoadFromFile(filePath));
			if (bundle.AssetBundle == null)
			{
				Debug.LogErrorFormat("AssetBundle : reload failed!! filePath : {0}", filePath);
				return null;
			}
		}

		return bundle;
	}

	LoadedAssetBundle LoadAssetBundleFromMemory(string filePath)
	{
		if (File.Exists(filePath) == false)
		{
			AssetBundleValidCheck(Path.GetFileName(filePath));
			return null;
		}

		// The whole file is held in a managed array while the bundle is built from it.
		byte[] buffer = File.ReadAllBytes(filePath);

		LoadedAssetBundle bundle = new LoadedAssetBundle(AssetBundle.LoadFromMemory(buffer));
		if (bundle.AssetBundle == null)
		{
			bundle = new LoadedAssetBundle(AssetBundle.LoadFromMemory(buffer));
			if (bundle.AssetBundle == null)
			{
				Debug.LogErrorFormat("AssetBundle : reload failed!! filePath : {0}", filePath);
				return null;
			}
		}

		return bundle;
	}

	/// <summary>
	/// A missing bundle raises the damaged-files dialog only while the main loading page is shown,
	/// and only if the manifest lists that bundle; the dialog's button returns to the title screen.
	/// </summary>
	void AssetBundleValidCheck(string assetbundleName )
	{
		//에셋 번들이 로딩 되지 않은 파일 인가.
		if (M2.UI.GetCurrentPageKind() == UIPageKind.Main_Loading && IsValidAssetBundle(assetbundleName))
		{
			string text = M2Util.OutputString(M2StrID.DIALOG_PATCH_FILES_DAMAGED, StringType.UI, true);
			int button = (int)DialogButtonType.Positive;
			int type = (int)DialogType.NORMAL;
			int priority = (int)PriorityType.Critical;
		
			// The callback delegate is created once and shared by every dialog.
			if( VoidDelegate_GoTitle == null )
			{
				VoidDelegate_GoTitle = (GameObject obj) => { GameManager.Instance.ReturnToTitle(); };
			}

			UILoading.ShowDialog(text, (DialogButtonType)(button), (DialogType)(type), (PriorityType)priority, VoidDelegate_GoTitle, null);
		}
	}

	static UIEventListener.VoidDelegate VoidDelegate_GoTitle = null;

	bool IsValidAssetBundle(string assetbundleName)
	{
		//에셋번들이 매니페스트에 등록되어있는가?
		if (mAssetBundleManifest == null)
		{
			return false;
		}

		// Linear scan over every bundle name in the manifest on each call.
		foreach (string each in mAssetBundleManifest.GetAllAssetBundles())
		{
			if (each == assetbundleName)
				return true;
		}

		return false;
	}



	/// <summary>
	/// Function : LoadDependencies
	/// Content : 어셋번들 종속성을 리로딩한다.
	/// Param : string assetBundleName	번들명
	/// </summary>
	/// <param name="assetBundleName"></param>
	/// <param name="readMemory"></param>
	void LoadDependencies(string assetBundleName, bool readMemory = false)
	{

		//매니페스트 체크
		if (mAssetBundleManifest == null)
		{
			return;
		}

		string assetBundleNameExt = assetBundleName + BundleExtension;
		// GetAllDependencies returns the full dependency chain, so one level of loading here opens
		// every bundle needed without recursion.
		string[] dependencies = mAssetBundleManifest.GetAllDependencies(assetBundleNameExt);

		if ( dependencies.Length == 0 )
		{
			return;
		}

		for (int i = 0; i < dependencies.Length; ++i)
		{
			dependencies[i] = Path.GetFileNameWithoutExtension(dependencies[i]);
		}

		// If the name is already present, the first recorded list is kept.
		if (!mDependencies.ContainsKey(assetBundleName))
		{
			mDependencies.Add(assetBundleName, dependencies);
		}

		for (int i = 0; i < dependencies.Length; i++)
		{
			string dependency = dependencies[i];
			if (string.IsNullOrEmpty(dependency))
			{
				continue;
			}
			// Each dependency gains exactly one reference per first load of the parent, which
			// UnloadDependencies later returns.
			LoadAssetBundleInternal(dependency, readMemory);
		}
	}


	/// <summary>
	/// 나 AssetBundle(assetBundleName) 쓰는것 끝냄, 혹은 메모리에서 내려도됨.
	/// </summary>
	/// <param name="assetBundleName"></param>
	public void UnloadAssetBundle(string assetBundleName)
	{
		string assetBundleNameLower = assetBundleName.ToLower();
		// Dependencies are released only when the bundle itself reaches zero, mirroring the
		// first-load rule of LoadAssetBundle.
		bool removeFlag = UnloadAssetBundleInternal(assetBundleNameLower);
		if (removeFlag)
		{
			UnloadDependencies(assetBundleNameLower);
		}
	}

	/// <summary>
	/// Function : UnloadAssetBundleInternal
	/// Content : 어셋번들을 메모리에서 언로딩한다.
	/// Param : string assetBundleName	번들명
	/// Return : 참조카운트가 0이 됫으면 true, 나머지는 false
	/// </summary>
	/// <param name="assetBundleName"></param>
	bool UnloadAssetBundleInternal(string assetBundleName)
	{
	
		LoadedAssetBundle bundle = GetLoadedAssetBundle(assetBundleName);
		if (bundle == null)
		{
			return false;
		}

		// At zero the bundle is unloaded with false and forgotten; a name that is not open returns
		// false and changes nothing.
		if (--bundle.ReferencedCount == 0)
		{
		
			if( bundle.AssetBundle != null )
			{
				bundle.AssetBundle.Unload(false);
				bundle.AssetBundle = null;
			}

			mLoadedAssetBundles.Remove(assetBundleName);

			return true;
		}
	
		return false;
	}

	/// <summary>
	/// Function : UnloadDependencies
	/// Content : 어셋번들간의 종속성을 언로딩한다.
	/// Param : string assetBundleName	번들명
	/// </summary>
	/// <param name="assetBundleName"></param>
	void UnloadDependencies(string assetBundleName)
	{
		string[] dependencies = null;
		if (!mDependencies.TryGetValue(assetBundleName, out dependencies))
		{
			return;
		}

		for (int i = 0; i < dependencies.Length; i++)
		{
			// One decrement per dependency, matching the single increment made at load.
			UnloadAssetBundleInternal(dependencies[i]);
		}
		mDependencies.Remove(assetBundleName);
	}
	#endregion //Patch

	#region caching
	/// <summary>
	/// 캐슁 정리
	/// </summary>
	/// Particle이나 FX object같은경우 Destory가 되어서는 안된다고 판단됨. 더이상 썻으면 Destroy가 실행되어야 한다. 
	public void RemoveUnusedCacheData(bool errorLog = true)
	{
		// Keys are gathered first because the dictionary cannot be modified while it is
		// enumerated. Every entry is aged by one on each sweep, including entries that are kept.
		List<CacheKey> listDelay = new List<CacheKey>();
		foreach (var cache in mCachingData)
		{
			if (cache.Value.IsAliveReference() == false)
			{
				listDelay.Add(cache.Key);
			}
		}

		for (int i = 0; i < listDelay.Count; ++i)
		{
			// An entry is removed only when the pool for its name could be emptied, and a name
			// with no pool is removed at once. The type half of the key is ignored here.
			if ( RemoveUnusedPool(listDelay[i].Name, errorLog ) )
			{
				mCachingData.Remove(listDelay[i]);
			}
		}
	}
	
	bool RemoveUnusedPool(string name, bool errorLog)
	{
		Dictionary<int, List<GameObject>> dic;
		if (mObjectPool.TryGetValue(name, out dic))
		{
			bool delete = true;
			foreach (var each in dic)
			{
				List<GameObject> list = each.Value;
				// Walks backward so RemoveAt does not skip the next element.
				for (int i = list.Count - 1; i >= 0; --i)
				{
					if (list[i] == null)
					{
						if (errorLog) { Debug.LogErrorFormatNoStackTrace("already delete - {0}", name); }
						list.RemoveAt(i);
						continue;
					}

					M2SpawnObject pool = list[i].GetComponent<M2SpawnObject>();
					// A spawned instance stays and keeps the whole pool, and with it the cache
					// entry, alive; idle instances are destroyed even then.
					if (pool != null && pool.IsSpawned == true)
					{
						delete = false;
						if (errorLog && GM2Enum.MAX_CACHE_REF_COUNT > 2) { Debug.LogErrorFormatNoStackTrace("no delete - {0}", name); }
						
					}
					else
					{
						GameObject.Destroy(list[i].gameObject);
						list.RemoveAt(i);
					}
				}
			}
			

			if (delete == true)
			{
				mObjectPool.Remove(name);
				return true;
			}
			return false;
		}
		// Having no pool for this name counts as nothing left to clean.
		return true;
	}	

	bool IsCachingData(string name, Type type)
	{
		// Caching policy for patch builds: tables are never cached; animation clips are cached
		// except MON_, PCF_ANIM@ and PCM_ANIM@ names; other types are cached except LOADINGIMAGE@
		// and FONT@ names and PageSystem.
		if (type == typeof(M2Table) || type == typeof(LocalizeStringTable))
		{
			return false;
		}

		if( type == typeof(AnimationClip) )
		{
			//몬스터 애니메이션과 캐릭터 외형 애니메이션은 메모리 최적화를 위해 캐싱하지 않음
			if ( name.StartsWith("MON_") == true || name.StartsWith("PCF_ANIM@") == true || name.StartsWith("PCM_ANIM@") == true )
			{
				return false;
			}
		}
		else
		{
			if ( name.StartsWith("LOADINGIMAGE@") == true )
			{
				return false;
			}

			if (name.StartsWith("FONT@") == true)
			{
				return false;
			}

			if (name == "PageSystem")
			{
				return false;
			}
		}
	
		return true;
	}

	public void RemoveCaching(string name, Type type)
	{
		// Drops only the cache entry; any pool for the name is untouched.
		CacheKey key = new CacheKey(type, name);
		mCachingData.Remove(key);
	}

	void AddCachingData(string name, UnityEngine.Object addData, Type type)
	{
		CacheKey key = new CacheKey(type, name);
		// An existing entry wins, and its counter is not refreshed.
		if (mCachingData.ContainsKey(key))
		{
			return;
		}
		
		mCachingData.Add(key, new CacheObject(addData) );
	}

	UnityEngine.Object GetCachingData(string name, Type type)
	{
		CacheObject data;
		CacheKey key = new CacheKey(type, name);
		if (mCachingData.TryGetValue(key, out data))
		{
			// Returning the object refills its sweep counter.
			return data.GetObject();
		}

		return null;
	}
	#endregion //caching

	#region Event	
	void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
	{
		// Removes destroyed objects from every pool list; empty lists and name entries are kept.
		foreach (var each0 in mObjectPool)
		{
			foreach (var each in each0.Value)
			{
				List<GameObject> list = each.Value;
				for (int i = list.Count - 1; i >= 0; --i)
				{
					if (list[i] == null)
					{
						list.RemoveAt(i);
					}
				}
			}
		}
	}
	
	#endregion //Event

	#region Public Pool
	/*===========================================================================
	-------------------------------------- Pool ---------------------------------
	=============================================================================*/
	public GameObject SpawnObject(string name, int typeIndex = -1, bool pooledOnly = false, string dirPath = null, bool forceLocal = false)
	{
		float time = Time.realtimeSinceStartup;

		// PrepareObjectPool also refreshes the cache counter for this name, which keeps the prefab
		// cached while instances are spawned from it.
		List<GameObject> pool = PrepareObjectPool(name, typeIndex);

		// Reuses an inactive instance not flagged as spawned, scanning from the end of the list;
		// destroyed and active instances are passed over.
		for (int i = pool.Count - 1; i >= 0; --i)
		{
			var go = pool[i];
			if (go == null)
			{
				continue;
			}

			if (go.activeSelf)
			{
				continue;
			}

			var spawnObj = go.SafeGetComponent<M2SpawnObject>();
			if (spawnObj.IsSpawned == false)
			{
				go.SetActive(true);
				spawnObj.IsSpawned = true;

				UpdateSpawnTime(Time.realtimeSinceStartup - time, typeIndex);
				return go;
			}
		}

		// With pooledOnly, nothing is loaded or instantiated.
		if (pooledOnly)
		{
			return null;
		}

		// Requests caching, so growing the pool again does not reload the prefab.
		UnityEngine.Object prefab = LoadData(dirPath, name, typeof(GameObject), true, forceLocal: forceLocal);
		if (prefab == null)
		{
			Debug.LogErrorFormat("Function : SpawnObject  Content : LoadData failed  Error path : {0}", name);
			return null;
		}

		GameObject spawnedGo = Instantiate(prefab) as GameObject;
		if (spawnedGo == null)
		{
			Debug.LogErrorFormat("Function : SpawnObject  Content : Instantiate failed  Error path : {0}", name);
			return null;
		}

		// New instances live under the manager's transform and carry the pool name, and
		// SetParentPoolList ties each one to the list it came from.
		spawnedGo.transform.SetParent(this.transform);
		spawnedGo.name = name;
		spawnedGo.SetActive(true);
		pool.Add(spawnedGo);

		var addPool = spawnedGo.SafeGetComponent<M2SpawnObject>();
		addPool.IsSpawned = true;
		addPool.SetParentPoolList(pool);

		UpdateSpawnTime(Time.realtimeSinceStartup - time, typeIndex);
		return spawnedGo;
	}

	public GameObject InstantiateObject(string name)
	{
		// Instances made here are not added to a pool or parented; the caller owns them.
		UnityEngine.Object prefab = LoadData(name, typeof(GameObject), true);
		if (prefab == null)
		{
			Debug.LogErrorFormat("Function : InstantiateObject  Content : LoadData failed  Error path : {0}", name);
			return null;
		}

		GameObject spawnedGo = Instantiate(prefab) as GameObject;
		if (spawnedGo == null)
		{
			Debug.LogErrorFormat("Function : InstantiateObject  Content : Instantiate failed  Error path : {0}", name);
			return null;
		}

		spawnedGo.name = name;
		spawnedGo.SetActive(true);

		return spawnedGo;
	}

	public void DespawnObject(GameObject go)
	{
		if (go == null)
		{
			return;
		}

		M2SpawnObject poolObj = go.GetComponent<M2SpawnObject>();
		// Objects without M2SpawnObject are not pool members and are left alone.
		if (poolObj == null)
		{
			return;
		}

		//OPT 로딩 시간을 위해 ETC_FX 타입의 캐시 카운트 를 2미만으로 잡을 경우엔
		// 줄어든 횟수 - 로딩 시간 만큼 데스트로 하는걸로 타입 체크해서 강제 삭제 
		if (GM2Enum.MAX_CACHE_REF_COUNT < 2)
		{
			//고정 Type 하드 코딩 Declaration of Fxs컴포넌트 사용
			Fx fx = go.GetComponent<Fx>();
			if (fx != null)
			{
				// With a cache maximum below 2, effects that have an Fx component are destroyed
				// through ForceDestroy instead of going back to the pool.
				poolObj.ForceDestroy();
				return;
			}
		}

		// Marks the instance free for SpawnObject, hides it, and reparents it under the manager
		// with worldPositionStays false.
		poolObj.IsSpawned = false;
		go.SetActive(false);
		go.transform.SetParent(this.transform, false);
	}

	public void DespawnObjectDelay(GameObject go, float delay = 0f)
	{
		// Ignored while the manager's GameObject is inactive, because neither Update nor a
		// coroutine would run to carry it out.
		if ( false == gameObject.activeSelf )
		{
			return;
		}
		
		// Zero or negative delays wait for the next Update.
		if ( delay <= 0.0f )
		{
			mDelayedDespawnList.Add(go);
		}
		else
		{
			StartCoroutine(CR_DespawnObjectDelay(go, delay));
		}
	}

	IEnumerator CR_DespawnObjectDelay(GameObject go, float delay)
	{
		// Waits in real time, so a change of timeScale does not hold the despawn back.
		yield return new WaitForSecondsRealtime(delay);
		DespawnObject(go);
	}

	void UpdateDelayedDespawn()
	{
		for (int i = 0; i < mDelayedDespawnList.Count; ++i)
		{
			DespawnObject(mDelayedDespawnList[i]);
		}
		mDelayedDespawnList.Clear();
	}

	void Update()
	{
		UpdateDelayedDespawn();
	}

	public List<GameObject> ReserveObjectPool(string name, int size = 0, int typeIndex = -1)
	{
		// Loading the prefab first means a failed load creates no empty pool.
		UnityEngine.Object prefab = LoadData(name, typeof(GameObject), true);
		if (prefab == null)
		{
			Debug.LogErrorFormat("Function : ReserveObjectPool  Error path : {0}", name);
			return null;
		}

		List<GameObject> pool = PrepareObjectPool(name, typeIndex);
		// The pool only grows: a size at or below the current count, including the default 0,
		// returns the pool as is.
		if (pool.Count >= size)
		{
			return pool;
		}

		pool.Capacity = size;
		for (int i = pool.Count; i < size; ++i)
		{
			// Reserved instances are inactive, with no spawn flag or pool link set here;
			// PreloadEffect adds the link.
			GameObject go = Instantiate(prefab) as GameObject;
			go.SetActive(false);
			go.transform.SetParent(this.transform);
			pool.Add(go);
		}

		return pool;
	}

	//-----------------------------------------------------------------
	List<GameObject> PrepareObjectPool(string name, int typeIndex = -1)
	{
		// The returned object is discarded; the call only refills the cache counter.
		GetCachingData(name, typeof(GameObject));		//캐싱카운트 관리
		
		//Type에 따른 캐싱
		if (mObjectPool.ContainsKey(name) == false)
		{
			mObjectPool[name] = new Dictionary<int, List<GameObject>>();
		}

		List<GameObject> list;
		// typeIndex splits one prefab name into separate lists, so index -1 and index 3 never
		// share instances.
		if (mObjectPool[name].TryGetValue(typeIndex, out list) == false)
		{
			list = new List<GameObject>();
			mObjectPool[name].Add(typeIndex, list);
		}

		return list;
	}

	public void DestroyUnusedPoolObjects()
	{
	}

	public void ClearPool()
	{
		// Destroys every pooled instance, spawned or not, and then forgets all pools.
		foreach (var bucket in mObjectPool)
		{
			foreach (var list in bucket.Value)
			{
				foreach (var go in list.Value)
				{
					Destroy(go);
				}
			}
		}
		mObjectPool.Clear();
	}

	public void DespawnAllObjectsOfType<T>()
	{
		foreach (var bucket in mObjectPool)
		{
			foreach (var list in bucket.Value)
			{
				for (int i = list.Value.Count - 1; i >= 0; --i)
				{
					GameObject go = list.Value[i];
					if (go != null && go.activeSelf == true)
					{
						// Only active instances with a T somewhere in their hierarchy are
						// despawned.
						T t = go.GetComponentInChildren<T>();
						if (t != null)
						{
							DespawnObject(go);
						}
					}
				}
			}
		}
	}
	#endregion //Public  Pool

	public static string GetResourcePath(string name, string extendDir = null, bool ignoreExtension = true)
	{
		string resName = ignoreExtension ? Path.GetFileNameWithoutExtension(name) : name;

		int subNameIdx = resName.IndexOf('@');
		int mainFolderLength = subNameIdx < 0 ? resName.Length : subNameIdx;
		// Only a capacity hint for the builder; the result does not depend on it.
		int strLength = "Patch///".Length + mainFolderLength + (extendDir != null ? extendDir.Length : 0) + resName.Length;
		StringBuilder sb = new StringBuilder("Patch/", strLength);
		sb.Append(resName);

		// A leading '@' at index 0 removes nothing, so "@X" gives "Patch/@X/@X".
		if (subNameIdx > 0)
		{
			sb.Remove("Patch/".Length + subNameIdx, resName.Length - subNameIdx);
		}

		sb.Append('/');

		if (!string.IsNullOrEmpty(extendDir))
		{
			sb.Append(extendDir).Append('/');
		}

		sb.Append(resName);

		return sb.ToString();
	}

	public static string GetFileKey(string name)
	{
		string fullName = Path.GetFileNameWithoutExtension(name);
		int seperationIdx = fullName.IndexOf('@');
		
		if (seperationIdx < 0)
		{
			return fullName;
		}

		return fullName.Substring(seperationIdx + 1);
	}

	public static string GetDirKey(string name)
	{
		// Keeps any extension and returns the part before the first '@', so "SCENE@Lobby" gives
		// "SCENE"; a name with no '@' gives an empty string.
		int seperationIdx = name.IndexOf('@');
		if (seperationIdx < 0)
		{
			return string.Empty;
		}

		return name.Substring(0, seperationIdx);
	}
	
	/// <summary>
	/// 로딩이 시작되기 전에 수행해야할 작업.
	/// </summary>
	public void BeforeLoadingWork()
	{
		// 여러번 쓰이는 이미지가 아니라면 메모리에서 내림.
		ClearImageFromDisk(true);
		
		ProfileUtil.ForceMemoryLog("BeforeLoadingWork");
	}

	/// <summary>
	/// 로딩이 모두 완료됐을 때 수행할 작업.
	/// </summary>
	public IEnumerator Co_AfterLoadingWork()
	{
		DestroyUnusedPoolObjects();
		// The cache is aged and idle pool objects destroyed first, then one frame passes so the
		// deferred Destroy calls complete; UnloadUnusedAssets can then free what those objects
		// held before the forced collection runs.
		RemoveUnusedCacheData();

		yield return null;
		
		yield return Resources.UnloadUnusedAssets();
		GUIHelper.ResetLoadWebTextureCount();

		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();

		ProfileUtil.ForceMemoryLog("AfterLoadingWork");
	}

	/// <summary>
	/// 이펙트 로드, 폴로 이미 있으면 폴 크기 확장(사이즈는 증가만)
	/// </summary>
	/// <param name="name">프리팹이름</param>
	/// <param name="poolSize">폴 크기</param>
	/// <returns></returns>
	public bool PreloadEffect(string name, int poolSize = 0)
	{
		List<GameObject> effectList = ReserveObjectPool(name, poolSize);
		if (effectList == null)
		{
			return false;
		}

		// Initialises only the first poolSize entries; a larger existing pool keeps the rest as
		// they were.
		for (int i = 0; i < poolSize; ++i)
		{
			GameObject effect = effectList[i];

			if (effect != null)
			{
				effect = effectList[i];
				XffectComponent xffect;
				// Xffect setup is skipped while FxHelper.DisableVfx is set; the pool link and
				// Fx.Init still run.
				if (!FxHelper.DisableVfx)
				{
					xffect = effect.GetComponent<XffectComponent>();
					if (xffect != null)
					{
						xffect.Initialize();
					}
				}

				M2SpawnObject pool = effect.SafeGetComponent<M2SpawnObject>();
				pool.SetParentPoolList(effectList);

				Fx fx = effect.SafeGetComponent<Fx>();
				fx.Init();
			}
		}

		// Sound preloading happens once per call, through the first instance only.
		if (poolSize > 0 && effectList[0] != null)
		{
			var sound = effectList[0].GetComponent<ISound>();
			if (sound != null)
				sound.PreloadSound();
		}

		return true;
	}

	#region Load Profile
	/*===========================================================================
	---------------------- Loading Time Profile log  ----------------------------
	=============================================================================*/
	Dictionary<string, LoadingData> mProfileGroupDic = new Dictionary<string, LoadingData>();
	/// <summary>
	/// Per-file results since the last WriteProfileLog; the group dictionary above keeps per-prefix
	/// totals until EndProfileLog.
	/// </summary>
	Dictionary<string, LoadingData> mProfileDataDic = new Dictionary<string, LoadingData>();

	/// <summary>
	/// Baselines captured by PrepareProfile and subtracted by CheckProfile.
	/// </summary>
	float mProfileTime;
	float mProfileHeapMemory;
	float mProfileMonoMemory;

	/// <summary>
	/// Because of the Conditional attribute, calls to these methods, arguments included, are
	/// removed at compile time unless ENABLE_PROFILE is defined.
	/// </summary>
	[Conditional("ENABLE_PROFILE")]
	void InitProfile()
	{
		string profilePath = GFileUtility.CheckAndCreateDirectory("LoadingDataProfileLog");

		// Deletes the logs of earlier runs before a new session starts.
		foreach (string file in Directory.GetFiles(profilePath))
		{
			File.Delete(file);
		}
	}

	[Conditional("ENABLE_PROFILE")]
	public void PrepareProfile()
	{
		// Only loads made while the default loading page is current are profiled.
		if (SceneSwitchManager.Instance.GetCurrentPageKind() != UIPageKind.Page_Loading_Default)
		{
			return;
		}
		mProfileTime = Time.realtimeSinceStartup;
		mProfileHeapMemory = 0;
		mProfileMonoMemory = 0;

		// Memory is sampled only on Android; on other platforms both the baselines and the deltas
		// stay 0.
		if (Application.platform == RuntimePlatform.Android)
		{
			mProfileHeapMemory = UnityEngine.Profiling.Profiler.usedHeapSizeLong;
			mProfileMonoMemory = System.GC.GetTotalMemory(false);
		}
	}

	[Conditional("ENABLE_PROFILE")]
	public void CheckProfile(string fileName, ResourceMgr.LoadingDataType type)
	{
		if (SceneSwitchManager.Instance.GetCurrentPageKind() != UIPageKind.Page_Loading_Default)
		{
			return;
		}

		float heapMemroy = 0;
		float monoMemory = 0;
		if (Application.platform == RuntimePlatform.Android)
		{
			heapMemroy = UnityEngine.Profiling.Profiler.usedHeapSizeLong;
			monoMemory = System.GC.GetTotalMemory(false);
		}

		LoadingData data = new LoadingData();
		data.Type = type;
		data.ElapsedTime = Time.realtimeSinceStartup - mProfileTime;
		data.HeapMemorySize = heapMemroy - mProfileHeapMemory;
		data.MonoMemorySize = monoMemory - mProfileMonoMemory;
		// Names with '@' also add into a total for the part before it, so "UI@A" and "UI@B" both
		// count toward "UI".
		int seperationIdx = fileName.IndexOf('@');
		if (seperationIdx >= 0)
		{
			string groupKey = fileName.Substring(0, seperationIdx);
			LoadingData groupData;
			if (mProfileGroupDic.TryGetValue(groupKey, out groupData) == true)
			{
				groupData.ElapsedTime += data.ElapsedTime;
				groupData.HeapMemorySize += data.HeapMemorySize;
				groupData.MonoMemorySize += data.MonoMemorySize;
			}
			else
			{
				mProfileGroupDic[groupKey] = data;
			}
		}
		// A repeated file name replaces its earlier entry.
		mProfileDataDic[fileName] = data;
	}
	
	int mProfileNumber = 0;

	[Conditional("ENABLE_PROFILE")]
	public void PrepareProfileLog()
	{
		// Starts a new numbered CSV with a header; WriteProfileLog and EndProfileLog append to the
		// file with the same number.
		string filePath = string.Format("LoadingDataProfileLog/Log_{0}.csv", ++mProfileNumber);
		string fullPath = GFileUtility.PathForDocumentsFile(filePath);
		using (StreamWriter sw = new StreamWriter(fullPath, true))
		{
			sw.Write("Work,Key,Type,ElapsedTime,HeapMemorySize,MonoMemorySize\n");
		}
	}

	[Conditional("ENABLE_PROFILE")]
	public void WriteProfileLog(string message)
	{
		var sortedDic = new List<KeyValuePair<string, LoadingData>>(mProfileDataDic);
		// Rows are sorted by key with string.CompareTo before writing.
		sortedDic.Sort((x, y) => x.Key.CompareTo(y.Key));

		StringBuilder sb = new StringBuilder(sortedDic.Count * 100);
		foreach (var each in sortedDic)
		{
			sb.AppendFormat("{0},{1},{2},{3:0.000000},{4:0},{5:0}\n",
				message, each.Key, each.Value.Type, each.Value.ElapsedTime, each.Value.HeapMemorySize, each.Value.MonoMemorySize);
		}

		string filePath = string.Format("LoadingDataProfileLog/Log_{0}.csv", mProfileNumber);
		string fullPath = GFileUtility.PathForDocumentsFile(filePath);
		using (StreamWriter sw = new StreamWriter(fullPath, true))
		{
			sw.Write(sb.ToString());
		}

		// Cleared after each write, unlike the group totals.
		mProfileDataDic.Clear();
	}

	[Conditional("ENABLE_PROFILE")]
	public void EndProfileLog()
	{
		var sortedGroup = new List<KeyValuePair<string, LoadingData>>(mProfileGroupDic);
		sortedGroup.Sort((x, y) => x.Key.CompareTo(y.Key));

		StringBuilder sb = new StringBuilder(sortedGroup.Count * 100);
		foreach (var each in sortedGroup)
		{
			sb.AppendFormat("{0},{1},{2},{3:0.000000},{4:0},{5:0}\n",
				"Group", each.Key, each.Value.Type, each.Value.ElapsedTime, each.Value.HeapMemorySize, each.Value.MonoMemorySize);
		}

		string filePath = string.Format("LoadingDataProfileLog/Log_{0}.csv", mProfileNumber);
		string fullPath = GFileUtility.PathForDocumentsFile(filePath);
		using (StreamWriter sw = new StreamWriter(fullPath, true))
		{
			// Group totals follow a blank line and their own header, in the same file.
			sw.WriteLine();
			sw.Write("Work,Key,Type,ElapsedTime,HeapMemorySize,MonoMemorySize\n");
			sw.Write(sb.ToString());
		}

		mProfileGroupDic.Clear();
	}
	#endregion //Load Profile

	#region Additional

	public static void RefreshTextureCache(GUIHelper.WebTextureType type)
	{
		// Only texture types with a sequence source are managed; other types keep their cache
		// folder.
		if (mTextureCacheSequence.ContainsKey(type) == false)
		{
			return;
		}

		string key = string.Format("WebTextureType/{0}", type.ToString());
		string currentSequence = PlayerPrefs.GetString(key);
		// A change in the source value wipes that type's folder and stores the new value. Example:
		// stored "5" against a current 6 deletes the folder and saves "6". On first run GetString
		// yields an empty string, which also differs.
		string newSequence = mTextureCacheSequence[type].Invoke().ToString();

		if (currentSequence != newSequence)
		{
			string path = Path.Combine(PersistentDataTextureCachePath, type.ToString());
			if (Directory.Exists(path))
			{
				Directory.Delete(path, true);
			}

			PlayerPrefs.SetString(key, newSequence);
		}
	}
	
	/// <summary>
	/// The lambdas defer the table and player lookups until RefreshTextureCache runs.
	/// </summary>
	static Dictionary<GUIHelper.WebTextureType, Func<long>> mTextureCacheSequence = new Dictionary<GUIHelper.WebTextureType, Func<long>>()
	{
		{ GUIHelper.WebTextureType.PackageShop, () => TableDataMgr.Instance.GetCurrentSequence(InfoTableType.PACKAGE) },
		{ GUIHelper.WebTextureType.PackagePopup, () => TableDataMgr.Instance.GetCurrentSequence(InfoTableType.PACKAGE) },
		{ GUIHelper.WebTextureType.CoinPackageShop, () => TableDataMgr.Instance.GetCurrentSequence(InfoTableType.COIN_PACKAGE) },
		{ GUIHelper.WebTextureType.OperationEvent, () => TableDataMgr.Instance.GetCurrentSequence(InfoTableType.OPERATION_EVENT) },
		{ GUIHelper.WebTextureType.BingoEvent, () => Player.Instance.BingoEventId },
	};

	public static void SaveTextureCacheFromDisk(GUIHelper.WebTextureType type, string url, Texture2D source)
	{
		if (source == null)
		{
			return;
		}

		if (Directory.Exists(PersistentDataTextureCachePath) == false)
		{
			Directory.CreateDirectory(PersistentDataTextureCachePath);
		}

		string path = Path.Combine(PersistentDataTextureCachePath, type.ToString());
		if (Directory.Exists(path) == false)
		{
			Directory.CreateDirectory(path);
		}

		// The file name is the url's string hash, so saving and loading must hash the same url the
		// same way for a cached file to be found.
		string filename = url.GetHashCode().ToString() + ".png";
		string filePath = Path.Combine(path, filename);
		if (File.Exists(filePath) == true)
		{
			File.Delete(filePath);
		}

		// Always written as PNG, replacing any earlier file under that name.
		File.WriteAllBytes(filePath, source.EncodeToPNG());
	}

	public static Texture LoadTextureCacheFromDisk(GUIHelper.WebTextureType type, string url)
	{
		string path = Path.Combine(PersistentDataTextureCachePath, type.ToString());
		if (Directory.Exists(path) == false)
		{
			return null;
		}

		string filename = url.GetHashCode().ToString() + ".png";
		string filePath = Path.Combine(path, filename);

		if (File.Exists(filePath) == false)
		{
			return null;
		}

		byte[] byteArray = File.ReadAllBytes(filePath);
		if (byteArray == null || byteArray.Length == 0)
		{
			return null;
		}

		// LoadImage resizes the texture. Data that cannot be decoded returns null.
		Texture2D loadTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false, false);
		// The half-made texture is destroyed when decoding fails.
		if (loadTexture.LoadImage(byteArray) == false)
		{
			Destroy(loadTexture);
			return null;
		}

		return loadTexture;
	}
	#endregion //Additional
}
