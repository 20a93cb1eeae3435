/*
 * Wraps a loaded AssetBundle with a reference count that starts at one on creation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadedAssetBundle
{
    public AssetBundle AssetBundle;
    public int ReferencedCount;

    public LoadedAssetBundle (AssetBundle assetBundle) {
        AssetBundle = assetBundle;
        ReferencedCount = 1;
    }
}
