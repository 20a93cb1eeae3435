/*
 * Shows a profile picture, its frame and an optional VIP level label, loading textures by name
 * through ResourceMgr. The static helpers turn table ids into names, and other screens can call
 * them without an instance. They fall back to configured default names when the id is not
 * positive, the row has the wrong TYPE, or its IMAGE is empty or zero. OnDisable drops both
 * textures, so the profile must be set again after the object is re-enabled.
 */
using SytaVia;
using UnityEngine;

public class UIProfile : MonoBehaviour {
    public UILabel VipLevel;
    public UITexture Image;
    public UITexture Frame;

    void Awake()
    {
        // The label stays hidden until SetVipLevel receives a positive level.
        VipLevel.SafeSetActive(false);
    }

    void OnDisable()
    {
        if( Image != null ) Image.mainTexture = null;
        if( Frame != null ) Frame.mainTexture = null;
    }

    void SetVipLevel( int vipLevel )
    {
        // Levels of 0 or below hide the label, which is why SetProfileAdmin passes 0.
        if (vipLevel > 0)
        {
            VipLevel.SafeSetActive(true);
            VipLevel.text = M2Util.OutputStringFormat(M2StrID.VIP_LEVEL, vipLevel);
        }
        else
        {
            VipLevel.SafeSetActive(false);
        }
    }

    public void SetProfile( int imageTableId, int frameTableId, int vipLevel )
    {
        SetImage( GetProfileImageName( imageTableId ) );
        SetFrame( GetProfileFrameName( frameTableId ) );
        SetVipLevel( vipLevel );
    }

    public void SetProfileAdmin()
    {
        SetImage( M2SharedConfig.Instance.PROFILE_ADMIN_IMAGE_STRING );
        SetFrame( M2SharedConfig.Instance.PROFILE_ADMIN_FRAME_STRING );
        SetVipLevel( 0 );
    }

    /// <summary>
    /// Only the picture comes from the caller. The frame is always reset to the default frame name,
    /// and the VIP label is left as it was.
    /// </summary>
    public void SetProfileByTexture( Texture texture )
    {
        Image.mainTexture = texture;
        SetFrame( M2SharedConfig.Instance.PROFILE_DEFAULT_FRAME_STRING );
    }

    void SetImage( string imageName )
    {
        Image.mainTexture = ResourceMgr.LoadTexture( imageName );
    }

    void SetFrame( string frameName )
    {
        Frame.mainTexture = ResourceMgr.LoadTexture( frameName );
    }

    public static string GetProfileImageName(int imageTableId)
    {
        string result = string.Empty;

        // Id 0 or below skips the lookup entirely and returns PROFILE_DEFAULT_IMAGE_STRING. A row
        // whose TYPE is not PROFILE is also ignored, so passing a frame id yields the default
        // image.
        if (imageTableId > 0)
        {
            var table = M2TableDB.VIP_Profile.GetDataByID(imageTableId);
            if (table.TYPE == "PROFILE")
                result = table.IMAGE;
        }

        if (result.IsNullOrEmtpyOrZero())
            result = M2SharedConfig.Instance.PROFILE_DEFAULT_IMAGE_STRING;

        return result;
    }

    public static string GetProfileFrameName(int frameTableId)
    {
        string result = string.Empty;

        if (frameTableId > 0)
        {
            var table = M2TableDB.VIP_Profile.GetDataByID(frameTableId);
            // Mirrors the image lookup but accepts only FRAME rows, falling back to the default
            // frame name.
            if (table.TYPE == "FRAME")
                result = table.IMAGE;
        }

        if (result.IsNullOrEmtpyOrZero())
            result = M2SharedConfig.Instance.PROFILE_DEFAULT_FRAME_STRING;

        return result;
    }

    public static Texture GetProfileImageTexture(int imageTableId)
    {
        string imageName = GetProfileImageName(imageTableId);
        return ResourceMgr.LoadTexture(imageName);
    }

    public static Texture GetProfileFrameTexture(int frameTableId)
    {
        string imageName = GetProfileFrameName(frameTableId);
        return ResourceMgr.LoadTexture(imageName);
    }
}
