/*
 * Plays clips on a fixed pool of Unity AudioSources grouped by layer, and each layer's volume
 * multiplies the volume given to each play. Init builds the pools under one root object. Play
 * calls take the first source in a layer that is neither playing nor paused, tag it with a caller
 * key and return it. The static entry points load clips from an AssetReference and keep that
 * reference grabbed while a source holds the clip, until StopAndUnGrabAudioAsset releases it.
 * References with an AudioArchive are handed to that archive instead, and the stop, pause and
 * query calls also forward to Superpowered. Initialize must run before any static call that goes
 * through Instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameKit;

/// <summary>
/// A single shared instance owns the source pools, while the grab map, the layer volumes and the UI
/// bundle are static. Members marked DoNotToLua stay hidden from the Lua binding that
/// CustomLuaClass exposes.
/// </summary>
[CustomLuaClass]
public class AudioManager
{
    /// <summary>
    /// This is the pool size per layer. An eleventh overlapping play on one layer finds no free
    /// source, so it returns null or -1 and does not play.
    /// </summary>
    private const int MaxNumAudiosPlayingSameTimePerLayer = 10;

    //clarify default volume
    public const float DefaultBgmVolume = 0.6f;
    /// <summary>
    /// The three defaults seed volumeMap.
    /// </summary>
    public const float DefaultSEVolume = 1.0f;
    public const float DefaultVoiceVolume = 0.9f;

    //use for UI Audios
    private static AssetReference _UIAudioBundle;

    //use to group all players
    private static GameObject _AudioRoot;

    //audio manager instance
    private static AudioManager _Instance;

    //use for grab/UnGrab
    private static Dictionary<AudioSource, AssetReference> _ReferencedAudioAssetMap = new Dictionary<AudioSource, AssetReference>();

    //export all audio sources
    private Dictionary<AudioLayerType, List<AudioSource>> audioSourcesMap;

    //set different volume for different layer
    public static Dictionary<AudioLayerType, float> volumeMap = new Dictionary<AudioLayerType, float>()
    {
        { AudioLayerType.BGM, DefaultBgmVolume },
        { AudioLayerType.SE, DefaultSEVolume },
        { AudioLayerType.Voice, DefaultVoiceVolume },

    };

    // The audios that need fade out when stop playing
    private Dictionary<AudioLayerType, bool> fadeOutMap = new Dictionary<AudioLayerType, bool>()
    {
        { AudioLayerType.BGM,true },
        { AudioLayerType.SE, false },
        { AudioLayerType.Voice, false}
    };

    // The current volume of an audioSource will fade out, or fade in when stop/pause/play
    private Dictionary<AudioSource, float> audioSourcesVolume = new Dictionary<AudioSource, float>();

    /// <summary>
    /// FadeOutAndStop and ChangeBGMVolume set this as the component Interval, and each callback run
    /// moves the volume by fadeIntervalVolume. A fade from 0.6 to 0 therefore takes 12 runs.
    /// </summary>
    private readonly float fadeIntervalTime = 0.03f;
    private readonly float fadeIntervalVolume = 0.05f;
    private readonly float fadeOutStopVolume = 0f;
    /// <summary>
    /// Floats that differ by less than this count as equal, so a fade ends even with rounding left
    /// over from the 0.05 steps.
    /// </summary>
    private readonly float volumeDifferenceThreshold = 0.00001f;

    /// <summary>
    /// IsPlaying reads this key on a source's CallBackPerInterval and treats a source that is
    /// fading out as already stopped.
    /// </summary>
    private readonly string fadeOutCallbackKey = "fadeOut";

    #region public static methods

    /// <summary>
    /// Stays null until Initialize runs, and every static method that goes through Instance needs
    /// it set.
    /// </summary>
    [DoNotToLua]
    public static AudioManager Instance
    {
        get
        {
            return _Instance;
        }
    }

    /// <summary>
    /// Only the first call does anything, so later calls keep the existing pools.
    /// </summary>
    [DoNotToLua]
    public static void Initialize()
    {
        if (_Instance == null)
        {
            _Instance = new AudioManager();
            _Instance.Init();
        }
    }

    [DoNotToLua]
    public static void Shutdown()
    {
    }

    /// <summary>
    /// Dictionary.Add throws if the source is already a key. Play clears a reused source through
    /// StopAndUnGrabAudioAsset before the asset paths grab it again, which keeps that from
    /// happening.
    /// </summary>
    [DoNotToLua]
    public static void GrabAudioAsset(AudioSource audioSource, AssetReference assetRef)
    {
        if (audioSource != null)
        {
            assetRef.ManualGrab();
            _ReferencedAudioAssetMap.Add(audioSource, assetRef);
        }
    }

    /// <summary>
    /// Stops the source and clears its clip. It also releases the grab taken in GrabAudioAsset, if
    /// there was one, so sources that never came through the asset path are simply stopped.
    /// </summary>
    [DoNotToLua]
    public static void StopAndUnGrabAudioAsset(AudioSource audioSource)
    {
        audioSource.Stop();
        audioSource.clip = null;

        AssetReference assetRef = null;
        if (_ReferencedAudioAssetMap.TryGetValue(audioSource, out assetRef))
        {
            _ReferencedAudioAssetMap.Remove(audioSource);
            assetRef.UnGrab();
        }
    }

    /// <summary>
    /// 获取音量
    /// </summary>
    public static float GetVolume(AudioLayerType layerType)
    {
        // Reads the static volumeMap through Instance, so it needs Initialize to have run.
        return Instance.GetCurrentVolume(layerType);
    }

    /// <summary>
    /// 设置Volume接口
    /// 设置某一层类型的音量大小
    /// </summary>
    public static void SetVolume(AudioLayerType layerType, float volume)
    {
        Instance.ChangeVolume(layerType, volume);
    }

    /// <summary>
    /// 播放的接口
    /// audioLayer : bgm ,se , voice
    /// </summary>
    public static void Play(AudioLayerType type, string name)
    {
        // Only SE and Voice are sent on here, and any other layer, BGM among them, is ignored.
        // Both go through the UI bundle with the key "ui".
        if (type == AudioLayerType.SE)
        {
            PlaySE(name, false);
        }
        else if (type == AudioLayerType.Voice)
        {
            PlayVoice(name);
        }
    }

    /// <summary>
    /// Shortcut for a one-shot SE.
    /// </summary>
    public static void PlaySE(string name)
    {
        PlaySE(name, false);
    }
    /// <summary>
    /// Does nothing until SetUIAssetBundle has supplied a bundle. One-shot SE never stops earlier
    /// SE, but a looping SE is passed with stopPreviousAudio set to true.
    /// </summary>
    public static void PlaySE(string name,bool isLoop)
    {
        if (_UIAudioBundle != null)
        {
            if (!isLoop)
            {
                PlayOnce("ui", _UIAudioBundle, name, AudioLayerType.SE, false, 1f, 0f);
            }
            else
            {
                PlayLoop("ui", _UIAudioBundle, name, AudioLayerType.SE, true, 1f, 0f);
            }
            
        }
    }

    /// <summary>
    /// Voice is played with stopPreviousAudio set, so a new line cuts off any voice still playing.
    /// </summary>
    public static void PlayVoice(string name)
    {
        if (_UIAudioBundle != null)
        {
            PlayOnce("ui", _UIAudioBundle, name, AudioLayerType.Voice, true, 1f, 0f);
        }
    }

    /// <summary>
    /// Grabs the new bundle before it releases the old one, so passing the bundle that is already
    /// set keeps it grabbed the whole time. Passing null releases the current bundle and clears it.
    /// </summary>
    public static void SetUIAssetBundle(AssetReference bundle)
    {
        if (bundle != null)
            bundle.ManualGrab();
        if (_UIAudioBundle != null)
            _UIAudioBundle.UnGrab();
        _UIAudioBundle = bundle;
    }

    /// <summary>
    /// The bundle named resName is loaded asynchronously and played once the load finishes. The
    /// instance ID that PlayOnce returns is dropped, so callers can't query this play.
    /// </summary>
    public static void PlayOnceN(string key, string resName, string audioName, AudioLayerType audioLayer, bool stopPreviousAudio,
        float volume, float delay)
    {
        AssetManager.AsyncLoadAssetBundle(resName, (AssetReference x) => {
            PlayOnce(key, x, audioName, audioLayer, stopPreviousAudio, volume, delay);
        });
    }

    ///<returns>返回一个instanceId，如果找不到则返回-1</returns>
    public static int PlayOnce(string key, AssetReference resRef, string resName, AudioLayerType audioLayer, bool stopPreviousAudio, float volume, float delay)
    {
        // When the reference has an AudioArchive, the archive plays the clip and returns its ID.
        // Otherwise the clip is loaded from the bundle and played on the instance pool. The bundle
        // stays grabbed against the chosen source, and the result is the source's instance ID,
        // which the GetAudio* queries accept. If no source is free, the clip is still loaded but
        // -1 is returned.
        if (resRef == null) return -1;

        if (resRef.AudioArchive != null)
        {
            return resRef.AudioArchive.PlayOnce(key, resName, audioLayer, stopPreviousAudio, volume, delay);
        }
        else
        {
            var audioClip = resRef.LoadFromAssetBundle(resName, AssetResourceType.Audio) as AudioClip;
            if (audioClip != null)
            {
                AudioSource audioSource = Instance.PlayOnce(key, audioClip, audioLayer, stopPreviousAudio, volume, delay);
                if (audioSource != null)
                {
                    GrabAudioAsset(audioSource, resRef);
                    return audioSource.GetInstanceID();
                }
            }
            else
            {
                Debug.LogWarning("audio resource lost! " + resRef.assetPath + "/" + resName);
            }
        }

        return -1;
    }

    /**IsLoop = true**/

    public static void PlayLoopN(string key, string resName, string audioName, AudioLayerType audioLayer, bool stopPreviousAudio,
        float volume, float delay)
    {
        // The asynchronous counterpart of PlayLoop, and it also drops the returned ID.
        AssetManager.AsyncLoadAssetBundle( resName, (AssetReference x) =>{
            PlayLoop(key, x, audioName, audioLayer, stopPreviousAudio, volume, delay);
        });
    }

    ///<returns>返回一个instanceId，如果找不到则返回-1</returns>
    public static int PlayLoop(string key, AssetReference resRef, string resName, AudioLayerType audioLayer, bool stopPreviousAudio, float volume, float delay)
    {
        // Same path as PlayOnce, except the instance PlayLoop returns null when the clip is
        // already playing in the layer, and this method then returns -1.
        if (resRef == null) return -1;
        if (resRef.AudioArchive != null)
        {
            return resRef.AudioArchive.PlayLoop(key, resName, audioLayer, stopPreviousAudio, volume, delay);
        }
        else
        {
            var audioClip = resRef.LoadFromAssetBundle(resName, AssetResourceType.Audio) as AudioClip;
            if (audioClip != null)
            {
                AudioSource audioSource = Instance.PlayLoop(key, audioClip, audioLayer, stopPreviousAudio, volume, delay);
                if (audioSource != null)
                {
                    GrabAudioAsset(audioSource, resRef);
                    return audioSource.GetInstanceID();
                }
            }
            else
            {
                Debug.LogWarning("audio resource lost! " + resRef.assetPath + "/" + resName);
            }
        }

        return -1;
    }


    /// <summary>
    /// Scans the grabbed sources linearly for the ID. Only plays from the asset-bundle path are in
    /// that map, so any other ID, such as one from an archive, goes to Superpowered instead. The
    /// value comes from GetCurrentAudioVolume, which measures output level rather than reading the
    /// volume setting.
    /// </summary>
    public static float GetAudioVolume(int audioSourceId)
    {
        foreach (var keyValue in _ReferencedAudioAssetMap)
        {
            if (keyValue.Key.GetInstanceID() == audioSourceId)
            {
                return AudioManager.GetCurrentAudioVolume(keyValue.Key);
            }
        }

        return Superpowered.GetAudioVolume(audioSourceId);
    }

    /// <summary>
    /// Returns the playback position in seconds of a grabbed source with this ID. Any other ID goes
    /// to Superpowered.
    /// </summary>
    public static float GetAudioTime(int audioSourceId)
    {
        foreach (var keyValue in _ReferencedAudioAssetMap)
        {
            if (keyValue.Key.GetInstanceID() == audioSourceId)
            {
                return keyValue.Key.time;
            }
        }

        return Superpowered.GetAudioTime(audioSourceId);
    }

    /// <summary>
    /// A matching source whose clip is null does not return here. The scan moves on and the lookup
    /// ends at Superpowered.
    /// </summary>
    public static float GetAudioLength(int audioSourceId)
    {
        foreach (var keyValue in _ReferencedAudioAssetMap)
        {
            if (keyValue.Key.GetInstanceID() == audioSourceId)
            {
                if(keyValue.Key.clip != null)
                    return keyValue.Key.clip.length;
            }
        }

        return Superpowered.GetAudioLength(audioSourceId);
    }

    /// <summary>
    /// Returns 0 when the bundle has no archive and the clip can't be loaded.
    /// </summary>
    public static float GetAudioClipLength(AssetReference assetRef, string assetName)
    {
        if(assetRef.AudioArchive != null)
        {
            return assetRef.AudioArchive.GetAudioClipLength(assetName);
        }
        else
        {
            var audioClip = assetRef.LoadFromAssetBundle(assetName, AssetResourceType.Audio) as AudioClip;
            if (audioClip != null)
            {
                return audioClip.length;
            }
        }

        return 0;
    }

    /// <summary>
    /// Going through Instance, this stops the layer in Superpowered as well as in the pool.
    /// </summary>
    public static void StopByLayer(AudioLayerType audioLayer)
    {
        Instance.Stop(audioLayer);
    }

    public static void StopByKey(string key)
    {
        Instance.Stop(key);
    }

    public static void StopAll()
    {
        Instance._StopAll();
    }

    #endregion public static methods

    #region public methods

    [DoNotToLua]
    public float GetCurrentVolume(AudioLayerType layerType)
    {
        return volumeMap[layerType];
    }

    /// <summary>
    /// Clamps the value to 0..1, so 1.4 is stored as 1, and applies it at once to every source in
    /// the layer.
    /// </summary>
    [DoNotToLua]
    public void ChangeVolume(AudioLayerType layerType, float volume)
    {
        if (volume < 0)
            volume = 0;
        else if (volume > 1)
            volume = 1;

        volumeMap[layerType] = volume;
        ApplyVolume(layerType);
    }

    [DoNotToLua]
    private void ApplyVolume(AudioLayerType audioLayerType)
    {
        List<AudioSource> audioSources = audioSourcesMap[audioLayerType];
        float layerVolume = volumeMap[audioLayerType];
        foreach (AudioSource audioSource in audioSources)
        {
            // Multiplies the layer volume by the per-source factor saved by Play. With BGM at 0.6
            // and a play at 0.5, the result is 0.3. A source that is fading out gets its volume
            // reset here as well.
            audioSource.volume = layerVolume * audioSourcesVolume[audioSource];
        }
    }

    /// <summary>
    /// Sources that are fading out are skipped, so a layer whose sound is only fading counts as
    /// silent.
    /// </summary>
    [DoNotToLua]
    public bool IsPlaying(AudioLayerType layerType)
    {
        List<AudioSource> audioSources = audioSourcesMap[layerType];
        foreach (AudioSource audioSource in audioSources)
        {
            if (audioSource.isPlaying)
            {
                // A CallBackPerInterval with any other key, such as one added by ChangeBGMVolume,
                // does not skip the source.
                var changeVolume = audioSource.gameObject.GetComponent<CallBackPerInterval>();
                if (changeVolume != null && changeVolume.Key == fadeOutCallbackKey)
                {
                    continue;
                }
                else
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Matches by clip name, not by reference, so two different clips with the same name match each
    /// other.
    /// </summary>
    [DoNotToLua]
    public bool IsPlaying(AudioLayerType layerType, AudioClip audioClip)
    {
        List<AudioSource> audioSources = audioSourcesMap[layerType];
        foreach (AudioSource audioSource2 in audioSources)
        {
            if (audioSource2.isPlaying && audioSource2.clip.name.Equals(audioClip.name))
            {
                var changeVolume = audioSource2.gameObject.GetComponent<CallBackPerInterval>();
                if (changeVolume != null && changeVolume.Key == fadeOutCallbackKey)
                {
                    continue;
                }
                else
                {
                    return true;
                }
            }
        }

        return false;
    }

    [DoNotToLua]
    public bool IsPlaying(AudioLayerType layerType, string audioClipName)
    {
        List<AudioSource> audioSources = audioSourcesMap[layerType];
        foreach (AudioSource audioSource2 in audioSources)
        {
            if (audioSource2.isPlaying && audioSource2.clip.name.Equals(audioClipName))
            {
                var changeVolume = audioSource2.gameObject.GetComponent<CallBackPerInterval>();
                if(changeVolume != null && changeVolume.Key == fadeOutCallbackKey)
                {
                    continue;
                }else
                {
                    return true;
                }
                
            }
        }

        return false;
    }

    /// <summary>
    /// One-shot plays are always started. They take no notice of other sources already playing the
    /// same clip.
    /// </summary>
    [DoNotToLua]
    public AudioSource PlayOnce(string key, AudioClip audioClip, AudioLayerType audioLayer, bool stopPreviousAudio,
        float volume = 1, float delay = 0)
    {
        return Play(key, audioClip, audioLayer, false, stopPreviousAudio, volume, delay);
    }
    /// <summary>
    /// Plays a looping clip only when that clip isn't already playing in the layer outside a
    /// fade-out. In that case the whole layer is stopped first, whatever stopPreviousAudio says, so
    /// a BGM loop replaces the one before it.
    /// </summary>
    [DoNotToLua]
    public AudioSource PlayLoop(string key, AudioClip audioClip, AudioLayerType audioLayer, bool stopPreviousAudio,
        float volume = 1, float delay = 0)
    {
        // If the clip is already playing, nothing changes and null is returned.
        if (!IsPlaying(audioLayer, audioClip))
        {
            Stop(audioLayer);
            return Play(key, audioClip, audioLayer, true, stopPreviousAudio, volume, delay);
        }

        return null;
    }

    [DoNotToLua]
    private AudioSource Play(string key, AudioClip audioClip, AudioLayerType audioLayer, bool isLoop, bool stopPreviousAudio,
        float volume, float delay)
    {
        // A layer set to fade keeps its old sources playing until the fade ends. The new clip
        // therefore lands on another free source, and the two overlap during the fade.
        if (stopPreviousAudio)
        {
            Stop(audioLayer);
        }

        // Returns null, and nothing plays, when every source in the layer is playing or paused.
        AudioSource freeAudioSource = GetFreeAudioSource(audioLayer);
        if (freeAudioSource != null)
        {
            // Clears the clip and grab left over from a finished play before the source is reused,
            // so GrabAudioAsset can add it again.
            StopAndUnGrabAudioAsset(freeAudioSource);
            freeAudioSource.clip = audioClip;
            freeAudioSource.loop = isLoop;

            // The final volume is the layer volume times the per-play factor. The factor is saved
            // in audioSourcesVolume so that ApplyVolume can recompute the volume after the layer
            // changes.
            freeAudioSource.volume = volumeMap[audioLayer] * volume;
            freeAudioSource.spatialBlend = 0;

            // The key stored on the GameObject is what Stop(string) and GetAudioSourceByKey match
            // through GetIndex.
            freeAudioSource.gameObject.SetIndex(key);
            audioSourcesVolume[freeAudioSource] = volume;

            if (!isLoop)
            {
                // One-shot clips start 0.05 seconds in, while loops start from the beginning.
                freeAudioSource.time = 0.05f;
            }

            if(delay > 0)
            {
                freeAudioSource.PlayDelayed(delay);
            }
            else
            {
                freeAudioSource.Play();
            }

            return freeAudioSource;
        }

        return null;
    }

    /// <summary>
    /// Runs Stop(layer) for each pooled layer, and each of those calls also stops that layer in
    /// Superpowered. Before that, one StopAll is sent to Superpowered.
    /// </summary>
    [DoNotToLua]
    private void _StopAll()
    {
        Superpowered.StopAll();

        foreach (var keyValue in this.audioSourcesMap)
        {
            this.Stop(keyValue.Key);
        }
    }

    /// <summary>
    /// Only sources that are playing are touched. Paused sources keep their clip and grab, and they
    /// stay in the paused list.
    /// </summary>
    [DoNotToLua]
    public void Stop(AudioLayerType audioLayer)
    {
        // Sent to Superpowered first, so archive-played sounds stop as well.
        Superpowered.StopByLayer(audioLayer);

        List<AudioSource> audioSources = audioSourcesMap[audioLayer];
        foreach (AudioSource audioSource in audioSources)
        {
            if (audioSource.isPlaying)
            {
                // In fadeOutMap only BGM is true. BGM fades out, while SE and Voice stop at once
                // and release their grab.
                if (fadeOutMap[audioLayer])
                {
                    FadeOutAndStop(audioSource);
                }
                else
                {
                    AudioManager.StopAndUnGrabAudioAsset(audioSource);
                }
            }
        }
    }

    /// <summary>
    /// Matches the clip by reference. Unlike the other Stop overloads it does not forward anything
    /// to Superpowered.
    /// </summary>
    [DoNotToLua]
    public void Stop(AudioLayerType audioLayer, AudioClip audioClip)
    {
        List<AudioSource> audioSources = audioSourcesMap[audioLayer];
        foreach (AudioSource audioSource in audioSources)
        {
            if (audioSource.clip == audioClip && audioSource.isPlaying)
            {
                if (fadeOutMap[audioLayer])
                {
                    FadeOutAndStop(audioSource);
                }
                else
                {
                    AudioManager.StopAndUnGrabAudioAsset(audioSource);
                }
            }
        }
    }

    /// <summary>
    /// Searches every layer for sources tagged with the key. Each layer's own fade rule decides how
    /// a match stops.
    /// </summary>
    [DoNotToLua]
    public void Stop(string key)
    {
        Superpowered.StopByKey(key);

        foreach(var keyValue in audioSourcesMap)
        {
            foreach(var audioSource in keyValue.Value)
            {
                // Sources that are still idle from Init carry an empty key, but they fail the
                // isPlaying test here.
                if (audioSource.gameObject.GetIndex().Equals(key) && audioSource.isPlaying)
                {
                    if (fadeOutMap[keyValue.Key])
                    {
                        FadeOutAndStop(audioSource);
                    }
                    else
                    {
                        AudioManager.StopAndUnGrabAudioAsset(audioSource);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reuses a CallBackPerInterval already on the source, or adds one. Because the key becomes
    /// "fadeOut", IsPlaying stops counting the source at once.
    /// </summary>
    [DoNotToLua]
    private void FadeOutAndStop(AudioSource audioSource)
    {
        if (audioSource.isPlaying)
        {
            var changeVolume = audioSource.gameObject.GetComponent<CallBackPerInterval>();
            if (changeVolume == null)
                changeVolume = audioSource.gameObject.AddComponent<CallBackPerInterval>();

            changeVolume.Interval = fadeIntervalTime;
            changeVolume.Key = fadeOutCallbackKey;
            // Each callback run lowers the volume by 0.05, with a floor at 0. At 0 the source is
            // stopped and ungrabbed, and the component turns itself off and is destroyed. Starting
            // from 0.3, that happens on the sixth run.
            changeVolume.Callback = () => {
                audioSource.volume -= fadeIntervalVolume;
                if (audioSource.volume < fadeOutStopVolume)
                    audioSource.volume = fadeOutStopVolume;
                // Because of the clamp above, the volume reaches exactly 0, so the threshold check
                // can't miss the end of the fade.
                if (AreVolumesEqual(audioSource.volume, fadeOutStopVolume))
                {
                    AudioManager.StopAndUnGrabAudioAsset(audioSource);
                    changeVolume.Doing = false;
                    GameObject.Destroy(changeVolume);
                }
            };
            changeVolume.Doing = true;
        }
    }

    /// <summary>
    /// 获取到每次调用时，第一个不在播放也未暂停声音的AudioSource实例
    /// </summary>
    [DoNotToLua]
    private AudioSource GetFreeAudioSource(AudioLayerType audioLayer)
    {
        // Paused sources report isPlaying as false, so the paused list is checked as well to keep
        // them from being taken over.
        List<AudioSource> audioSources = audioSourcesMap[audioLayer];
        // Before any pause the lists don't exist. Passing false keeps them from being created, and
        // null then means nothing is paused.
        List<AudioSource> pausedSources = GetPauseAudioList(audioLayer, false);
        foreach (AudioSource audioSource in audioSources)
        {
            if (!audioSource.isPlaying && (pausedSources == null || !pausedSources.Contains(audioSource)))
            {
                return audioSource;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first source in the layer whose GameObject key equals the key, whether or not it
    /// is playing. If none matches, it returns null.
    /// </summary>
    [DoNotToLua]
    public AudioSource GetAudioSourceByKey(string key, AudioLayerType audioLayer)
    {
        var audioSources = audioSourcesMap[audioLayer];
        foreach (var item in audioSources)
        {
            if (item.gameObject.GetIndex() == key)
            {
                return item;
            }
        }

        return null;
    }

    #endregion public methods

    #region private methods
    /// <summary>
    /// If the root already exists, Init returns without building the pools.
    /// </summary>
    private void Init()
    {
        if (_AudioRoot != null)
        {
            return;
        }

        _AudioRoot = new GameObject("__MusicRoot_");
        // The root holds the scene's AudioListener, so no other listener is needed for these
        // sources.
        _AudioRoot.AddComponent<AudioListener>();

        audioSourcesMap = new Dictionary<AudioLayerType, List<AudioSource>>();

        // Builds one pool for every AudioLayerType value. Because ApplyVolume reads volumeMap,
        // every value needs an entry there, and the stop methods need one in fadeOutMap too.
        foreach (AudioLayerType audioLayerType in Enum.GetValues(typeof(AudioLayerType)))
        {
            List<AudioSource> audioSourceList = new List<AudioSource>();

            for (int i = 0; i < MaxNumAudiosPlayingSameTimePerLayer; i++)
            {
                // Each source gets its own child GameObject named after its layer.
                AudioSource audioSource = GameObjectUtil.CreateGameObject<AudioSource>(_AudioRoot, audioLayerType.ToString());
                audioSource.gameObject.SetIndex(string.Empty);
                // Each factor starts at 1, so ApplyVolume below sets each source to the layer's
                // default volume.
                audioSourcesVolume.Add(audioSource, 1.0f);

                audioSourceList.Add(audioSource);
            }

            audioSourcesMap.Add(audioLayerType, audioSourceList);

            // The sources don't play yet. This only sets their volume at the start.
            ApplyVolume(audioLayerType);
        }
    }

    /// <summary>
    /// Measures output level, not the volume setting. It averages the absolute values of 256
    /// samples from channel 0. A source playing silence returns 0 even at full volume.
    /// </summary>
    [DoNotToLua]
    public static float GetCurrentAudioVolume(AudioSource audio)
    {
        float[] data = new float[256];
        float a = 0;
        audio.GetOutputData(data, 0);
        foreach (float s in data)
        {
            a += Mathf.Abs(s);
        }
        // The sum is divided by the fixed buffer length of 256.
        return a / 256;
    }

    /// <summary>
    /// Fades each playing BGM source toward the given volume in steps of 0.05, one step per
    /// callback run. From 0.6 down to 0.2 takes 8 runs.
    /// </summary>
    [DoNotToLua]
    private void ChangeBGMVolume(float to)
    {
        List<AudioSource> audioSources = audioSourcesMap[AudioLayerType.BGM];
        foreach (AudioSource audioSource in audioSources)
        {
            AudioSource targetAudioSource = audioSource;
            // Only sources that are playing and not yet at the target get a fade.
            if (targetAudioSource.isPlaying && !AreVolumesEqual(targetAudioSource.volume, to))
            {
                // A source that already has a CallBackPerInterval, such as one fading out, is left
                // alone, so the two fades never fight over the volume.
                var changeVolume = targetAudioSource.gameObject.GetComponent<CallBackPerInterval>();
                if (changeVolume == null)
                {
                    if (targetAudioSource.volume > to)
                    {
                        changeVolume = targetAudioSource.gameObject.AddComponent<CallBackPerInterval>();
                        changeVolume.Interval = fadeIntervalTime;
                        changeVolume.Callback = () => {
                            // Mathf.Max stops the step at the target, so the equality check is met
                            // exactly on the last run. The upward branch does the same with
                            // Mathf.Min.
                            targetAudioSource.volume = Mathf.Max(targetAudioSource.volume - fadeIntervalVolume, to);
                            if (AreVolumesEqual(targetAudioSource.volume, to))
                            {
                                changeVolume.Doing = false;
                                GameObject.Destroy(changeVolume);
                            }
                        };
                        changeVolume.Doing = true;
                    }
                    else
                    {
                        changeVolume = targetAudioSource.gameObject.AddComponent<CallBackPerInterval>();
                        changeVolume.Interval = fadeIntervalTime;
                        changeVolume.Callback = () => {
                            targetAudioSource.volume = Mathf.Min(targetAudioSource.volume + fadeIntervalVolume, to);
                            if (AreVolumesEqual(targetAudioSource.volume, to))
                            {
                                changeVolume.Doing = false;
                                GameObject.Destroy(changeVolume);
                            }
                        };
                        changeVolume.Doing = true;
                    }
                }
            }
        }
    }

    [DoNotToLua]
    private bool AreVolumesEqual(float volume1, float volume2)
    {
        return Mathf.Abs(volume1 - volume2) < volumeDifferenceThreshold;
    }

    #endregion private methods

    #region pause, resume

    // for audioSources
    private List<List<AudioSource>> _PausedAudioList = null;

    #region public

    /// <summary>
    /// Delegates to IsPlaying(layer). Only the pooled sources are checked, not Superpowered.
    /// </summary>
    public static bool IsPlayingLayer(AudioLayerType layerType)
    {
        return Instance.IsPlaying(layerType);
    }

    /// <summary>
    /// Delegates to _PausLayer on the instance.
    /// </summary>
    public static void PausLayer(AudioLayerType layerType)
    {
        Instance._PausLayer(layerType);
    }

    /// <summary>
    /// Delegates to _ResumeLayer on the instance.
    /// </summary>
    public static void ResumeLayer(AudioLayerType layerType)
    {
        Instance._ResumeLayer(layerType);
    }

    /// <summary>
    /// Creates the paused lists on the first pause. Any other layer value gets no list, so the
    /// method returns without pausing.
    /// </summary>
    [DoNotToLua]
    public void _PausLayer(AudioLayerType layerType)
    {
        List<AudioSource> audioList = GetPauseAudioList(layerType, true);
        if (audioList == null)
        {
            return;
        }

        // Resumes what was paused before, then pauses again everything playing. Pausing twice in a
        // row therefore records each source once and doesn't lose track of any.
        _ResumeLayer(layerType);
        Superpowered.PauseLayer(layerType);
        foreach (AudioSource audioSource in audioSourcesMap[layerType])
        {
            if (audioSource.isPlaying)
            {
                audioSource.Pause();
                audioList.Add(audioSource);
            }
        }
    }

    /// <summary>
    /// Returns without resuming anything if the layer was never paused.
    /// </summary>
    [DoNotToLua]
    public void _ResumeLayer(AudioLayerType layerType)
    {
        List<AudioSource> audioList = GetPauseAudioList(layerType, false);
        if (audioList == null)
        {
            return;
        }

        // Superpowered is resumed too. The list is then cleared, so calling resume a second time
        // does nothing.
        Superpowered.ResumeLayer(layerType);
        foreach (AudioSource audioSource in audioList)
        {
            audioSource.Play();
        }

        audioList.Clear();
    }
    #endregion

    /// <summary>
    /// The paused sources are kept as three lists at fixed positions: 0 for BGM, 1 for SE and 2 for
    /// Voice.
    /// </summary>
    private List<AudioSource> GetPauseAudioList(AudioLayerType layerType, bool createIfNotExists)
    {
        // The lists are created only when createIfNotExists is true, which happens only from
        // _PausLayer.
        if (_PausedAudioList == null)
        {
            if (createIfNotExists)
            {
                _PausedAudioList = new List<List<AudioSource>>();
                _PausedAudioList.Add(new List<AudioSource>());
                _PausedAudioList.Add(new List<AudioSource>());
                _PausedAudioList.Add(new List<AudioSource>());
            }
            else
            {
                return null;
            }
        }

        switch (layerType)
        {
            case AudioLayerType.BGM:
                return _PausedAudioList[0];
            case AudioLayerType.SE:
                return _PausedAudioList[1];
            case AudioLayerType.Voice:
                return _PausedAudioList[2];
        }

        // Any layer value other than the three listed gets null, and callers treat null as nothing
        // to pause or resume.
        return null;
    }
    #endregion
}
