/*
 * Stand-in for Windows' winmm.dll (the MCI sound device), so that CRecording runs where
 * there is none. Built into libwinmm.so beside the exe, where Mono finds DllImport("winmm.dll").
 * It answers the MCI command strings that CRecording sends for frmRecord:
 *   open new type waveaudio alias A | set A bitspersample B channels C samplespersec R |
 *   record A | pause A | resume A | stop A | save A "path" | close A |
 *   open "path" type waveaudio alias P | seek P to start | play P notify | status X mode
 * Its microphone gives silence: a recording holds as many samples as the time it ran lasted,
 * and save writes them as a RIFF/WAVE PCM file. Playback only keeps time: "status mode" answers
 * "playing" until the file's length has passed. Errors come back as MCI error codes, and
 * mciGetErrorString gives their text.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define ERR_INVALID_DEVICE_NAME 263
#define ERR_UNRECOGNIZED_COMMAND 261
#define ERR_UNRECOGNIZED_KEYWORD 259
#define ERR_BAD_INTEGER 270
#define ERR_MISSING_PARAMETER 273
#define ERR_FILE_NOT_FOUND 275
#define ERR_FILE_NOT_SAVED 286
#define ERR_DUPLICATE_ALIAS 289
#define ERR_INVALID_FILE 296
#define MAX_DEVICES 8
#define MAX_WORDS 16

enum mode { STOPPED, RECORDING, PLAYING, PAUSED };
static const char *mode_names[] = { "stopped", "recording", "playing", "paused" };

struct device {
    char alias[64];
    int used, is_recorder;
    int bits, channels, rate;
    enum mode mode, paused_from;
    double started;   /* when recording or playing last began */
    double seconds;   /* recorded so far, or played so far */
    double length;    /* length of an opened file, in seconds */
};

static struct device devices[MAX_DEVICES];

static double now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

static struct device *find(const char *alias)
{
    for (int i = 0; i < MAX_DEVICES; i++)
        if (devices[i].used && strcmp(devices[i].alias, alias) == 0)
            return &devices[i];
    return NULL;
}

/* Splits a command into words; a quoted word may hold spaces. */
static int split(const char *cmd, char words[MAX_WORDS][512])
{
    int n = 0;
    while (*cmd && n < MAX_WORDS) {
        while (*cmd == ' ') cmd++;
        if (!*cmd) break;
        int len = 0;
        char end = ' ';
        if (*cmd == '"') { end = '"'; cmd++; }
        while (*cmd && *cmd != end && len < 511) words[n][len++] = *cmd++;
        if (*cmd == '"') cmd++;
        words[n++][len] = 0;
    }
    return n;
}

/* The program's paths use backslashes; they are read as '/'. */
static void unix_path(const char *in, char *out)
{
    for (; *in; in++) *out++ = *in == '\\' ? '/' : *in;
    *out = 0;
}

/* Brings the running time of a recording or playback up to date and halts it. */
static void halt(struct device *d)
{
    if (d->mode == RECORDING || d->mode == PLAYING)
        d->seconds += now() - d->started;
    if (d->mode == PLAYING && d->seconds > d->length)
        d->seconds = d->length;
}

static enum mode current_mode(struct device *d)
{
    if (d->mode == PLAYING && d->seconds + now() - d->started >= d->length) {
        halt(d);
        d->mode = STOPPED;
    }
    return d->mode;
}

static void put_le(FILE *f, unsigned value, int bytes)
{
    for (int i = 0; i < bytes; i++) fputc((value >> (8 * i)) & 0xFF, f);
}

static int save(struct device *d, const char *path)
{
    char file[512];
    unix_path(path, file);
    FILE *f = fopen(file, "wb");
    if (!f) return ERR_FILE_NOT_SAVED;
    unsigned block = d->channels * d->bits / 8;
    unsigned samples = (unsigned)(d->seconds * d->rate);
    unsigned data = samples * block;
    fwrite("RIFF", 1, 4, f); put_le(f, 36 + data, 4); fwrite("WAVEfmt ", 1, 8, f);
    put_le(f, 16, 4); put_le(f, 1, 2); put_le(f, d->channels, 2); put_le(f, d->rate, 4);
    put_le(f, d->rate * block, 4); put_le(f, block, 2); put_le(f, d->bits, 2);
    fwrite("data", 1, 4, f); put_le(f, data, 4);
    /* Silence: 8-bit samples are unsigned around 128, wider ones signed around 0. */
    int silence = d->bits == 8 ? 0x80 : 0;
    for (unsigned i = 0; i < data; i++) fputc(silence, f);
    return fclose(f) == 0 ? 0 : ERR_FILE_NOT_SAVED;
}

static unsigned get_le(const unsigned char *p, int bytes)
{
    unsigned value = 0;
    for (int i = bytes - 1; i >= 0; i--) value = (value << 8) | p[i];
    return value;
}

/* Reads a WAVE file's header for its length in seconds. */
static int open_file(struct device *d, const char *path)
{
    char file[512];
    unsigned char head[12], chunk[8], fmt[16];
    unix_path(path, file);
    FILE *f = fopen(file, "rb");
    if (!f) return ERR_FILE_NOT_FOUND;
    unsigned rate_bytes = 0;
    int result = ERR_INVALID_FILE;
    if (fread(head, 1, 12, f) == 12 && !memcmp(head, "RIFF", 4) && !memcmp(head + 8, "WAVE", 4)) {
        while (fread(chunk, 1, 8, f) == 8) {
            unsigned size = get_le(chunk + 4, 4);
            if (!memcmp(chunk, "fmt ", 4) && size >= 16 && fread(fmt, 1, 16, f) == 16) {
                rate_bytes = get_le(fmt + 8, 4);
                d->channels = get_le(fmt + 2, 2);
                d->rate = get_le(fmt + 4, 4);
                d->bits = get_le(fmt + 14, 2);
                fseek(f, size - 16 + (size & 1), SEEK_CUR);
            } else if (!memcmp(chunk, "data", 4) && rate_bytes > 0) {
                d->length = (double)size / rate_bytes;
                result = 0;
                break;
            } else {
                fseek(f, size + (size & 1), SEEK_CUR);
            }
        }
    }
    fclose(f);
    return result;
}

static int parse_int(const char *s, int *out)
{
    char *end;
    long v = strtol(s, &end, 10);
    if (!*s || *end || v <= 0) return ERR_BAD_INTEGER;
    *out = (int)v;
    return 0;
}

static int command(char w[MAX_WORDS][512], int n, char *ret, int cch)
{
    if (n < 2) return n == 0 ? ERR_UNRECOGNIZED_COMMAND : ERR_MISSING_PARAMETER;
    if (!strcmp(w[0], "open")) {
        /* open new|"path" type waveaudio alias NAME */
        if (n != 6 || strcmp(w[2], "type") || strcmp(w[3], "waveaudio") || strcmp(w[4], "alias"))
            return ERR_UNRECOGNIZED_KEYWORD;
        if (find(w[5])) return ERR_DUPLICATE_ALIAS;
        struct device *d = NULL;
        for (int i = 0; i < MAX_DEVICES && !d; i++)
            if (!devices[i].used) d = &devices[i];
        if (!d) return ERR_UNRECOGNIZED_COMMAND;
        struct device fresh = { .bits = 8, .channels = 1, .rate = 11025, .mode = STOPPED };
        snprintf(fresh.alias, sizeof fresh.alias, "%s", w[5]);
        fresh.is_recorder = !strcmp(w[1], "new");
        if (!fresh.is_recorder) {
            int err = open_file(&fresh, w[1]);
            if (err) return err;
        }
        fresh.used = 1;
        *d = fresh;
        return 0;
    }
    struct device *d = find(w[1]);
    if (!d) return ERR_INVALID_DEVICE_NAME;
    if (!strcmp(w[0], "set")) {
        for (int i = 2; i < n; i += 2) {
            int *field = !strcmp(w[i], "bitspersample") ? &d->bits
                       : !strcmp(w[i], "channels") ? &d->channels
                       : !strcmp(w[i], "samplespersec") ? &d->rate : NULL;
            if (!field) return ERR_UNRECOGNIZED_KEYWORD;
            if (i + 1 >= n) return ERR_MISSING_PARAMETER;
            int err = parse_int(w[i + 1], field);
            if (err) return err;
        }
        return 0;
    }
    if (!strcmp(w[0], "record") && d->is_recorder) {
        d->seconds = 0;
        d->mode = RECORDING;
        d->started = now();
        return 0;
    }
    if (!strcmp(w[0], "play") && !d->is_recorder) {
        if (current_mode(d) == STOPPED && d->seconds >= d->length) d->seconds = 0;
        d->mode = PLAYING;
        d->started = now();
        return 0;
    }
    if (!strcmp(w[0], "pause")) {
        if (current_mode(d) == RECORDING || d->mode == PLAYING) {
            halt(d);
            d->paused_from = d->mode;
            d->mode = PAUSED;
        }
        return 0;
    }
    if (!strcmp(w[0], "resume")) {
        if (d->mode == PAUSED) {
            d->mode = d->paused_from;
            d->started = now();
        }
        return 0;
    }
    if (!strcmp(w[0], "stop")) {
        current_mode(d);
        halt(d);
        d->mode = STOPPED;
        return 0;
    }
    if (!strcmp(w[0], "seek")) {
        if (n != 4 || strcmp(w[2], "to") || strcmp(w[3], "start")) return ERR_UNRECOGNIZED_KEYWORD;
        current_mode(d);
        halt(d);
        d->mode = STOPPED;
        d->seconds = 0;
        return 0;
    }
    if (!strcmp(w[0], "save") && d->is_recorder) {
        if (n != 3) return ERR_MISSING_PARAMETER;
        return save(d, w[2]);
    }
    if (!strcmp(w[0], "close")) {
        d->used = 0;
        return 0;
    }
    if (!strcmp(w[0], "status")) {
        if (n != 3 || strcmp(w[2], "mode")) return ERR_UNRECOGNIZED_KEYWORD;
        if (ret && cch > 0) snprintf(ret, cch, "%s", mode_names[current_mode(d)]);
        return 0;
    }
    return ERR_UNRECOGNIZED_COMMAND;
}

int mciSendString(const char *cmd, char *ret, int cch, void *hwnd)
{
    char words[MAX_WORDS][512];
    (void)hwnd;
    if (ret && cch > 0) ret[0] = 0;
    if (!cmd) return ERR_UNRECOGNIZED_COMMAND;
    return command(words, split(cmd, words), ret, cch);
}

int mciGetErrorString(int error, char *text, int len)
{
    const char *message;
    switch (error) {
    case ERR_INVALID_DEVICE_NAME: message = "The specified device is not open or is not recognized by MCI."; break;
    case ERR_UNRECOGNIZED_COMMAND: message = "The specified command is not recognized."; break;
    case ERR_UNRECOGNIZED_KEYWORD: message = "The driver cannot recognize the specified command parameter."; break;
    case ERR_BAD_INTEGER: message = "A number in the command is not valid."; break;
    case ERR_MISSING_PARAMETER: message = "The specified command requires a parameter."; break;
    case ERR_FILE_NOT_FOUND: message = "Cannot find the specified file."; break;
    case ERR_FILE_NOT_SAVED: message = "The file was not saved. Make sure the folder exists and can be written."; break;
    case ERR_DUPLICATE_ALIAS: message = "The specified alias is already used by another device."; break;
    case ERR_INVALID_FILE: message = "The specified file is not a WAVE file this device can play."; break;
    default: message = NULL; break;
    }
    if (!text || len <= 0) return 0;
    snprintf(text, len, "%s", message ? message : "Unknown MCI error.");
    return message != NULL;
}
