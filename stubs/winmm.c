/*
 * Stand-in for Windows' winmm.dll (sound devices), which this machine does not have.
 * Built as libwinmm.so beside the program (gcc -shared -fPIC -o libwinmm.so winmm.c); Mono loads it
 * for the program's [DllImport("winmm.dll")] calls.
 * It gives what the program asks of winmm and nothing more:
 *   - waveInGetNumDevs / waveInGetDevCaps: one input device;
 *   - mciSendString: "open new type waveaudio alias A" + record / pause / resume / stop / save "file" /
 *     close: recording writes silence (a PCM .wav, 11025 Hz, 8 bit, mono) of the recorded length;
 *     "open "file" [type T] alias A" + play [repeat] / pause / resume / stop / close, "status A mode":
 *     playback makes no sound, it only keeps time (a .wav ends after its length; other files and
 *     "repeat" play until stopped). No MM_MCINOTIFY is posted: the program asks "status A mode".
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>

#define MCIERR_INVALID_DEVICE_NAME 263
#define MCIERR_FILE_NOT_FOUND 275
#define MCIERR_FILE_NOT_SAVED 286
#define MCIERR_UNRECOGNIZED_COMMAND 261
#define RATE 11025

typedef struct {
    unsigned short wMid, wPid;
    unsigned int vDriverVersion;
    char szPname[32];
    unsigned int dwFormats;
    unsigned short wChannels, wReserved1;
} WAVEINCAPSA;

unsigned int waveInGetNumDevs(void) { return 1; }

unsigned int waveInGetDevCaps(unsigned int id, WAVEINCAPSA *caps, unsigned int size)
{
    if (id != 0) return 2; /* MMSYSERR_BADDEVICEID */
    memset(caps, 0, size);
    strcpy(caps->szPname, "Microphone (stand-in)");
    caps->dwFormats = 0xFFF;
    caps->wChannels = 1;
    return 0;
}

unsigned int waveInGetDevCapsA(unsigned int id, WAVEINCAPSA *caps, unsigned int size)
{
    return waveInGetDevCaps(id, caps, size);
}

enum { STOPPED, PLAYING, PAUSED, RECORDING };

typedef struct Device {
    char alias[1024];
    int recorder;       /* "open new": records; otherwise plays a file */
    int mode, paused_from, repeat;
    double length;      /* ms; < 0 = unknown */
    double done;        /* ms played or recorded before the current run */
    double since;       /* clock at the start of the current run */
    struct Device *next;
} Device;

static Device *devices = NULL;

static double now_ms(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec * 1000.0 + t.tv_nsec / 1e6;
}

static Device *find(const char *alias)
{
    for (Device *d = devices; d; d = d->next)
        if (strcasecmp(d->alias, alias) == 0) return d;
    return NULL;
}

static double position(Device *d)
{
    double p = d->done + ((d->mode == PLAYING || d->mode == RECORDING) ? now_ms() - d->since : 0);
    if (d->mode == PLAYING && !d->repeat && d->length >= 0 && p >= d->length) {
        d->mode = STOPPED;
        d->done = p = d->length;
    }
    return p;
}

static void halt(Device *d, int mode)
{
    d->done = position(d);
    if (d->mode == PLAYING || d->mode == RECORDING) d->paused_from = d->mode;
    d->mode = mode;
}

static void run(Device *d, int mode)
{
    d->since = now_ms();
    d->mode = mode;
}

/* Length in ms of a PCM .wav (its "data" chunk over the byte rate); -1 for anything else. */
static double wav_length(FILE *f)
{
    unsigned char h[12], c[8];
    unsigned int byterate = 0;
    if (fread(h, 1, 12, f) != 12 || memcmp(h, "RIFF", 4) || memcmp(h + 8, "WAVE", 4)) return -1;
    while (fread(c, 1, 8, f) == 8) {
        unsigned int size = c[4] | c[5] << 8 | c[6] << 16 | (unsigned int)c[7] << 24;
        if (memcmp(c, "fmt ", 4) == 0) {
            unsigned char fmt[16];
            if (size < 16 || fread(fmt, 1, 16, f) != 16) return -1;
            byterate = fmt[8] | fmt[9] << 8 | fmt[10] << 16 | (unsigned int)fmt[11] << 24;
            fseek(f, size - 16 + (size & 1), SEEK_CUR);
        } else if (memcmp(c, "data", 4) == 0) {
            return byterate ? size * 1000.0 / byterate : -1;
        } else {
            fseek(f, size + (size & 1), SEEK_CUR);
        }
    }
    return -1;
}

static void put32(FILE *f, unsigned int v) { fputc(v, f); fputc(v >> 8, f); fputc(v >> 16, f); fputc(v >> 24, f); }
static void put16(FILE *f, unsigned int v) { fputc(v, f); fputc(v >> 8, f); }

static int save(Device *d, const char *path)
{
    unsigned int n = (unsigned int)(position(d) * RATE / 1000.0);
    FILE *f = fopen(path, "wb");
    if (!f) return MCIERR_FILE_NOT_SAVED;
    fwrite("RIFF", 1, 4, f); put32(f, 36 + n); fwrite("WAVEfmt ", 1, 8, f);
    put32(f, 16); put16(f, 1); put16(f, 1); put32(f, RATE); put32(f, RATE); put16(f, 1); put16(f, 8);
    fwrite("data", 1, 4, f); put32(f, n);
    for (unsigned int i = 0; i < n; i++) fputc(0x80, f);
    fclose(f);
    return 0;
}

/* Splits the command into words; a "quoted" word keeps its spaces. */
static int words(const char *cmd, char w[][1024], int max)
{
    int n = 0;
    while (*cmd && n < max) {
        while (*cmd == ' ') cmd++;
        if (!*cmd) break;
        int i = 0;
        if (*cmd == '"') {
            cmd++;
            while (*cmd && *cmd != '"' && i < 1023) w[n][i++] = *cmd++;
            if (*cmd == '"') cmd++;
        } else {
            while (*cmd && *cmd != ' ' && i < 1023) w[n][i++] = *cmd++;
        }
        w[n++][i] = 0;
    }
    return n;
}

static void answer(char *ret, unsigned int len, const char *text)
{
    if (ret && len > 0) { strncpy(ret, text, len - 1); ret[len - 1] = 0; }
}

int mciSendString(const char *command, char *ret, unsigned int retlen, void *hwnd)
{
    char w[16][1024];
    int n = words(command ? command : "", w, 16);
    answer(ret, retlen, "");
    if (n < 2) return MCIERR_UNRECOGNIZED_COMMAND;
    const char *verb = w[0];

    if (strcasecmp(verb, "open") == 0) {
        const char *alias = w[1];
        for (int i = 2; i + 1 < n; i++)
            if (strcasecmp(w[i], "alias") == 0) alias = w[i + 1];
        if (find(alias)) return 0;
        Device *d = calloc(1, sizeof(Device));
        d->recorder = strcasecmp(w[1], "new") == 0;
        d->length = -1;
        if (!d->recorder) {
            FILE *f = fopen(w[1], "rb");
            if (!f) { free(d); return MCIERR_FILE_NOT_FOUND; }
            d->length = wav_length(f);
            fclose(f);
        }
        snprintf(d->alias, sizeof d->alias, "%s", alias);
        d->next = devices;
        devices = d;
        return 0;
    }

    if (strcasecmp(verb, "close") == 0) {
        for (Device **p = &devices; *p;) {
            if (strcasecmp((*p)->alias, w[1]) == 0) {
                Device *d = *p; *p = d->next; free(d);
            } else p = &(*p)->next;
        }
        return 0;
    }

    Device *d = find(w[1]);
    if (!d) return MCIERR_INVALID_DEVICE_NAME;

    if (strcasecmp(verb, "record") == 0 && d->recorder) {
        run(d, RECORDING);
    } else if (strcasecmp(verb, "play") == 0 && !d->recorder) {
        d->repeat = 0;
        d->done = 0;
        for (int i = 2; i < n; i++)
            if (strcasecmp(w[i], "repeat") == 0) d->repeat = 1;
        run(d, PLAYING);
    } else if (strcasecmp(verb, "pause") == 0) {
        if (d->mode == PLAYING || d->mode == RECORDING) halt(d, PAUSED);
    } else if (strcasecmp(verb, "resume") == 0) {
        if (d->mode == PAUSED) run(d, d->paused_from);
    } else if (strcasecmp(verb, "stop") == 0) {
        halt(d, STOPPED);
    } else if (strcasecmp(verb, "save") == 0 && d->recorder && n > 2) {
        return save(d, w[2]);
    } else if (strcasecmp(verb, "status") == 0 && n > 2 && strcasecmp(w[2], "mode") == 0) {
        position(d);
        answer(ret, retlen, d->mode == PLAYING ? "playing" : d->mode == PAUSED ? "paused" :
                            d->mode == RECORDING ? "recording" : "stopped");
    } else if (strcasecmp(verb, "set") != 0) {
        return MCIERR_UNRECOGNIZED_COMMAND;
    }
    return 0;
}

int mciSendStringA(const char *command, char *ret, unsigned int retlen, void *hwnd)
{
    return mciSendString(command, ret, retlen, hwnd);
}
