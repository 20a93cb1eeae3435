/*
 * Reads and writes text files under a platform-chosen base folder, optionally passing contents
 * through a shared AES256Cipher, and also offers storage-size queries, BinaryFormatter resource
 * loading and saving, folder copying and screenshot capture. PathForDocumentsFile turns a relative
 * name into the base-folder path used by the filename-based read, write and delete methods, while
 * the _Path variants take a full path as given. The text read, write and delete methods serialize
 * on one static lock, m_Lock. AppendText keeps its writers open in mAppendStreamWriters until
 * DestroyAllStreamWriters disposes them. Text written with bSecurity set has to be read back with
 * bSecurity set as well.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public static class GFileUtility {

	/// <summary>
	/// Together with mLastAppendStreamWriter, this is a one-entry cache in front of
	/// mAppendStreamWriters, so repeated appends to the same path skip the dictionary lookup;
	/// DestroyAllStreamWriters resets both to null.
	/// </summary>
	private static string mLastAppendPath; //최근 사용한 Append Path
	private static StreamWriter mLastAppendStreamWriter; //최근 사용한 Append Writer

    /// <summary>
    /// Returns the open writer for path and creates it on first use. Callers must hold m_Lock, as
    /// AppendText does, because the cache fields and the dictionary are shared.
    /// </summary>
    private static StreamWriter GetAppendStreamWriter(string path)
	{
		if (path == mLastAppendPath)
			return mLastAppendStreamWriter;
		StreamWriter writer;
		if (!mAppendStreamWriters.TryGetValue(path, out writer))
		{
			// The false argument opens the file for overwrite. The first append to a path, or the
			// first after DestroyAllStreamWriters, therefore truncates any existing content; later
			// appends go through the same writer and accumulate.
			writer = new StreamWriter(path, false, Encoding.UTF8);
			mAppendStreamWriters[path] = writer;
		}
		mLastAppendPath = path;
		mLastAppendStreamWriter = writer;
		return writer;
	}

	/// <summary>
	/// Disposing closes each cached file. Clearing the last-path cache as well keeps
	/// GetAppendStreamWriter from handing back a disposed writer on the next call.
	/// </summary>
	public static void DestroyAllStreamWriters()
	{
		lock (m_Lock)
		{
			foreach (var pair in mAppendStreamWriters)
				pair.Value.Dispose();
			mAppendStreamWriters.Clear();
			mLastAppendPath = null;
			mLastAppendStreamWriter = null;
		}
	}
	/// <summary>
	/// Writes contents with no newline added, encrypting them first when bSecurity is set, and
	/// flushes at once so the text reaches disk while the writer stays open. filename is used
	/// directly as a path, not through PathForDocumentsFile.
	/// </summary>
	public static void AppendText(string filename, string contents, bool bSecurity)
	{
		lock (m_Lock)
		{
			StreamWriter writer = GetAppendStreamWriter(filename);
			writer.Write(!bSecurity ? contents : aes.Encrypt(contents));
			writer.Flush();
		}
	}

	public static void WriteText(string filename, string contents, bool bSecurity)
	{
		lock (m_Lock)
		{
			// File.WriteAllText replaces the whole file on each call; unlike AppendText, it keeps
			// no writer open.
			File.WriteAllText(filename, !bSecurity ? contents : aes.Encrypt(contents));
		}
	}

    /// <summary>
    /// Creates or truncates the file under the documents base path and writes str as a single line
    /// followed by a newline, encrypted when bSecurity is set. This is the single-line layout that
    /// ReadStringFromFile expects in secure mode.
    /// </summary>
    public static void WriteStringToFile(string str, string filename, bool bSecurity)
    {
        lock (m_Lock)
        {
            string path = PathForDocumentsFile(filename);

            FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fileStream);

            if (bSecurity)
            {
                sw.WriteLine(aes.Encrypt(str));
            }
            else
                sw.WriteLine(str);

            sw.Close();
            fileStream.Close();
        }
    }

    /// <summary>
    /// Same as WriteStringToFile, but opens in Append mode, so each call adds one more line to the
    /// end of the file and creates the file if it is absent.
    /// </summary>
    public static void WriteAdditionStringToFile(string str, string filename, bool bSecurity)
    {
        lock (m_Lock)
        {
            string path = PathForDocumentsFile(filename);

            FileStream fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fileStream);

            if (bSecurity)
            {
                sw.WriteLine(aes.Encrypt(str));
            }
            else
                sw.WriteLine(str);

            sw.Close();
            fileStream.Close();
        }
    }

    /// <summary>
    /// Removes every CRLF pair before decrypting, for encrypted text that was read together with
    /// its line break, such as a whole file written by WriteStringToFile.
    /// </summary>
    static public string ReadSecurityString(string dataString)
    {
        dataString = dataString.Replace("\r\n", string.Empty);
        return aes.Decrypt(dataString);
    }

    /// <summary>
    /// Returns null when the file is missing. The reader is closed in finally, so the file handle
    /// is released even when decryption throws.
    /// </summary>
    public static string ReadStringFromFile(string filename, bool bSecurity)
    {
        lock (m_Lock)
        {
            string path = PathForDocumentsFile(filename);
            string str = null;

            if (File.Exists(path))
            {
                FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fileStream);

                try
                {
                    if (bSecurity)
                    {
                        // Only the first line is decrypted. For a file built by several secure
                        // WriteAdditionStringToFile calls, only the first entry comes back, while
                        // the plain branch returns the whole file.
                        str = aes.Decrypt(sr.ReadLine());
                    }
                    else
                        str = sr.ReadToEnd();
                }
                finally
                {
                    sr.Close();
                    fileStream.Close();
                }

                // ReadToEnd returns an empty string rather than null, so only a null result from
                // the secure branch leads to deletion. DeleteFile re-enters m_Lock, which a C#
                // lock allows on the thread that already holds it.
                if (str == null)
                {
                    DeleteFile(filename);
                }
            }
            return str;
        }
    }

    /// <summary>
    /// Writes str plus a newline to an absolute path, replacing any existing file, with no
    /// encryption option.
    /// </summary>
    public static void WriteStringToFile_Path(string str, string path)
    {
        lock (m_Lock)
        {
            FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fileStream);

            sw.WriteLine(str);

            sw.Close();
            fileStream.Close();
        }
    }
    /// <summary>
    /// Appends one line to path. Unlike the other writers, it logs and swallows any exception, and
    /// the finally block closes whichever of the writer and stream were opened.
    /// </summary>
    public static void WriteAdditionStringToFile_Path(string str, string path)
    {
        lock (m_Lock)
        {
            FileStream fileStream = null;
            StreamWriter sw = null;
            try
            {
                fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fileStream);

                sw.WriteLine(str);
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
        }
    }

    /// <summary>
    /// Returns the whole file as text, or null if path does not exist.
    /// </summary>
    public static string ReadStringFromFile_Path(string path)
    {
        lock (m_Lock)
        {
            if (File.Exists(path))
            {
                FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fileStream);

                string str = null;

                str = sr.ReadToEnd();

                sr.Close();
                fileStream.Close();

                return str;
            }
            return null;
        }
    }

    /// <summary>
    /// Resolves dirName under the documents base path, creates it along with any missing parent
    /// folders, and returns the full path. This method does not take m_Lock.
    /// </summary>
    public static string CheckAndCreateDirectory(string dirName)
    {
		string path = PathForDocumentsFile(dirName);
		if (!Directory.Exists(path))
		{
			Directory.CreateDirectory(path);
        }

		return path;
    }

    /// <summary>
    /// Joins the folder and file names, then resolves the result like the single-name overload.
    /// </summary>
    public static string PathForDocumentsFile(string folderName, string fileName) {
        return PathForDocumentsFile (Path.Combine (folderName, fileName));
    }

    /// <summary>
    /// Chooses a base folder per platform and combines filename onto it. On iOS it drops the last
    /// five characters and then the last path segment before adding Documents, so /a/b/Hello
    /// becomes /a/b/, then /a/b, then /a/b/Documents/filename. Elsewhere it uses the parent of
    /// Application.dataPath, so /proj/Assets gives /proj. When the path has no slash, the error is
    /// logged and the path is kept as it stands.
    /// </summary>
    public static string PathForDocumentsFile(string filename)
    {
        // https://docs.unity3d.com/kr/current/ScriptReference/RuntimePlatform.html
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string path = Application.persistentDataPath.Substring(0, Application.persistentDataPath.Length - 5);
            int lastPathIdx = path.LastIndexOf('/');
            if (lastPathIdx < 0)
                Debug.LogErrorFormat("dataPath is abnormal. path : {0}", path);
            else
                path = path.Substring(0, lastPathIdx);

            return Path.Combine(Path.Combine(path, "Documents"), filename);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
			// AndroidPersistentDataPath 를 사용하면 문제는 없으나
			// UpdatePatchFiles 쪽이 PersistentDataPath나 StreamingPath에서 파일 읽어들이도록 짜여져있어서, 그 쪽을 수정하지 않으면 버전 체크를 안 함
			string path = Application.persistentDataPath;
			// Android uses the parent of persistentDataPath: /x/y/files becomes /x/y, so files
			// land beside the persistent data folder rather than inside it.
			int lastPathIdx = path.LastIndexOf('/');
			if (lastPathIdx < 0)
				Debug.LogErrorFormat("dataPath is abnormal. path : {0}", path);
			else
				path = path.Substring(0, lastPathIdx);
			
			return Path.Combine(path, filename);
		}

		string baseDir = Application.dataPath;
        int idx = baseDir.LastIndexOf('/');
        if (idx < 0)
            Debug.LogErrorFormat("dataPath is abnormal. path : {0}", baseDir);
        else
            baseDir = baseDir.Substring(0, idx);

        return Path.Combine(baseDir, filename);
    }

    /// <summary>
    /// On Android API level 16 and above, returns the canonical path of the activity's internal
    /// files directory through JNI. On older Android and on other platforms, returns
    /// Application.persistentDataPath.
    /// </summary>
    static public string GetInternalPersistentDataPath()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass osVersion = new AndroidJavaClass("android.os.Build$VERSION"))
            {
                int sdkVersion = osVersion.GetStatic<int>("SDK_INT");
                if (sdkVersion < 16)
                    return Application.persistentDataPath;

                using (AndroidJavaClass mainActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                using (AndroidJavaObject unityActivity = mainActivity.GetStatic<AndroidJavaObject>("currentActivity"))
                using (AndroidJavaObject context = unityActivity.Call<AndroidJavaObject>("getFilesDir"))
                    return context.Call<string>("getCanonicalPath");
            }
		}

        return Application.persistentDataPath;
    }

    /// <summary>
    /// Returns the free bytes on the volume holding storagePath, computed as block size times
    /// available blocks from android.os.StatFs. Every other platform gets long.MaxValue, so
    /// IsStorableFileSize is always true there.
    /// </summary>
    static public long GetAvailableStorageSize(string storagePath)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // PersistentData에 64가 내장스토리지64 
            // StreamingData에 99가 외장스토리지99
            using (AndroidJavaObject pathItem = new AndroidJavaObject("android.os.StatFs", storagePath))
            using (AndroidJavaClass osVersion = new AndroidJavaClass("android.os.Build$VERSION"))
            {
                long blockSize;
                long availBlock;
                int sdkVersion = osVersion.GetStatic<int>("SDK_INT");
                // Below API 18 only the int getters are used. Their results are widened to long
                // before multiplying, so 4096 bytes times 1,000,000 blocks gives 4,096,000,000
                // without int overflow.
                if (sdkVersion < 18)
                {
                    blockSize = pathItem.Call<int>("getBlockSize");
                    availBlock = pathItem.Call<int>("getAvailableBlocks");
                }
                else
                {
                    blockSize = pathItem.Call<long>("getBlockSizeLong");
                    availBlock = pathItem.Call<long>("getAvailableBlocksLong");
                }
                return blockSize * availBlock;
            }
        }

        return long.MaxValue;
    }

    /// <summary>
    /// Returns true when fileSize is at most the free space; a size exactly equal to it counts as
    /// storable.
    /// </summary>
    static public bool IsStorableFileSize(string storagePath, long fileSize)
    {
        if (GetAvailableStorageSize(storagePath) < fileSize)
            return false;

        return true;
    }

    /// <summary>
    /// Resolves filename under the documents base path. File.Delete does nothing when the file is
    /// absent.
    /// </summary>
    public static void DeleteFile(string filename)
    {
        lock (m_Lock)
        {
            string path = PathForDocumentsFile(filename);
            File.Delete(path);
        }
    }

    /// <summary>
    /// Shared monitor for the text and append methods. A thread that already holds it may enter
    /// again, as ReadStringFromFile does through DeleteFile.
    /// </summary>
    private static object m_Lock = new object();

	/// <summary>
	/// A single cipher instance serves every bSecurity encrypt and decrypt in this class.
	/// </summary>
	private static AES256Cipher aes = new AES256Cipher();

    /// <summary>
    /// 빌드 시 포함된 리소스를 불러온다.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="filePath"></param>
    /// <returns></returns>
    public static T LoadData<T>(string filePath)
    {
        T data = default(T);

        TextAsset asset = Resources.Load<TextAsset>(filePath);
        using (Stream stream = new MemoryStream(asset.bytes))
        {
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                // A failure here, including a cast to the wrong T, is logged by the catch below,
                // and the method returns default(T).
                data = (T)bf.Deserialize(stream);
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                stream.Close();
            }
        }
        return data;
    }

    public static void SaveData<T>(T data, string filePath)
    {
        // Targets Assets/Resources/{filePath}.bytes under the folder PathForDocumentsFile picks.
        // On desktop and in the editor that is the project root, which is the Resources location
        // LoadData reads with the same filePath in the editor.
        string fileName = PathForDocumentsFile(string.Format("Assets/Resources/{0}.bytes", filePath));
        using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
        {
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                // Exceptions from Serialize are discarded by the empty catch, and the file created
                // above stays in place.
                bf.Serialize(fileStream, data);
                fileStream.Flush();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                fileStream.Close();
            }
        }
    }

    /// <summary>
    /// Copies only the files directly inside sourceFolder, not its subfolders, creating
    /// targetFolder if needed. With overWrite false, an existing target file makes File.Copy throw.
    /// </summary>
    public static void CopyFolder(string sourceFolder, string targetFolder, bool overWrite = true)
    {
        if (false == System.IO.Directory.Exists(sourceFolder))
        {
            Debug.LogErrorFormat("don`t exist folder({0})", sourceFolder);
            return;
        }

        if (false == System.IO.Directory.Exists(targetFolder))
            System.IO.Directory.CreateDirectory(targetFolder);

        string[] files = System.IO.Directory.GetFiles(sourceFolder);
        foreach (string originFile in files)
        {
            System.IO.File.Copy(originFile, System.IO.Path.Combine(targetFolder, System.IO.Path.GetFileName(originFile)), overWrite);
        }
    }

    public static string GetStreamingAssetsPath(string filePath)
    {
        if( Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor ||
                   Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return string.Format("file://{0}/{1}", Application.streamingAssetsPath, filePath);
        }
        else
        {
            return string.Format("{0}/{1}", Application.streamingAssetsPath, filePath);
        }
    }

    /// <summary>
    /// Runs the capture on CommonCoroutineManager.Instance, so it finishes in a later frame.
    /// callback, if given, receives the full path of the saved file.
    /// </summary>
    public static void SaveScreenShot(Action<string> callback)
    {
        CommonCoroutineManager.Instance.StartCoroutine(Co_SaveScreenShot(callback));
    }

    static System.Collections.IEnumerator Co_SaveScreenShot(Action<string> callback)
    {
        // We should only read the screen after all rendering is complete
        yield return new WaitForEndOfFrame();

        string rootPath = CheckAndCreateDirectory("screenshot");
        // The file name is the server-local time down to milliseconds plus .png, placed in the
        // screenshot folder under the documents base path.
        string fileName = TimeUtil.GetCurrentServerLocalDateTime().ToString("yyyyMMddhhmmssfff") + ".png";
        string fullPath = rootPath + "/" + fileName;

        // Create a texture the size of the screen, RGB24 format
        Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

        // Read screen contents into the texture
        texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);

        // Yielding once defers PNG encoding and the file write to the next frame.
        yield return null;

        // Encode texture into PNG
        byte[] bytes = texture.EncodeToPNG();

        System.IO.File.WriteAllBytes(fullPath, bytes);
        // Destroys the texture after writing, so its memory is released before the callback runs.
        UnityEngine.Object.DestroyObject(texture);

        if (callback != null)
            callback(fullPath);
    }

    /// <summary>
    /// Holds open append writers keyed by the exact path string passed to AppendText, so two
    /// different strings naming one file get separate writers.
    /// </summary>
    private static Dictionary<string, StreamWriter> mAppendStreamWriters = new Dictionary<string, StreamWriter>();
}
