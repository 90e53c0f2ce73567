/*
 * Reads an archive from a byte array: a header, a table of entries, then the raw bytes of each
 * non-empty file in table order, optionally written under a target directory. UnArchive makes sure
 * the root directory exists, reads every table record with ReadEntry, and, when extracting, walks
 * the list again to create directories and copy file bytes. It returns the entry list, or null if
 * a directory or file could not be created or any exception was thrown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class SimpleArchive
{
    /// <summary>
    /// One table record; startPos and endPos are inclusive bounds of the file's bytes, and
    /// UnArchive does not fill fileContent.
    /// </summary>
    public class ArchiveEntry
    {
        public string fileName;
        public long startPos;
        public long endPos = -1;
        public uint crc;
        public bool isDirectory;

        public byte[] fileContent;
    }

    public static List<ArchiveEntry> UnArchive(string targetRootDirPath, byte[] data, bool extractFiles)
    {
        var retList = new List<ArchiveEntry>();
        try
        {
            if (!Util.CreateDirectory(targetRootDirPath))
            {
                return null;
            }
            // The trailing slash lets entry names be appended directly and makes the root prefix
            // end at a directory boundary.
            if (!targetRootDirPath.EndsWith("/"))
            {
                targetRootDirPath = targetRootDirPath + "/";
            }

            // File bytes are read in sequence rather than by seeking to startPos, so they must
            // follow the table in entry order.
            var reader = new BinaryReader(new MemoryStream(data));

            int versionNumber = reader.ReadInt32();
            long pos = reader.ReadInt64();

            int fileCount = reader.ReadInt32();
            for (int i = 0; i < fileCount; i++)
            {
                ArchiveEntry entry = new ArchiveEntry();
                ReadEntry(reader, entry);
                retList.Add(entry);
            }

            if (extractFiles)
            {
                // entries
                foreach (ArchiveEntry item in retList)
                {
                    bool insideRoot = IsInsideRoot(targetRootDirPath, targetRootDirPath + item.fileName);
                    if (item.isDirectory == true)
                    {
                        if (!insideRoot)
                        {
                            continue;
                        }
                        if (!Util.CreateDirectory(targetRootDirPath + item.fileName))
                        {
                            return null;
                        }
                    }
                    else
                    {
                        // The range is inclusive: startPos 100 and endPos 149 give 50 bytes;
                        // endPos below startPos reads nothing.
                        int length = (int)(item.endPos - item.startPos + 1);
                        if (length > 0)
                        {
                            // Read before the root check so that a skipped entry still consumes
                            // its bytes and later entries stay aligned.
                            byte[] arrayByteData = reader.ReadBytes(length);

                            if (!insideRoot)
                            {
                                continue;
                            }

                            if (!Util.WriteAllBytesToFile(targetRootDirPath + item.fileName, arrayByteData))
                            {
                                return null;
                            }
                        }
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.Message);
            retList = null;
        }

        return retList;
    }

    /// <summary>
    /// GetFullPath resolves ".." segments, so a name like "../x" gives a path that no longer starts
    /// with the root, and that entry is skipped.
    /// </summary>
    private static bool IsInsideRoot(string rootDirPath, string entryPath)
    {
        string root = Path.GetFullPath(rootDirPath);
        string full = Path.GetFullPath(entryPath);
        return full.StartsWith(root, System.StringComparison.Ordinal);
    }

    private static void ReadEntry(BinaryReader reader, ArchiveEntry entry)
    {
        entry.fileName = reader.ReadString();
        entry.startPos = reader.ReadInt64();
        entry.endPos = reader.ReadInt64();

        entry.crc = reader.ReadUInt32();
        entry.isDirectory = reader.ReadBoolean();
    }
}
