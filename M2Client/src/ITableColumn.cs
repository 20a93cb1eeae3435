/// <summary>
/// Common tag of the table columns (single and pair key columns) that a table view keeps in its
/// column array; each column type brings its own typed look-ups.
/// </summary>
public interface ITableColumn
{
}
