/*
 * Wraps a native audio library through P/Invoke and manages sets of audio clips unpacked from an
 * archive of sound files. StartLoad computes a CRC of the archive bytes and compares it with the
 * one saved in the unpack directory to decide whether SimpleArchive.UnArchive must write the files
 * again. UpdateLoadProgress is then polled until it returns false; it creates and loads one native
 * item per file entry and registers it under the file name without its extension. PlayOnce and
 * PlayLoop look clips up by that name, and the static Stop, Pause and Resume methods walk the
 * clips of every instance in the shared active list. Destroy removes the instance from that list
 * and frees its native items.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class Superpowered
{
	private const string SPADLL = "slua";
	
	/// <summary>
	/// Every entry point uses the C calling convention, and native audio items are identified by
	/// the int handle that SPA_CreateAudioItem returns.
	/// </summary>
	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern void SPA_Initialize(string tempPathName);

	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern void SPA_Shutdown();

	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern void SPA_SetOnForeground();
	
	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern void SPA_SetOnBackground();

	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern int SPA_CreateAudioItem(string filePathName);

	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern void SPA_DestroyAudioItem(int audioItemId);

	/// <summary>
	/// Signature of the load callback passed to SPA_AudioItem_Load; the static method handed over
	/// carries MonoPInvokeCallback so native code can call back into it.
	/// </summary>
	public delegate void OnAudioStartPlay(int audioItemId);
	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern void SPA_AudioItem_Load(int audioItemId, string filePathName, OnAudioStartPlay playCallback);
	/// <summary>
	/// UpdateLoadProgress treats a status below zero as a failed load.
	/// </summary>
	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern int SPA_AudioItem_GetStatus(int audioItemId);
	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern bool SPA_AudioItem_IsLoaded(int audioItemId);

	/// <summary>
	/// PlayOnce passes a loopCount of 0 and PlayLoop passes -1.
	/// </summary>
	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern bool SPA_AudioItem_Play(int audioItemId, float volume, int loopCount);

	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern void SPA_AudioItem_Stop(int audioItemId);

	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern float SPA_AudioItem_GetVolume(int audioItemId);

	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern void SPA_AudioItem_Pause(int audioItemId);

	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern void SPA_AudioItem_Resume(int audioItemId);

	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern float SPA_AudioItem_GetLength(int audioItemId);

	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern bool SPA_AudioItem_IsPlaying(int audioItemId);

	[DllImport(SPADLL, CallingConvention = CallingConvention.Cdecl)]
	public static extern float SPA_AudioItem_GetTime(int audioItemId);
	
	/// <summary>
	/// Together with _LoadingEntryIndex, this forms a cursor over the archive entries that
	/// UpdateLoadProgress advances one file at a time.
	/// </summary>
	private List<SimpleArchive.ArchiveEntry> _LoadingArchiveEntries;
	private int _LoadingEntryIndex = 0;
	private string _ArchiveDirName;

	/// <summary>
	/// The layer and key of a clip are set by its most recent PlayOnce or PlayLoop call, and they
	/// are what the static StopByLayer, StopByKey, PauseLayer and ResumeLayer methods match on.
	/// </summary>
	struct AudioItem {
		public int id;
		public AudioLayerType layer;
		public string key;
	}
	/// <summary>
	/// Clip names must stay unique once the extension is stripped, because Dictionary.Add throws on
	/// a repeated key.
	/// </summary>
	private Dictionary<string, AudioItem> _AudioClips = new Dictionary<string, AudioItem>();

	/// <summary>
	/// Holds the native id of the file that is loading, or -1 when no load is pending.
	/// </summary>
	private int _LoadingFileId = -1;

	/// <summary>
	/// Holds the instances that have called StartLoad and have not yet been destroyed.
	/// </summary>
	private static List<Superpowered> _ActiveSuperpowereds = new List<Superpowered>();
	
	/// <summary>
	/// AppMain.Start calls this once, before any instance loads.
	/// </summary>
	public static void Initialize()
	{
		SPA_Initialize(string.Empty);
	}
	
	public static void OnForegournd()
	{
		SPA_SetOnForeground();
	}
	
	public static void OnBackground()
	{
		SPA_SetOnBackground();
	}
	
	/// <summary>
	/// The instance leaves the active list first so that the static layer and key methods no longer
	/// reach its ids; after the dictionary is cleared, PlayOnce and PlayLoop return -1.
	/// </summary>
	public void Destroy()
	{
		_ActiveSuperpowereds.Remove(this);
		
		foreach (KeyValuePair<string, AudioItem> pair in _AudioClips)
		{
			SPA_DestroyAudioItem(pair.Value.id);
		}
		_AudioClips.Clear();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(OnAudioStartPlay))]
	private static void OnAudioItemLoaded(int audioItemId)
	{
		
	}

	/// <summary>
	/// Returns the native id of the clip named assetName, or -1 if no clip with that name has been
	/// registered; when stopPreviousAudio is set, the whole layer is stopped through AudioManager
	/// first.
	/// </summary>
	public int PlayOnce(string key, string assetName, AudioLayerType audioLayer, bool stopPreviousAudio, float volume, float delay)
	{
		AudioItem audioItem;
		if (_AudioClips.TryGetValue(assetName, out audioItem)) {
			if (stopPreviousAudio)
			{
				AudioManager.StopByLayer(audioLayer);
			}
			// AudioItem is a struct, so the changed copy has to be written back into the
			// dictionary before StopByKey and StopByLayer can see the new key and layer.
			audioItem.key = key; audioItem.layer = audioLayer; _AudioClips[assetName] = audioItem;
			// The effective volume is the requested volume times the layer's current volume, so
			// 0.5 on a layer at 0.8 plays at 0.4.
			SPA_AudioItem_Play(audioItem.id, volume * AudioManager.Instance.GetCurrentVolume(audioLayer), 0);			
			return audioItem.id;
		}
		return -1;
	}

	public int PlayLoop(string key, string assetName, AudioLayerType audioLayer, bool stopPreviousAudio, float volume, float delay)
	{
		AudioItem audioItem;
		if (_AudioClips.TryGetValue(assetName, out audioItem)) {
			if (stopPreviousAudio)
			{
				AudioManager.StopByLayer(audioLayer);
			}
			audioItem.key = key; audioItem.layer = audioLayer; _AudioClips[assetName] = audioItem;
			SPA_AudioItem_Play(audioItem.id, volume * AudioManager.Instance.GetCurrentVolume(audioLayer), -1);
			return audioItem.id;
		}
		return -1;
	}

	/// <summary>
	/// oggArchiveData must not be null because its CRC is computed right away.
	/// </summary>
	public void StartLoad(string assetPath, byte[] oggArchiveData)
	{
		_ActiveSuperpowereds.Add(this);
		
		uint archiveCrc = GameKit.Crc32.CalCRC32(oggArchiveData, 0, oggArchiveData.Length);
		_ArchiveDirName = AssetManager.persistDir + assetPath + "_archive";

		// The version file holds, as decimal text, the CRC of the archive last unpacked into this
		// directory.
		string attrFile = _ArchiveDirName + "/__archive_ver.attr";
		bool needSave = true;
		// Any exception here leaves needSave true, and so does a missing, empty or unparseable
		// file, so the archive gets unpacked again; only a matching CRC sets it to false.
		try{
			if (File.Exists(attrFile))
			{
				string attrText = File.ReadAllText(attrFile);
				if (!string.IsNullOrEmpty(attrText))
				{
					needSave = (archiveCrc != System.Convert.ToUInt32(attrText));
					if (needSave)
					{
						// On a CRC mismatch the whole directory is deleted, which removes files
						// left over from the older archive.
						Directory.Delete(_ArchiveDirName, true);
					}
				}
			}
		}catch(Exception){
		}

		_LoadingArchiveEntries = SimpleArchive.UnArchive(_ArchiveDirName, oggArchiveData, needSave);
		_LoadingEntryIndex = 0;

		// The CRC is recorded only when UnArchive returned an entry list, so an unpack that failed
		// is tried again on the next run.
		if (needSave && _LoadingArchiveEntries != null)
		{
			try {
				File.WriteAllText(attrFile, archiveCrc.ToString());
			}catch(Exception){
			}
		}
		
	}

	/// <summary>
	/// Returns true while a file is still loading and false once the entries run out; each call
	/// closes out the pending file when it has loaded or failed, starts the next loadable entry and
	/// recurses to check it at once.
	/// </summary>
	public bool UpdateLoadProgress()
	{
		if (_LoadingFileId >= 0)
		{
			if (! SPA_AudioItem_IsLoaded(_LoadingFileId) )
			{
				// The failure is logged and the entry skipped, but its id stays in _AudioClips.
				if (SPA_AudioItem_GetStatus(_LoadingFileId) < 0)
				{
					Debug.LogError("Superpowered load failed, file wrong " + _ArchiveDirName + "/" + _LoadingArchiveEntries[_LoadingEntryIndex].fileName);
				}else{
					return true;
				}
			}
			_LoadingEntryIndex++;
			_LoadingFileId = -1;
		}

		if (_LoadingArchiveEntries != null && _LoadingEntryIndex < _LoadingArchiveEntries.Count)
        {
		    SimpleArchive.ArchiveEntry entry = _LoadingArchiveEntries[_LoadingEntryIndex];
            // Directories and entries with no bytes, where endPos is not after startPos, are
            // skipped without creating a native item.
            if (entry.isDirectory || (entry.endPos <= entry.startPos) )
            {
				_LoadingEntryIndex++;
				return UpdateLoadProgress();
            }
            string fileName = entry.fileName;
            string fullPath = _ArchiveDirName + "/" + fileName;
            _LoadingFileId = SPA_CreateAudioItem(fullPath);
            SPA_AudioItem_Load(_LoadingFileId, fullPath, OnAudioItemLoaded);
			AudioItem item = new AudioItem();
			item.id = _LoadingFileId;
			// The dictionary key is the entry name cut at its last dot, so "sfx/hit.ogg" becomes
			// "sfx/hit".
			_AudioClips.Add(fileName.Substring(0, fileName.LastIndexOf('.')), item);
            // If the item already reports loaded, this recursive call moves straight on to the
            // next entry within the same call.
            return UpdateLoadProgress();
        }
		
		return false;
	}
	
	/// <summary>
	/// The layer matched is the one set by each clip's last play.
	/// </summary>
	public static void StopByLayer(AudioLayerType audioLayer)
	{
		if (_ActiveSuperpowereds.Count == 0)
			return;
		foreach (Superpowered sp in _ActiveSuperpowereds)
		{
			foreach (KeyValuePair<string, AudioItem> pair in sp._AudioClips)
			{
				if (pair.Value.layer == audioLayer) {
					SPA_AudioItem_Stop(pair.Value.id);
				}
			}
		}
	}
	
	public static void StopByKey(string key)
	{
		if (_ActiveSuperpowereds.Count == 0)
			return;
		foreach (Superpowered sp in _ActiveSuperpowereds)
		{
			foreach (KeyValuePair<string, AudioItem> pair in sp._AudioClips)
			{
				if (pair.Value.key == key) {
					SPA_AudioItem_Stop(pair.Value.id);
				}
			}
		}
	}
	
	public static void StopAll()
	{
		if (_ActiveSuperpowereds.Count == 0)
			return;
		foreach (Superpowered sp in _ActiveSuperpowereds)
		{
			foreach (KeyValuePair<string, AudioItem> pair in sp._AudioClips)
			{
				SPA_AudioItem_Stop(pair.Value.id);
			}
		}
	}
	
	public static void PauseLayer(AudioLayerType audioLayer)
	{
		if (_ActiveSuperpowereds.Count == 0)
			return;
		foreach (Superpowered sp in _ActiveSuperpowereds)
		{
			foreach (KeyValuePair<string, AudioItem> pair in sp._AudioClips)
			{
				if (pair.Value.layer == audioLayer) {
					SPA_AudioItem_Pause(pair.Value.id);
				}
			}
		}
	}
	
	public static void ResumeLayer(AudioLayerType audioLayer)
	{
		if (_ActiveSuperpowereds.Count == 0)
			return;
		foreach (Superpowered sp in _ActiveSuperpowereds)
		{
			foreach (KeyValuePair<string, AudioItem> pair in sp._AudioClips)
			{
				if (pair.Value.layer == audioLayer) {
					SPA_AudioItem_Resume(pair.Value.id);
				}
			}
		}
	}
	
	/// <summary>
	/// These three take the native id returned by PlayOnce or PlayLoop.
	/// </summary>
	public static float GetAudioVolume(int audioSourceId)
	{
		return SPA_AudioItem_GetVolume(audioSourceId);
	}
	
	public static float GetAudioTime(int audioSourceId)
	{
		return SPA_AudioItem_GetTime(audioSourceId);
	}

	public static float GetAudioLength(int audioSourceId)
	{
		return SPA_AudioItem_GetLength(audioSourceId);
	}
	
	/// <summary>
	/// Returns 0 when no clip has that name.
	/// </summary>
	public float GetAudioClipLength(string assetName)
	{
		AudioItem audioItem;
		if (_AudioClips.TryGetValue(assetName, out audioItem)) {
			return SPA_AudioItem_GetLength(audioItem.id);
		}
		return 0;
	}
}
