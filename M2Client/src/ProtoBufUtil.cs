/*
 * Loads protobuf-net data from a file or a byte buffer. Before either load can run, the static
 * constructor registers the Unity types the data uses with the default type model.
 */
using System;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;

public static class ProtoBufUtil
{
    static ProtoBufUtil()
    {
        // Contract를 사용하는 유니티 1.o 클래스 직렬화 코드(protobuf-net)
        // 유니티 클래스를 사용할 때 마다 미리 process 해주어야 합니다.
        var mt = RuntimeTypeModel.Default.Add(typeof(UnityEngine.Vector3), false);
        // Add with member names assigns protobuf field numbers 1, 2, 3… in array order, so
        // reordering these names changes the data format and breaks reading existing data.
        mt.Add(new string[] { "x", "y", "z" });
        mt = RuntimeTypeModel.Default.Add(typeof(UnityEngine.Color), false);
        mt.Add(new string[] { "a", "b", "g", "r" });
        mt = RuntimeTypeModel.Default.Add(typeof(UnityEngine.Keyframe), false);
        mt.Add(new string[] { "inTangent", "outTangent", "tangentMode", "time", "value" });
        mt = RuntimeTypeModel.Default.Add(typeof(UnityEngine.AnimationCurve), false);
        mt.Add(new string[] { "keys", "postWrapMode", "preWrapMode" });
    }

    public static T Load<T>(string path)
    {
        try
        {
            using (var file = new FileStream(path, FileMode.Open, FileAccess.Read))
            {                
                return Serializer.Deserialize<T>(file);
            }
        }
        catch (Exception e)
        {
            // Any error, including a missing file or bad data, is only logged, and default(T) is
            // returned, which is null for reference types.
            Debug.LogErrorFormat("[ProtoBufUtil.Load] {0}", e.Message);
            return default(T);
        }
    }

    public static T LoadFromBuffer<T>(byte[] buffer)
        where T : class
    {
        // Unlike Load, this does not catch errors: bad data and a null buffer throw to the caller.
        using (var memoryStream = new MemoryStream(buffer))
        {
            return ProtoBuf.Serializer.Deserialize<T>(memoryStream);
        }
    }
}
