/*
 * Loads a named table asset and exposes it as typed columns and lazily built row objects, with one
 * shared instance per concrete view type. Create loads the asset, builds one column object per
 * table column from its declared type, sizes the row array, then calls OnCreate so a subclass can
 * add further columns such as pair keys. Rows are made on first access through GetRow, or all at
 * once through Rows, and each row reads its cells back through the typed column getters here.
 */
using System;
using UnityEngine;


public abstract class M2TableView<TView, TRow> : ITableView<TRow> where TView : M2TableView<TView, TRow>, new()  where TRow : M2TableRow<TView, TRow>, new()
{
    /// <summary>
    /// As a static field of a generic class, each closed TView/TRow pair holds its own instance.
    /// </summary>
    protected static TView mInstance;

    protected ITableColumn[] mColumns = null;
    protected TRow[] mRows = null;

    public static TView Instance
    {
        get
        {
            if (M2TableView<TView, TRow>.mInstance == null)
            {
                M2TableView<TView, TRow>.CreateInstance(false);
            }
            return M2TableView<TView, TRow>.mInstance;
        }
    }

    /// <summary>
    /// With forceRefresh the current instance is destroyed and a new one built; otherwise an
    /// existing instance is kept as it is.
    /// </summary>
    public static void CreateInstance(bool forceRefresh = false)
    {
        if (forceRefresh == true)
        {
            M2TableView<TView, TRow>.DestroyInstance();
        }

        if (M2TableView<TView, TRow>.mInstance == null)
        {
            M2TableView<TView, TRow>.mInstance = new TView();
            M2TableView<TView, TRow>.mInstance.Create();
        }
    }

    public static void DestroyInstance()
    {
        if (M2TableView<TView, TRow>.mInstance != null)
        {
            M2TableView<TView, TRow>.mInstance.Destroy();
            M2TableView<TView, TRow>.mInstance = null;
        }
    }

    public M2Table Table { get; protected set; }
    public bool IsCreated { get { return Table != null; } }
    public int RowCount { get { return mRows.Length; } }

    public TRow[] Rows
    {
        get
        {
            Preload();
            return mRows;
        }
    }

    /// <summary>
    /// Builds a new row with index -1 on every access; it is not cached in mRows.
    /// </summary>
    public TRow DefaultRow
    {
        get
        {
            TRow defaultRow = new TRow();
            defaultRow.Create(this as TView, -1);
            return defaultRow;
        }
    }

    public abstract string TableName { get; }
    protected abstract void OnCreate();

    public void Create()
    {
        Destroy();

        // If the load returns null, Table stays null, IsCreated is false and OnCreate is skipped.
        M2Table table = ResourceMgr.LoadTable(TableName, false);

        if (table != null)
        {
            table.ExecuteEncryptData();
            Table = table;
            mColumns = new ITableColumn[table.columns.Count];
            mRows = new TRow[table.GetNumRows()];

            for (int i = 0; i < mColumns.Length; i++)
            {
                // Columns are built before OnCreate runs so it can reach them through the typed
                // getters.
                mColumns[i] = CreateColumn(i);
            }

            OnCreate();
        }
    }

    /// <summary>
    /// Unloads the asset through Resources.UnloadAsset and clears the row cache.
    /// </summary>
    public void Destroy()
    {
        if (Table != null)
        {
            Resources.UnloadAsset(Table);
            Table = null;
        }

        mRows = null;
    }

    /// <summary>
    /// Fills every empty slot so Rows hands back a fully populated array; rows already built are
    /// kept.
    /// </summary>
    public void Preload()
    {
        for (int i = 0, iend = RowCount; i < iend; i++)
        {
            if (mRows[i] == null)
            {
                mRows[i] = new TRow();
                mRows[i].Create(this as TView, i);
            }
        }
    }

    public TRow GetRow(int index)
    {
        // Out-of-range indexes, including -1, give null rather than throwing.
        if (index < 0 || index >= RowCount)
        {
            return null;
        }

        TRow row = mRows[index];

        if (row == null)
        {   
            row = new TRow();
            row.Create(this as TView, index);
            mRows[index] = row;
        }

        return row;
    }

    public M2StringColumn<TRow> GetStringColumn(int index)
    {
        // The as cast yields null when the column at index holds another type.
        return mColumns[index] as M2StringColumn<TRow>;
    }

    public M2IntColumn<TRow> GetIntColumn(int index)
    {
        return mColumns[index] as M2IntColumn<TRow>;
    }

    public M2FloatColumn<TRow> GetFloatColumn(int index)
    {
        return mColumns[index] as M2FloatColumn<TRow>;
    }

    protected ITableColumn CreateColumn(int index)
    {
        if (index < 0 || index >= mColumns.Length)
        {
            return null;
        }

        M2Table.Column.Type type = Table.columns[index].type;

        switch (type)
        {
            case M2Table.Column.Type.STRING:
            {
                M2StringColumn<TRow> column = new M2StringColumn<TRow>();
                column.Create(this, index);
                return column;
            }
                
            case M2Table.Column.Type.INT:
            {
                M2IntColumn<TRow> column = new M2IntColumn<TRow>();
                column.Create(this, index);
                return column;
            }

            case M2Table.Column.Type.FLOAT:
            {
                M2FloatColumn<TRow> column = new M2FloatColumn<TRow>();
                column.Create(this, index);
                return column;
            }
        }

        // Column types other than STRING, INT and FLOAT leave a null slot.
        return null;
    }

    protected M2PairColumn<TLValue, TRValue, TRow> CreatePairColumn<TLValue, TRValue>(M2TableColumn<TLValue, TRow> left, M2TableColumn<TRValue, TRow> right)
        where TLValue : IComparable<TLValue>
        where TRValue : IComparable<TRValue>
    {
        M2PairColumn<TLValue, TRValue, TRow> column = new M2PairColumn<TLValue, TRValue, TRow>();
        column.Create(left, right);
        return column;
    }
}
