/*
 * Holds state for an admin command line, namely a string-keyed command table, an auto-complete
 * list and a capped input history, while its only behaviour is to deactivate its own GameObject.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Client;

/// <summary>
/// The admin command line is switched off: this object disables itself on its first Update, and
/// none of its fields are read.
/// </summary>
public class UICommandInput : MonoBehaviour {
    private class AdminCommand
    {
        public int ID;
        public string COMMAND;
        public string PARAMETER;
        public string DESC;
    }

    public UIInput CommandInput;
    public UILabel AutoCompleteListLabel;
    public UILabel Description;
    public bool EnableCommandLine = true;
    public bool IsCommandLineMode = false;

    private Dictionary<string, AdminCommand> mAdminCommandDic;
    private List<string> mAdminCommandList;

    private List<string> mAutoCompleteCommandList = new List<string>();
    private string mOriginalValue;
    private int mAutoCompleteLineCount            = 11;
    private int mAutoCompleteSelectedIndex        = 0;
    private bool mAutoComplete                    = false;

    #region Hitoryfield;
    private Queue<string> mHistory = new Queue<string>();
    private List<string> mHistoryShowList = new List<string>();
    private bool mIsHistorySelect                 = false;
    private int mHistoryIndex                     = 0;
    private const int mMaxHistory                 = 11;
    #endregion

    string mCommandName                           = string.Empty;

    /// <summary>
    /// Unity calls Update only on active objects, so deactivating here ends further calls. If the
    /// object is activated again, it switches itself off on the next frame, whatever
    /// EnableCommandLine or IsCommandLineMode hold.
    /// </summary>
    void Update()
    {
        this.gameObject.SetActive(false);
    }
}
