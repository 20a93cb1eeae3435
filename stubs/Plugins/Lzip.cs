// Stand-in for the lzip native zip plug-in: counts and extracts the entries of a zip archive with
// System.IO.Compression. The archive is read from the file, or from fileBuffer when one is given.
using System;
using System.IO;
using System.IO.Compression;

public static class lzip
{
    static ZipArchive Open(string zipArchive, byte[] fileBuffer)
    {
        Stream stream = fileBuffer != null ? new MemoryStream(fileBuffer) : File.OpenRead(zipArchive);
        return new ZipArchive(stream, ZipArchiveMode.Read, false);
    }

    /// <summary>
    /// The number of entries in the archive (folders included), or -1 when it can't be read.
    /// </summary>
    public static int getTotalFiles(string zipArchive, byte[] fileBuffer)
    {
        try
        {
            using (ZipArchive zip = Open(zipArchive, fileBuffer))
                return zip.Entries.Count;
        }
        catch (Exception)
        {
            return -1;
        }
    }

    /// <summary>
    /// Extracts every entry under outPath, overwriting files, and counts the entries done in
    /// progress[0] (from 0). Returns 1 on success, -1 when the archive can't be read, -2 when writing fails.
    /// </summary>
    public static int decompress_File(string zipArchive, string outPath, int[] progress, byte[] fileBuffer)
    {
        ZipArchive zip;
        try
        {
            zip = Open(zipArchive, fileBuffer);
        }
        catch (Exception)
        {
            return -1;
        }
        using (zip)
        {
            try
            {
                string root = Path.GetFullPath(outPath);
                if (progress != null && progress.Length > 0)
                    progress[0] = 0;
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string target = Path.GetFullPath(Path.Combine(root, entry.FullName));
                    if (entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\"))
                    {
                        Directory.CreateDirectory(target);
                    }
                    else
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
                    if (progress != null && progress.Length > 0)
                        progress[0]++;
                }
            }
            catch (Exception)
            {
                return -2;
            }
        }
        return 1;
    }
}
