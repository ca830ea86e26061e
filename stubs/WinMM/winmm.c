/* Stand-in for the Windows calls that 017's WaveFilePlayer makes: mciSendString and mciGetErrorString of winmm.dll,
 * and GetShortPathName of kernel32.dll. Built by gcc into libwinmm.so. The "waveaudio" device is a stand-in: it
 * sends no sound to a sound card, but opens the wave file, reads its length from the header and keeps the mode and
 * position of each alias against the clock, as the player asks for them. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdint.h>
#include <time.h>

#define MCIERR_INVALID_DEVICE_NAME 263
#define MCIERR_UNRECOGNIZED_COMMAND 261
#define MCIERR_FILE_NOT_FOUND 275
#define MAX_ALIASES 8

typedef struct { char alias[64]; long length; long position; int mode; double started; } Device;
enum { CLOSED, STOPPED, PLAYING, PAUSED };
static Device devices[MAX_ALIASES];

static double now_ms(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec * 1000.0 + t.tv_nsec / 1e6;
}

static Device *find(const char *alias)
{
    for (int i = 0; i < MAX_ALIASES; i++)
        if (devices[i].mode != CLOSED && strcasecmp(devices[i].alias, alias) == 0)
            return &devices[i];
    return NULL;
}

/* Brings a playing device up to the clock: it stops at the end of the file. */
static void update(Device *d)
{
    if (d->mode != PLAYING)
        return;
    long position = d->position + (long)(now_ms() - d->started);
    if (position >= d->length) {
        d->position = d->length;
        d->mode = STOPPED;
    }
}

static long current_position(Device *d)
{
    update(d);
    return d->mode == PLAYING ? d->position + (long)(now_ms() - d->started) : d->position;
}

/* The length in milliseconds of a RIFF WAVE file: its data size over the byte rate of its fmt chunk. */
static long wave_length(const char *path)
{
    FILE *f = fopen(path, "rb");
    unsigned char header[12], chunk[8], fmt[16];
    uint32_t byteRate = 0;
    long length = -1;
    if (f == NULL)
        return -1;
    if (fread(header, 1, 12, f) == 12 && memcmp(header, "RIFF", 4) == 0 && memcmp(header + 8, "WAVE", 4) == 0) {
        while (fread(chunk, 1, 8, f) == 8) {
            uint32_t size = chunk[4] | chunk[5] << 8 | chunk[6] << 16 | (uint32_t)chunk[7] << 24;
            if (memcmp(chunk, "fmt ", 4) == 0 && size >= 16 && fread(fmt, 1, 16, f) == 16) {
                byteRate = fmt[8] | fmt[9] << 8 | fmt[10] << 16 | (uint32_t)fmt[11] << 24;
                fseek(f, size - 16 + (size & 1), SEEK_CUR);
            } else if (memcmp(chunk, "data", 4) == 0) {
                if (byteRate > 0)
                    length = (long)((uint64_t)size * 1000 / byteRate);
                break;
            } else {
                fseek(f, size + (size & 1), SEEK_CUR);
            }
        }
    }
    fclose(f);
    return length;
}

static void answer(char *ret, int size, const char *text)
{
    if (ret != NULL && size > 0)
        snprintf(ret, size, "%s", text);
}

unsigned int mciSendString(const char *command, char *ret, int retSize, void *callback)
{
    char verb[16], alias[64], what[16], path[1024], number[32];
    Device *d;
    answer(ret, retSize, "");
    if (strncasecmp(command, "open waveaudio!", 15) == 0) {
        const char *start = command + 15, *end = strstr(start, " alias ");
        if (end == NULL || end - start >= (long)sizeof(path) || sscanf(end + 7, "%63s", alias) != 1)
            return MCIERR_UNRECOGNIZED_COMMAND;
        memcpy(path, start, end - start);
        path[end - start] = '\0';
        for (char *c = path; *c; c++)   /* Windows takes either separator */
            if (*c == '\\')
                *c = '/';
        long length = wave_length(path);
        if (length < 0)
            return MCIERR_FILE_NOT_FOUND;
        for (int i = 0; i < MAX_ALIASES; i++)
            if (devices[i].mode == CLOSED) {
                snprintf(devices[i].alias, sizeof(devices[i].alias), "%s", alias);
                devices[i].length = length;
                devices[i].position = 0;
                devices[i].mode = STOPPED;
                return 0;
            }
        return MCIERR_INVALID_DEVICE_NAME;
    }
    if (sscanf(command, "%15s %63s", verb, alias) != 2)
        return MCIERR_UNRECOGNIZED_COMMAND;
    if ((d = find(alias)) == NULL)
        return MCIERR_INVALID_DEVICE_NAME;
    if (strcasecmp(verb, "status") == 0 && sscanf(command, "%*s %*s %15s", what) == 1) {
        long position = current_position(d);
        if (strcasecmp(what, "mode") == 0)
            answer(ret, retSize, d->mode == PLAYING ? "playing" : d->mode == PAUSED ? "paused" : "stopped");
        else if (strcasecmp(what, "length") == 0 || strcasecmp(what, "position") == 0) {
            snprintf(number, sizeof(number), "%ld", strcasecmp(what, "length") == 0 ? d->length : position);
            answer(ret, retSize, number);
        } else
            return MCIERR_UNRECOGNIZED_COMMAND;
    } else if (strcasecmp(verb, "play") == 0) {
        long from;
        d->position = sscanf(command, "%*s %*s from %ld", &from) == 1 ? from : current_position(d);
        if (d->position >= d->length)
            d->position = 0;
        d->started = now_ms();
        d->mode = PLAYING;
    } else if (strcasecmp(verb, "stop") == 0 || strcasecmp(verb, "pause") == 0) {
        d->position = current_position(d);
        d->mode = strcasecmp(verb, "stop") == 0 ? STOPPED : PAUSED;
    } else if (strcasecmp(verb, "seek") == 0 && sscanf(command, "%*s %*s to %ld", &d->position) == 1) {
        d->mode = STOPPED;
    } else if (strcasecmp(verb, "close") == 0) {
        d->mode = CLOSED;
    } else
        return MCIERR_UNRECOGNIZED_COMMAND;
    return 0;
}

int mciGetErrorString(int error, char *text, int size)
{
    char message[64];
    snprintf(message, sizeof(message), "MCI error %d", error);
    answer(text, size, message);
    return 1;
}

/* Linux file names have no 8.3 form: the short name is the long one. */
unsigned int GetShortPathName(const char *longPath, char *shortPath, unsigned int size)
{
    answer(shortPath, (int)size, longPath);
    return (unsigned int)strlen(longPath);
}
