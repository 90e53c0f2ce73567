/*
 * Version must be set before InitVersionFile, because it names the table to load. GetVersion reads
 * that table, and GetCachedVersion reads the cache table loaded when Instance is first accessed.
 * Both look up paths case-insensitively and return 0 for a missing one. SaveFile records the
 * server version known at that moment as a bundle's cached version.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// 资源版本表：
/// * 服务器的版本表（version.Android.<Version>.txt，每行 "资源包路径 版本"），下载后存在持久化目录
/// * 本地缓存中各资源包的版本（cached_version.txt，同样格式）
/// 不在版本表中或版本为 STREAM_VERSION 的资源包用应用包内的
/// </summary>
public class LocalFileManager {

    public const int STREAM_VERSION = -1;
    const string CachedVersionFile = "cached_version.txt";

    static LocalFileManager _Instance;

    Dictionary<string, int> _Versions = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
    Dictionary<string, int> _CachedVersions;

    public static LocalFileManager Instance {
        get {
            if (_Instance == null) {
                _Instance = new LocalFileManager();
            }
            return _Instance;
        }
    }

    LocalFileManager() {
        string path = AssetManager.persistDir + CachedVersionFile;
        // A missing cache file is parsed as empty text, which gives an empty table.
        _CachedVersions = ParseVersionList(File.Exists(path) ? File.ReadAllText(path) : string.Empty);
    }

    /// <summary>
    /// 服务器的资源版本号
    /// </summary>
    public int Version {
        get;
        set;
    }

    public void InitVersionFile(Action onDone) {
        string fileName = "version.Android." + Version + ".txt";
        string localPath = AssetManager.persistDir + fileName;
        // A table already saved for this Version is reused without a request; a new Version
        // changes the file name and triggers a new download.
        if (File.Exists(localPath)) {
            _Versions = ParseVersionList(File.ReadAllText(localPath));
            onDone();
            return;
        }

        AppMain.Instance.StartCoroutine(AssetReference.CoroutineLoadWWW(
            new WWW(AssetManager.resServerUrl + fileName),
            BasicTipWindowType.Retry_QuitApp,
            new AssetLoadContext(),
            delegate(WWW www, AssetLoadContext context) {
                // On failure, _Versions keeps its previous content (empty if nothing was loaded
                // before), and onDone is still called.
                if (www.isDone && string.IsNullOrEmpty(www.error)) {
                    _Versions = ParseVersionList(www.text);
                    if (Util.CreateDirectory(AssetManager.persistDir)) {
                        // The raw text is saved so that the next call with this Version takes the
                        // File.Exists branch; a failed write is only logged by Util.
                        Util.WriteAllBytesToFile(localPath, www.bytes);
                    }
                }
                onDone();
            }
        ));
    }

    public int GetVersion(string path) {
        int ver;
        _Versions.TryGetValue(path, out ver);
        return ver;
    }

    public int GetCachedVersion(string path) {
        int ver;
        _CachedVersions.TryGetValue(path, out ver);
        return ver;
    }

    /// <summary>
    /// 把下载的资源包存入缓存，记下它的版本
    /// </summary>
    public void SaveFile(string assetPath, WWW www) {
        string filePath = AssetManager.persistDir + assetPath + ".unity3d";
        if (!Util.CreateDirectory(Path.GetDirectoryName(filePath)) || !Util.WriteAllBytesToFile(filePath, www.bytes)) {
            return;
        }

        _CachedVersions[assetPath] = GetVersion(assetPath);
        List<string> lines = new List<string>();
        foreach (var pair in _CachedVersions) {
            lines.Add(pair.Key + " " + pair.Value);
        }
        // The whole table is rewritten on each save, one 'path version' line per bundle, in the
        // format ParseVersionList reads back.
        File.WriteAllLines(AssetManager.persistDir + CachedVersionFile, lines);
    }

    static Dictionary<string, int> ParseVersionList(string text) {
        var versions = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        foreach (string line in text.Split('\n')) {
            // Trim also drops the '\r' left by CRLF line endings. A line needs exactly two
            // space-separated fields and an integer version: 'ui/main 3' maps ui/main to 3, but
            // 'ui/main  3' with two spaces splits into three fields and is skipped. A repeated
            // path keeps its last version.
            string[] fields = line.Trim().Split(' ');
            int ver;
            if (fields.Length == 2 && int.TryParse(fields[1], out ver)) {
                versions[fields[0]] = ver;
            }
        }
        return versions;
    }
}
