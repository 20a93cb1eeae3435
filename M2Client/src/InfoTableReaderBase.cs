/*
 * Base for table readers that hold sequence counters and a download flag; subclasses supply the
 * request coroutine and post-data setup.
 */
using System.Collections;
public abstract class InfoTableReaderBase
{
    public static readonly string SequenceString = "sequence";
    public static readonly string TypeString = "type";

    public long CurrentSequence = 0;
    public long InfoSequence = 0;
    public bool IsDownloading = false;

    public abstract IEnumerator Co_RequestTable();

    public virtual bool IsLatestSequence
    {
        // A CurrentSequence of 0 is never latest, even when InfoSequence is also 0.
        get { return CurrentSequence != 0 && CurrentSequence == InfoSequence;}
    }

    protected abstract void InitPostData();

}
