/* Stand-in for the Superpowered audio device in the native library "slua": keeps the state of each audio item against a clock, makes no sound. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <time.h>

typedef void (*StartPlayCallback)(int id);

typedef struct
{
    int used, status, playing, paused, loops;
    float volume, length;
    double start, offset;
    StartPlayCallback onPlay;
} Item;

static Item *items;
static int itemCount;
static int background;
static double backgroundSince, suspended;

static double rawClock(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

/* The device clock stands still while the app is in the background. */
static double deviceClock(void)
{
    return (background ? backgroundSince : rawClock()) - suspended;
}

static Item *find(int id)
{
    return id >= 0 && id < itemCount && items[id].used ? &items[id] : NULL;
}

static uint32_t le32(const unsigned char *p)
{
    return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24;
}

/* Length in seconds of a WAV or Ogg Vorbis file, 0 when the format is not one of these. */
static float fileLength(const unsigned char *d, long n)
{
    if (n >= 12 && !memcmp(d, "RIFF", 4) && !memcmp(d + 8, "WAVE", 4))
    {
        uint32_t byteRate = 0;
        for (long p = 12; p + 8 <= n; p += 8 + ((le32(d + p + 4) + 1) & ~1u))
        {
            if (!memcmp(d + p, "fmt ", 4) && p + 20 <= n)
                byteRate = le32(d + p + 16);
            else if (!memcmp(d + p, "data", 4))
                return byteRate ? (float)le32(d + p + 4) / byteRate : 0;
        }
        return 0;
    }
    if (n >= 64 && !memcmp(d, "OggS", 4))
    {
        uint32_t rate = 0;
        for (long p = 27; p + 16 <= 64; p++)
            if (!memcmp(d + p, "\x01vorbis", 7))
                rate = le32(d + p + 12);
        for (long p = n - 14; rate && p >= 0; p--)
            if (!memcmp(d + p, "OggS", 4))
                return (float)((double)(le32(d + p + 6) | (uint64_t)le32(d + p + 10) << 32) / rate);
    }
    return 0;
}

/* Ends an item that has played through all its loops. */
static void refresh(Item *it)
{
    if (it->playing && !it->paused && it->loops >= 0 && it->length > 0
        && it->offset + deviceClock() - it->start >= it->length * (it->loops + 1))
        it->playing = 0;
}

void SPA_Initialize(const char *tempPathName)
{
    background = 0;
}

void SPA_Shutdown(void)
{
    free(items);
    items = NULL;
    itemCount = 0;
}

void SPA_SetOnForeground(void)
{
    if (background)
        suspended += rawClock() - backgroundSince;
    background = 0;
}

void SPA_SetOnBackground(void)
{
    if (!background)
        backgroundSince = rawClock();
    background = 1;
}

int SPA_CreateAudioItem(const char *filePathName)
{
    items = realloc(items, (itemCount + 1) * sizeof(Item));
    memset(&items[itemCount], 0, sizeof(Item));
    items[itemCount].used = 1;
    return itemCount++;
}

void SPA_DestroyAudioItem(int id)
{
    Item *it = find(id);
    if (it)
        it->used = 0;
}

void SPA_AudioItem_Load(int id, const char *filePathName, StartPlayCallback playCallback)
{
    Item *it = find(id);
    if (!it)
        return;
    it->onPlay = playCallback;
    it->status = -1;
    FILE *f = fopen(filePathName, "rb");
    if (!f)
        return;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    unsigned char *data = malloc(n > 0 ? n : 1);
    fseek(f, 0, SEEK_SET);
    if (n > 0 && fread(data, 1, n, f) == (size_t)n)
    {
        it->length = fileLength(data, n);
        it->status = 1;
    }
    free(data);
    fclose(f);
}

int SPA_AudioItem_GetStatus(int id)
{
    Item *it = find(id);
    return it ? it->status : -1;
}

int SPA_AudioItem_IsLoaded(int id)
{
    Item *it = find(id);
    return it && it->status > 0;
}

int SPA_AudioItem_Play(int id, float volume, int loopCount)
{
    Item *it = find(id);
    if (!it || it->status <= 0)
        return 0;
    it->playing = 1;
    it->paused = 0;
    it->offset = 0;
    it->start = deviceClock();
    it->volume = volume;
    it->loops = loopCount;
    if (it->onPlay)
        it->onPlay(id);
    return 1;
}

void SPA_AudioItem_Stop(int id)
{
    Item *it = find(id);
    if (it)
        it->playing = it->paused = 0;
}

float SPA_AudioItem_GetVolume(int id)
{
    Item *it = find(id);
    if (!it)
        return 0;
    refresh(it);
    return it->playing && !it->paused ? it->volume : 0;
}

void SPA_AudioItem_Pause(int id)
{
    Item *it = find(id);
    if (!it)
        return;
    refresh(it);
    if (it->playing && !it->paused)
    {
        it->offset += deviceClock() - it->start;
        it->paused = 1;
    }
}

void SPA_AudioItem_Resume(int id)
{
    Item *it = find(id);
    if (it && it->playing && it->paused)
    {
        it->start = deviceClock();
        it->paused = 0;
    }
}

float SPA_AudioItem_GetLength(int id)
{
    Item *it = find(id);
    return it ? it->length : 0;
}

int SPA_AudioItem_IsPlaying(int id)
{
    Item *it = find(id);
    if (!it)
        return 0;
    refresh(it);
    return it->playing && !it->paused;
}

float SPA_AudioItem_GetTime(int id)
{
    Item *it = find(id);
    if (!it)
        return 0;
    refresh(it);
    if (!it->playing)
        return 0;
    double t = it->offset + (it->paused ? 0 : deviceClock() - it->start);
    return (float)(it->length > 0 ? t - it->length * (long)(t / it->length) : t);
}
