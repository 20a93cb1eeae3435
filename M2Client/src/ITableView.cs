/*
 * Typed row view over an M2Table; covariant TRow lets derived-row views pass as base-row views.
 */
using SytaVia;
using UnityEngine;

public interface ITableView<out TRow>
{
    string TableName { get; }
    int RowCount { get; }
    M2Table Table { get; }
    TRow[] Rows { get; }
    TRow DefaultRow { get; }
    TRow GetRow(int index);
}
