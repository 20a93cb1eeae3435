/*
 * Gives one shared VoiceMgr for voice chat, recording and playback calls; as written, every method
 * body is empty and both status properties always return false.
 */
using UnityEngine;


public class VoiceMgr
{
	private static VoiceMgr mInstance;
	public VoiceMgr()
	{
	}

	/// <summary>
	/// Creates the instance on first read, then returns that same object on every later read.
	/// </summary>
	public static VoiceMgr Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new VoiceMgr();
			}

			return mInstance;
		}
	}
    
	public bool PermissionGranted
	{
		get
		{
					return false;
				}
	}

	public bool ConnectedVoiceChat
	{
		get
		{
					return false;
				}
	}

	public void Init()
	{
	}

	public void InitVoice()
	{
	}

	public void LoginVoiceChat()
	{
	}

	public void LogoutVoiceChat()
	{
	}

	public void ImRecordVolume(object data)
	{
	}

	public void StartRecord()
	{
	}

	public void StopRecord(bool useUpload, VoiceUploadDelegate uploadDelegate, bool isGuild)
	{
	}

	public void PlayRecord( string path = null )
	{
			}

	public void PlayRecordStop()
	{
	}

	public void UploadRecord( )
	{
			}

	public void SpeechStartRequest( bool isSendBroadCast )
	{
	}

	public void DownloadRecord(string url)
	{
	}
 
	/// <summary>
	/// Callback type taken by StopRecord.
	/// </summary>
	public delegate void VoiceUploadDelegate();
}
