/*
 * Builds sounds and archives in memory and checks the audio path from unpacking to playback. Wav
 * makes PCM files and Archive packs files in SimpleArchive's layout. SimpleArchive.UnArchive
 * unpacks an archive to disk, and Superpowered loads one and plays its sounds through
 * AudioManager's layers on the native device. AudioManager also plays engine clips directly:
 * one-shots end with their clip, and BGM fades out before it stops. Each test calls
 * AudioManager.Initialize itself and needs no booted app.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using GameKit;
using UnityEngine;
using Xunit;

public class AudioTests
{
    /// <summary>
    /// A mono 8-bit PCM file at 8000 Hz with every sample 0. The byte rate equals the sample rate
    /// because each sample is one byte. For example, 0.5 s gives n = 4000 data bytes, a RIFF size
    /// of 36 + 4000 = 4036 and a 4044-byte file.
    /// </summary>
    internal static byte[] Wav(float seconds)
    {
        int rate = 8000, n = (int)(rate * seconds);
        MemoryStream ms = new MemoryStream();
        BinaryWriter w = new BinaryWriter(ms);
        w.Write(Encoding.ASCII.GetBytes("RIFF"));
        w.Write(36 + n);
        w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
        w.Write(16);
        // Format 1 is PCM, followed by one channel. After the two rates come a block align of 1
        // and 8 bits per sample.
        w.Write((short)1);
        w.Write((short)1);
        w.Write(rate);
        w.Write(rate);
        w.Write((short)1);
        w.Write((short)8);
        w.Write(Encoding.ASCII.GetBytes("data"));
        w.Write(n);
        w.Write(new byte[n]);
        return ms.ToArray();
    }

    // SimpleArchive's layout: version, position, count, entries (name, first and last byte, crc, is directory), then the files' bytes; a null data is a directory.
    static byte[] Archive(params (string name, byte[] data)[] files)
    {
        MemoryStream ms = new MemoryStream();
        BinaryWriter w = new BinaryWriter(ms);
        w.Write(1);
        w.Write(0L);
        w.Write(files.Length);
        // Offsets count from the start of the file data, and the last byte is inclusive. A 5-byte
        // file at 0 ends at 4, and a directory (length 0) ends at pos - 1.
        long pos = 0;
        foreach (var f in files)
        {
            int length = f.data == null ? 0 : f.data.Length;
            // BinaryWriter writes a string as a 7-bit-encoded length prefix followed by UTF-8
            // bytes.
            w.Write(f.name);
            w.Write(pos);
            w.Write(pos + length - 1);
            // Directories get a CRC of 0 and are marked by the bool written after it.
            w.Write(f.data == null ? 0u : Crc32.CalCRC32(f.data, 0, length));
            w.Write(f.data == null);
            pos += length;
        }
        foreach (var f in files)
        {
            if (f.data != null)
            {
                w.Write(f.data);
            }
        }
        return ms.ToArray();
    }

    [Fact]
    public void UnArchive_WritesTheFilesInsideTheRootOnly()
    {
        string root = Path.Combine(Path.GetTempPath(), "archive-" + Path.GetRandomFileName());
        byte[] voice = Encoding.UTF8.GetBytes("voice"), se = Encoding.UTF8.GetBytes("se");

        // The archive holds a directory, a file inside it, ../out.ogg, which points outside root,
        // and a top-level file.
        List<SimpleArchive.ArchiveEntry> entries = SimpleArchive.UnArchive(root, Archive(("v", null), ("v/v01.ogg", voice), ("../out.ogg", se), ("se01.ogg", se)), true);

        // Every entry is returned in order, including the one outside the root; only the writing
        // to disk leaves that one out.
        Assert.Equal(new[] { "v", "v/v01.ogg", "../out.ogg", "se01.ogg" }, entries.ConvertAll(e => e.fileName));
        // 123456789 gives the standard CRC-32 check value CBF43926. Starting at offset 1 skips the
        // leading '-', which shows that offset and count are honoured.
        Assert.Equal(0xCBF43926u, Crc32.CalCRC32(Encoding.ASCII.GetBytes("-123456789"), 1, 9));
        Assert.Equal(Crc32.CalCRC32(voice, 0, voice.Length), entries[1].crc);
        Assert.Equal(voice, File.ReadAllBytes(Path.Combine(root, "v/v01.ogg")));
        Assert.Equal(se, File.ReadAllBytes(Path.Combine(root, "se01.ogg")));
        Assert.False(File.Exists(Path.Combine(root, "../out.ogg")));
    }

    [Fact]
    public void Superpowered_PlaysArchiveSoundsByLayerAndKeyOnTheNativeDevice()
    {
        AudioManager.Initialize();
        Superpowered.Initialize();
        string path = Path.Combine(Path.GetTempPath(), "sfx-" + Path.GetRandomFileName());
        Superpowered archive = new Superpowered();
        // The sounds are a 0.5 s bgm01.wav and a 0.05 s se01.wav.
        archive.StartLoad(path, Archive(("bgm01.wav", Wav(0.5f)), ("se01.wav", Wav(0.05f))));
        // UpdateLoadProgress returns true while loading, so this empty loop spins until the
        // archive is unpacked.
        while (archive.UpdateLoadProgress())
        {
        }
        // Unpacking writes a version file into the _archive folder under the persist folder.
        Assert.True(File.Exists(AssetManager.persistDir + path + "_archive/__archive_ver.attr"));

        // The keys are bgm and se and the names carry no extension. The returned ints are handles
        // used by the queries below.
        int bgm = archive.PlayLoop("bgm", "bgm01", AudioLayerType.BGM, false, 1f, 0f);
        int se = archive.PlayOnce("se", "se01", AudioLayerType.SE, false, 1f, 0f);
        // 0.5 s matches Wav(0.5f): 4000 one-byte samples at 8000 Hz.
        Assert.Equal(0.5f, AudioManager.GetAudioLength(bgm), 3);
        Assert.Equal(AudioManager.GetVolume(AudioLayerType.BGM), AudioManager.GetAudioVolume(bgm), 3);
        // After 100 ms the 0.05 s one-shot has ended.
        Thread.Sleep(100);
        Assert.False(Superpowered.SPA_AudioItem_IsPlaying(se));

        // Pausing the layer freezes the play time: 20 ms later it is still the same.
        AudioManager.PausLayer(AudioLayerType.BGM);
        float pausedAt = AudioManager.GetAudioTime(bgm);
        Assert.False(Superpowered.SPA_AudioItem_IsPlaying(bgm));
        Thread.Sleep(20);
        Assert.Equal(pausedAt, AudioManager.GetAudioTime(bgm));
        AudioManager.ResumeLayer(AudioLayerType.BGM);
        Assert.True(Superpowered.SPA_AudioItem_IsPlaying(bgm));
        AudioManager.StopByKey("bgm");
        Assert.False(Superpowered.SPA_AudioItem_IsPlaying(bgm));
        archive.Destroy();
    }

    [Fact]
    public void AudioManager_EndsOneShotsAndFadesBgmOutBeforeStopping()
    {
        AudioManager.Initialize();
        // An AssetReference made directly from a clip 1 s long and grabbed so it stays loaded.
        AssetReference res = new AssetReference(new AudioClip { name = "clip", length = 1f }, "sound/clip", AssetResourceType.Audio, false);
        res.ManualGrab();

        AudioManager.PlayOnce("se", res, "", AudioLayerType.SE, false, 1f, 0f);
        Assert.True(AudioManager.IsPlayingLayer(AudioLayerType.SE));
        // A single 1 s frame reaches the clip's length, so the one-shot has ended.
        PlayerLoop.Step(1f);
        Assert.False(AudioManager.IsPlayingLayer(AudioLayerType.SE));

        AudioManager.PlayLoop("bgm", res, "", AudioLayerType.BGM, false, 0.5f, 0f);
        // A second PlayLoop on a key that is already playing returns -1.
        Assert.Equal(-1, AudioManager.PlayLoop("bgm", res, "", AudioLayerType.BGM, false, 0.5f, 0f));
        AudioSource source = AudioManager.Instance.GetAudioSourceByKey("bgm", AudioLayerType.BGM);
        // The source volume is the given 0.5 times the layer's volume.
        Assert.Equal(0.5f * AudioManager.GetVolume(AudioLayerType.BGM), source.volume, 3);
        // StopByKey starts a fade. The layer stops counting as playing while the source keeps
        // playing; 20 frames of 0.04 s (0.8 s) let the fade end, stop the source and clear its
        // clip.
        AudioManager.StopByKey("bgm");
        Assert.True(source.isPlaying);
        Assert.False(AudioManager.IsPlayingLayer(AudioLayerType.BGM));
        for (int i = 0; i < 20; i++)
        {
            PlayerLoop.Step(0.04f);
        }
        Assert.False(source.isPlaying);
        Assert.Null(source.clip);
    }
}
