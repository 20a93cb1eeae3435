/*
 * Lazily loads the single M2Constants asset from Resources and exposes its key and IV byte arrays.
 */
using UnityEngine;

public class M2Constants : ScriptableObject
{
	private static M2Constants instance;
	public byte[] mcryptKey;
	public byte[] mcryptIV; 
	/// <summary>
	/// The getters return the asset's own arrays, so a caller that writes into them changes the
	/// shared values.
	/// </summary>
	public byte[] cryptKey { get {return mcryptKey; } }
	public byte[] cryptIV { get { return mcryptIV; } }

	public static M2Constants Instance
	{
		get
		{
			if (instance == null)
			{
				// If the asset is missing this stays null, and the load is retried on the next
				// access.
				instance = Resources.Load("M2Constants", typeof(M2Constants)) as M2Constants;
			}
			return instance;
		}
	}
}
