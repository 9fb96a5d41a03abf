/*
 * Stand-in for mdspproc.dll, the maker's native video engine (decoding, enhancement filters,
 * rendering, snapshots), which is not part of this source and cannot be had.
 *
 * It lets the program run: a player reads the size, frame rate and length of an AVI file from its
 * header (RIFF/AVI: avih, strh, strf), its position moves with the clock while playing and stops
 * at the end of the stream, the filter sheet keeps what is set, and a snapshot writes the frame at
 * the position (uncompressed 24/32-bit AVI frames; grey otherwise) scaled to the asked size as
 * BMP, PNG or JPEG. Nothing is enhanced or drawn on screen. A file it cannot read is an error that
 * wGetLastError reports to Common.CheckResult.
 *
 * Build: gcc -shared -fPIC -o libmdspproc.so mdspproc.c -ljpeg -lpng
 * (Mono maps DllImport "mdspproc.dll" to libmdspproc.so beside the assembly.)
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <strings.h>
#include <time.h>
#include <png.h>
#include <jpeglib.h>

#define EXPORT __attribute__((visibility("default")))

typedef struct { int32_t left, top, right, bottom; } W_RECT;
typedef struct { double playbackFps, streamFps; int32_t inProcessing; } W_STATS;
typedef struct { char *name; char *format; double duration; } W_FORMATINFO;
typedef struct { int32_t type, valid, width, height; double frameRate; float aspectWidth, aspectHeight;
                 int32_t numChannels, sampleRate, bitsPerSample; } W_STREAMINFO;
typedef struct { int32_t quality, videoComp, audioComp, mediaLooksPriority, captureWidth, captureHeight;
                 int64_t captureTimePerFrame; } W_QUALITY;

typedef void (*PlayerCallback)(int eventType, int status);
enum { EV_START_PROCESSING = 0, EV_END_PROCESSING = 1 };
enum { STREAM_VIDEO = 1, STREAM_AUDIO = 2 };

/* ------------------------------------------------------------------ last error */

static __thread char g_error[256];

static void set_error(const char *fmt, const char *arg)
{
	snprintf(g_error, sizeof g_error, fmt, arg);
}

/* Returns 1 and the message of the last failed call (then clears it), or 0 when none failed. */
EXPORT int wGetLastError(char *msg, int size)
{
	if (!g_error[0])
		return 0;
	if (msg && size > 0)
		snprintf(msg, size, "%s", g_error);
	g_error[0] = 0;
	return 1;
}

/* UTF-16 path from the managed side to a UTF-8 path; '\' becomes '/'. */
static char *path_from_utf16(const uint16_t *s)
{
	size_t n = 0, o = 0;
	while (s && s[n]) n++;
	char *out = malloc(n * 3 + 1);
	for (size_t i = 0; i < n; i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c == '\\') c = '/';
		if (c < 0x80) out[o++] = c;
		else if (c < 0x800) { out[o++] = 0xC0 | c >> 6; out[o++] = 0x80 | (c & 0x3F); }
		else if (c < 0x10000) { out[o++] = 0xE0 | c >> 12; out[o++] = 0x80 | (c >> 6 & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
		else { out[o++] = 0xF0 | c >> 18; out[o++] = 0x80 | (c >> 12 & 0x3F); out[o++] = 0x80 | (c >> 6 & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
	}
	out[o] = 0;
	return out;
}

static double now_seconds(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return ts.tv_sec + ts.tv_nsec / 1e9;
}

/* ------------------------------------------------------------------ filter sheet */

typedef struct Param { char filter[64], name[64], value[256]; struct Param *next; } Param;
typedef struct { Param *params; } FilterSheet;

static Param *find_param(FilterSheet *f, const char *filter, const char *name, int create)
{
	for (Param *p = f->params; p; p = p->next)
		if (!strcmp(p->filter, filter) && !strcmp(p->name, name))
			return p;
	if (!create)
		return NULL;
	Param *p = calloc(1, sizeof *p);
	snprintf(p->filter, sizeof p->filter, "%s", filter);
	snprintf(p->name, sizeof p->name, "%s", name);
	p->next = f->params;
	f->params = p;
	return p;
}

static const char *get_param(FilterSheet *f, const char *filter, const char *name)
{
	Param *p = find_param(f, filter, name, 0);
	return p ? p->value : "";
}

EXPORT int wSetFilterParam(FilterSheet *f, const char *filter, const char *param, const char *value)
{
	if (!f || !filter || !param) return 0;
	snprintf(find_param(f, filter, param, 1)->value, 256, "%s", value ? value : "");
	return 1;
}

EXPORT int wGetFilterParam(FilterSheet *f, const char *filter, const char *param, char *out256)
{
	Param *p = f && filter && param ? find_param(f, filter, param, 0) : NULL;
	if (!p) return 0;
	snprintf(out256, 256, "%s", p->value);
	return 1;
}

EXPORT int wEnableFilter(FilterSheet *f, const char *filter, int enabled)
{
	return wSetFilterParam(f, filter, "enabled", enabled ? "true" : "false");
}

EXPORT int wAddFilter(FilterSheet *f, const char *name, const char *className)
{
	return wSetFilterParam(f, name, "class", className);
}

/* ------------------------------------------------------------------ player */

/* What the file header tells. */
typedef struct {
	int width, height, bitCount, compression, topDown, frames, videoStream;
	double fps, duration;
	int audio, channels, sampleRate, bitsPerSample;
	long moviStart, moviEnd;
} Media;

typedef struct {
	int opened;
	char *path;
	Media m;
	/* output size after the applied filters (rotation, super resolution) */
	int outWidth, outHeight;
	/* clock */
	int playing;
	double basePos, startTime;
	int inProcessing, locked, volume, compareX;
	uint32_t backColor;
	W_RECT rect, selection;
	FilterSheet filters;
	PlayerCallback callback;
} Player;

static uint32_t rd32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static uint16_t rd16(const unsigned char *p) { return p[0] | p[1] << 8; }

/* Walks the chunks in [start, end): descends into LIST hdrl / strl and notes where movi is.
   type is the fccType of the current stream, stream its number. */
static void read_chunks(Media *m, FILE *f, long start, long end, char *type, int *stream)
{
	unsigned char h[12], b[64];
	long pos = start;
	while (pos + 8 <= end) {
		fseek(f, pos, SEEK_SET);
		if (fread(h, 1, 12, f) < 8) break;
		uint32_t size = rd32(h + 4);
		if (!memcmp(h, "LIST", 4)) {
			if (!memcmp(h + 8, "movi", 4)) {
				m->moviStart = pos + 12;
				m->moviEnd = pos + 8 + size;
			} else if (!memcmp(h + 8, "hdrl", 4)) {
				read_chunks(m, f, pos + 12, pos + 8 + size, type, stream);
			} else if (!memcmp(h + 8, "strl", 4)) {
				memset(type, 0, 4);
				read_chunks(m, f, pos + 12, pos + 8 + size, type, stream);
				(*stream)++;
			}
		} else {
			memset(b, 0, sizeof b);
			fseek(f, pos + 8, SEEK_SET);
			if (fread(b, 1, size < sizeof b ? size : sizeof b, f) == 0) break;
			if (!memcmp(h, "avih", 4)) {
				if (rd32(b)) m->fps = 1e6 / rd32(b);
				m->frames = rd32(b + 16);
				m->width = rd32(b + 32);
				m->height = rd32(b + 36);
			} else if (!memcmp(h, "strh", 4)) {
				memcpy(type, b, 4);
				if (!memcmp(type, "vids", 4) && rd32(b + 20)) {
					m->fps = (double)rd32(b + 24) / rd32(b + 20);
					m->frames = rd32(b + 32);
					m->videoStream = *stream;
				}
			} else if (!memcmp(h, "strf", 4) && !memcmp(type, "vids", 4)) {
				int32_t height = (int32_t)rd32(b + 8);
				m->width = rd32(b + 4);
				m->height = height < 0 ? -height : height;
				m->topDown = height < 0;
				m->bitCount = rd16(b + 14);
				m->compression = rd32(b + 16);
			} else if (!memcmp(h, "strf", 4) && !memcmp(type, "auds", 4)) {
				m->audio = 1;
				m->channels = rd16(b + 2);
				m->sampleRate = rd32(b + 4);
				m->bitsPerSample = rd16(b + 14);
			}
		}
		pos += 8 + size + (size & 1);
	}
}

static int read_header(Player *pl)
{
	unsigned char h[12];
	char type[4];
	int stream = 0;
	Media *m = &pl->m;
	FILE *f = fopen(pl->path, "rb");
	if (!f) { set_error("Cannot open file: %s", pl->path); return 0; }
	if (fread(h, 1, 12, f) != 12 || memcmp(h, "RIFF", 4) || memcmp(h + 8, "AVI ", 4)) {
		fclose(f);
		set_error("Unsupported file format: %s", pl->path);
		return 0;
	}
	fseek(f, 0, SEEK_END);
	long end = ftell(f), riffEnd = 8 + (long)rd32(h + 4);
	read_chunks(m, f, 12, riffEnd < end ? riffEnd : end, type, &stream);
	fclose(f);
	if (m->fps <= 0 || m->width <= 0 || m->height <= 0) {
		set_error("No video stream in file: %s", pl->path);
		return 0;
	}
	m->duration = m->frames / m->fps;
	return 1;
}

static double position(Player *pl)
{
	double pos = pl->basePos;
	if (pl->playing)
		pos += now_seconds() - pl->startTime;
	return pos < pl->m.duration ? pos : pl->m.duration;
}

static void notify(Player *pl, int ev, int status)
{
	if (pl->callback)
		pl->callback(ev, status);
}

EXPORT int wPlayerCreate(Player **h, void *hWnd)
{
	*h = calloc(1, sizeof(Player));
	(*h)->volume = 100;
	(*h)->compareX = -1;
	return 0;
}

EXPORT int wPlayerClose(Player *pl)
{
	free(pl->path);
	pl->path = NULL;
	pl->opened = pl->playing = 0;
	return 0;
}

EXPORT int wPlayerDestroy(Player *pl)
{
	wPlayerClose(pl);
	for (Param *p = pl->filters.params, *n; p; p = n) { n = p->next; free(p); }
	free(pl);
	return 0;
}

EXPORT int wPlayerOpen(Player *pl, const uint16_t *file, const uint16_t *pchainIni, W_QUALITY *settings)
{
	wPlayerClose(pl);
	memset(&pl->m, 0, sizeof pl->m);
	pl->basePos = 0;
	pl->path = path_from_utf16(file);
	if (!read_header(pl))
		return 1;
	pl->outWidth = pl->m.width;
	pl->outHeight = pl->m.height;
	pl->opened = 1;
	return 0;
}

EXPORT int wPlayerSetCallback(Player *pl, PlayerCallback cb) { pl->callback = cb; return 0; }

/* The wrapper calls Play, Pause, SetBkGndColor and Snapshot without checking that a player was
   created: a null handle is refused. */
EXPORT int wPlayerPlay(Player *pl)
{
	if (!pl) return 1;
	if (!pl->playing) {
		pl->basePos = position(pl);
		pl->startTime = now_seconds();
		pl->playing = 1;
	}
	return 0;
}

EXPORT int wPlayerPause(Player *pl)
{
	if (!pl) return 1;
	pl->basePos = position(pl);
	pl->playing = 0;
	return 0;
}

EXPORT int wPlayerSeek(Player *pl, double seconds)
{
	pl->basePos = seconds < 0 ? 0 : seconds > pl->m.duration ? pl->m.duration : seconds;
	pl->startTime = now_seconds();
	return 0;
}

EXPORT int wPlayerGetPos(Player *pl, double *seconds) { *seconds = position(pl); return 0; }

EXPORT int wPlayerGetEos(Player *pl, int32_t *eos) { *eos = pl->opened && position(pl) >= pl->m.duration; return 0; }

EXPORT int wPlayerGetStats(Player *pl, W_STATS *stats)
{
	int running = pl->playing && position(pl) < pl->m.duration;
	stats->playbackFps = stats->streamFps = running ? pl->m.fps : 0;
	stats->inProcessing = pl->inProcessing;
	return 0;
}

EXPORT int wPlayerGetFormatInfo(Player *pl, W_FORMATINFO *info)
{
	if (info->format)
		strcpy(info->format, "avi");
	info->duration = pl->m.duration;
	return 0;
}

static void fill_stream_info(Player *pl, W_STREAMINFO *info, int width, int height)
{
	if (info->type == STREAM_VIDEO) {
		info->valid = pl->opened;
		info->width = width;
		info->height = height;
		info->frameRate = pl->m.fps;
		info->aspectWidth = width;
		info->aspectHeight = height;
	} else if (info->type == STREAM_AUDIO) {
		info->valid = pl->m.audio;
		info->numChannels = pl->m.channels;
		info->sampleRate = pl->m.sampleRate;
		info->bitsPerSample = pl->m.bitsPerSample;
	}
}

EXPORT int wPlayerGetStreamInfo(Player *pl, W_STREAMINFO *info)
{
	fill_stream_info(pl, info, pl->m.width, pl->m.height);
	return 0;
}

EXPORT int wPlayerQueryStreamInfo(Player *pl, W_STREAMINFO *info)
{
	fill_stream_info(pl, info, pl->outWidth, pl->outHeight);
	return 0;
}

EXPORT int wPlayerGetFilterConfig(Player *pl, FilterSheet **f) { *f = &pl->filters; return 0; }

/* Applies a filter sheet: the output is turned by null_filter's rotate_angle and scaled by
   superresolution's sr_factor, bracketed by the StartProcessing / EndProcessing events. */
EXPORT int wPlayerSetFilterConfig(Player *pl, FilterSheet *f, W_RECT roi, int streamType)
{
	pl->inProcessing = 1;
	notify(pl, EV_START_PROCESSING, 0);
	int w = pl->m.width, h = pl->m.height;
	if (!strcmp(get_param(f, "superresolution", "enabled"), "true")) {
		int factor = atoi(get_param(f, "superresolution", "sr_factor"));
		if (factor > 1) { w *= factor; h *= factor; }
	}
	int angle = atoi(get_param(f, "null_filter", "rotate_angle"));
	if (!strcmp(get_param(f, "null_filter", "enabled"), "true") && (angle == 90 || angle == 270)) {
		int t = w; w = h; h = t;
	}
	pl->outWidth = w;
	pl->outHeight = h;
	pl->inProcessing = 0;
	notify(pl, EV_END_PROCESSING, 0);
	return 0;
}

EXPORT int wPlayerSetRect(Player *pl, W_RECT r, int mask) { if (mask & 1) pl->rect = r; return 0; }
EXPORT int wPlayerSetSelectionRect(Player *pl, W_RECT r) { pl->selection = r; return 0; }
EXPORT int wPlayerSetCompare(Player *pl, int lineX) { pl->compareX = lineX; return 0; }
EXPORT int wPlayerSetBkGndColor(Player *pl, uint32_t argb, int mask) { if (!pl) return 1; if (mask & 1) pl->backColor = argb; return 0; }
EXPORT int wPlayerSetVolume(Player *pl, int volume) { pl->volume = volume; return 0; }
EXPORT int wPlayerRequestReset(Player *pl) { return 0; }
EXPORT int wPlayerRepaint(Player *pl, void *hDC) { return 0; }
EXPORT int wPlayerLockFrame(Player *pl, int locked) { pl->locked = locked; return 0; }
EXPORT int wCUDASetDevice(Player *pl, int device) { return 0; }

/* Only uncompressed output (RAW video, PCM audio): no codec is installed here. */
EXPORT int wHasCompressor(W_QUALITY *q) { return q->videoComp == 0 && q->audioComp == 0; }
EXPORT int wShowCompressorDialog(void *hWnd, int streamType, W_QUALITY *q) { return 0; }

/* No CUDA device here. */
EXPORT int wGetGPUMemory(int device, int32_t *megabytes) { *megabytes = 0; return 0; }

/* ------------------------------------------------------------------ snapshot */

/* Reads video frame n of an uncompressed 24/32-bit AVI into rgb (w*h*3, top row first). */
static int read_frame(Player *pl, int n, unsigned char *rgb)
{
	if (pl->m.compression != 0 || (pl->m.bitCount != 24 && pl->m.bitCount != 32) || !pl->m.moviStart)
		return 0;
	FILE *f = fopen(pl->path, "rb");
	if (!f) return 0;
	char id[4];
	snprintf(id, sizeof id, "%02d", pl->m.videoStream % 100);
	int bpp = pl->m.bitCount / 8, stride = (pl->m.width * pl->m.bitCount + 31) / 32 * 4, found = 0, count = 0;
	unsigned char h[8];
	long pos = pl->m.moviStart;
	while (pos + 8 <= pl->m.moviEnd && fseek(f, pos, SEEK_SET) == 0 && fread(h, 1, 8, f) == 8) {
		uint32_t size = rd32(h + 4);
		if (!memcmp(h, "LIST", 4)) { pos += 12; continue; }
		if (!memcmp(h, id, 2) && (h[2] == 'd') && (h[3] == 'b' || h[3] == 'c') && count++ == n) {
			unsigned char *data = malloc((size_t)stride * pl->m.height);
			if (size >= (uint32_t)stride * pl->m.height && fread(data, stride, pl->m.height, f) == (size_t)pl->m.height) {
				for (int y = 0; y < pl->m.height; y++) {
					unsigned char *src = data + (size_t)stride * (pl->m.topDown ? y : pl->m.height - 1 - y);
					for (int x = 0; x < pl->m.width; x++) {
						unsigned char *d = rgb + ((size_t)y * pl->m.width + x) * 3, *s = src + x * bpp;
						d[0] = s[2]; d[1] = s[1]; d[2] = s[0];
					}
				}
				found = 1;
			}
			free(data);
			break;
		}
		pos += 8 + size + (size & 1);
	}
	fclose(f);
	return found;
}

static int write_bmp(const char *path, const unsigned char *rgb, int w, int h)
{
	FILE *f = fopen(path, "wb");
	if (!f) return 0;
	int stride = (w * 3 + 3) & ~3;
	uint32_t size = 54 + stride * h;
	unsigned char hd[54] = {'B', 'M'};
	uint32_t v[] = {size, 0, 54, 40, w, h};
	for (int i = 0; i < 6; i++) memcpy(hd + 2 + i * 4, &v[i], 4);
	hd[26] = 1; hd[28] = 24;
	fwrite(hd, 1, 54, f);
	unsigned char *row = calloc(1, stride);
	for (int y = h - 1; y >= 0; y--) {
		for (int x = 0; x < w; x++) {
			const unsigned char *s = rgb + ((size_t)y * w + x) * 3;
			row[x * 3] = s[2]; row[x * 3 + 1] = s[1]; row[x * 3 + 2] = s[0];
		}
		fwrite(row, 1, stride, f);
	}
	free(row);
	return fclose(f) == 0;
}

static int write_png(const char *path, const unsigned char *rgb, int w, int h)
{
	png_image img;
	memset(&img, 0, sizeof img);
	img.version = PNG_IMAGE_VERSION;
	img.width = w;
	img.height = h;
	img.format = PNG_FORMAT_RGB;
	return png_image_write_to_file(&img, path, 0, rgb, 0, NULL);
}

static int write_jpeg(const char *path, unsigned char *rgb, int w, int h)
{
	FILE *f = fopen(path, "wb");
	if (!f) return 0;
	struct jpeg_compress_struct c;
	struct jpeg_error_mgr err;
	c.err = jpeg_std_error(&err);
	jpeg_create_compress(&c);
	jpeg_stdio_dest(&c, f);
	c.image_width = w;
	c.image_height = h;
	c.input_components = 3;
	c.in_color_space = JCS_RGB;
	jpeg_set_defaults(&c);
	jpeg_set_quality(&c, 90, TRUE);
	jpeg_start_compress(&c, TRUE);
	while (c.next_scanline < c.image_height) {
		JSAMPROW row = rgb + (size_t)c.next_scanline * w * 3;
		jpeg_write_scanlines(&c, &row, 1);
	}
	jpeg_finish_compress(&c);
	jpeg_destroy_compress(&c);
	return fclose(f) == 0;
}

/* Writes the frame at the position, scaled to width x height, in the format of the extension. */
EXPORT int wPlayerSnapshot(Player *pl, const uint16_t *file, int width, int height, int enhanced)
{
	char *path = path_from_utf16(file);
	const char *ext = strrchr(path, '.');
	int ok = 0;
	if (!pl || !pl->opened || width <= 0 || height <= 0)
		set_error("Snapshot failed: %s", path);
	else if (!ext || (strcasecmp(ext, ".bmp") && strcasecmp(ext, ".png") && strcasecmp(ext, ".jpg") && strcasecmp(ext, ".jpeg")))
		set_error("Unsupported image format: %s", path);
	else {
		unsigned char *frame = malloc((size_t)pl->m.width * pl->m.height * 3);
		unsigned char *out = malloc((size_t)width * height * 3);
		int n = (int)(position(pl) * pl->m.fps);
		if (n >= pl->m.frames) n = pl->m.frames - 1;
		if (!read_frame(pl, n < 0 ? 0 : n, frame))
			memset(frame, 128, (size_t)pl->m.width * pl->m.height * 3);
		for (int y = 0; y < height; y++)
			for (int x = 0; x < width; x++)
				memcpy(out + ((size_t)y * width + x) * 3,
				       frame + ((size_t)(y * pl->m.height / height) * pl->m.width + x * pl->m.width / width) * 3, 3);
		if (!strcasecmp(ext, ".bmp")) ok = write_bmp(path, out, width, height);
		else if (!strcasecmp(ext, ".png")) ok = write_png(path, out, width, height);
		else ok = write_jpeg(path, out, width, height);
		if (!ok)
			set_error("Cannot write file: %s", path);
		free(frame);
		free(out);
	}
	free(path);
	return ok ? 0 : 1;
}

/* ------------------------------------------------------------------ tools (render)
 * The render tool (DraneNia/Core/Tool.cs): wToolProcess(input, output, pchain, unused) writes the
 * input's video frames from the tool parameters "start" to "end" (seconds; end 0 = to the end) as
 * an uncompressed 24-bit AVI, scaled to resize_output's width x height (0 x 0 keeps the size, a
 * width of 0 keeps the aspect), at the pace of playback. Nothing is enhanced or encoded: the
 * quality and codec parameters are kept but not used. It calls back Started, Opened, Running
 * (seconds written) for each frame and Finished; after wToolTerminate, Terminated, and the
 * unfinished output is removed. */

typedef void (*ToolCallback)(const char *tool, int eventType, double value);
enum { TOOL_STARTED, TOOL_OPENED, TOOL_RUNNING, TOOL_FINISHED, TOOL_TERMINATED };

typedef struct {
	char name[64];
	FilterSheet params, filters;
	ToolCallback callback;
	volatile int terminate;
} Tool;

EXPORT int wToolCreate(Tool **h, const char *name)
{
	*h = calloc(1, sizeof(Tool));
	snprintf((*h)->name, sizeof (*h)->name, "%s", name ? name : "");
	return 0;
}

EXPORT int wToolDestroy(Tool *t)
{
	for (Param *p = t->params.params, *n; p; p = n) { n = p->next; free(p); }
	for (Param *p = t->filters.params, *n; p; p = n) { n = p->next; free(p); }
	free(t);
	return 0;
}

EXPORT int wToolSetParam(Tool *t, const char *name, const char *value) { return wSetFilterParam(&t->params, "tool", name, value); }
EXPORT int wToolGetParam(Tool *t, const char *name, char *out256) { return wGetFilterParam(&t->params, "tool", name, out256); }
EXPORT int wToolSetCallback(Tool *t, ToolCallback cb) { t->callback = cb; return 0; }
EXPORT int wToolGetFilterConfig(Tool *t, FilterSheet **f, int streamType) { *f = streamType == STREAM_VIDEO ? &t->filters : NULL; return 0; }
EXPORT int wToolSetFilterConfig(Tool *t, FilterSheet *f, int streamType) { return 0; }
EXPORT int wToolTerminate(Tool *t) { t->terminate = 1; return 0; }

static void tool_notify(Tool *t, int ev, double value)
{
	if (t->callback)
		t->callback(t->name, ev, value);
}

static void wr32(FILE *f, uint32_t v) { unsigned char b[4] = {v, v >> 8, v >> 16, v >> 24}; fwrite(b, 1, 4, f); }
static void wr_tag(FILE *f, const char *tag, uint32_t v) { fwrite(tag, 1, 4, f); wr32(f, v); }

/* RIFF AVI header of one uncompressed 24-bit video stream; the sizes and counts are patched by
   avi_finish. Returns the offset of the movi list's size. */
static long avi_start(FILE *f, int w, int h, double fps)
{
	uint32_t frameSize = (uint32_t)((w * 3 + 3) & ~3) * h;
	wr_tag(f, "RIFF", 0); fwrite("AVI ", 1, 4, f);
	wr_tag(f, "LIST", 4 + 8 + 56 + 8 + 4 + 8 + 56 + 8 + 40); fwrite("hdrl", 1, 4, f);
	wr_tag(f, "avih", 56);
	uint32_t avih[14] = {(uint32_t)(1e6 / fps + 0.5), frameSize * (uint32_t)(fps + 0.5), 0, 0x10, 0, 0, 1, frameSize, w, h};
	for (int i = 0; i < 14; i++) wr32(f, avih[i]);
	wr_tag(f, "LIST", 4 + 8 + 56 + 8 + 40); fwrite("strl", 1, 4, f);
	wr_tag(f, "strh", 56); fwrite("vidsDIB ", 1, 8, f);
	uint32_t strh[12] = {0, 0, 0, 1000, (uint32_t)(fps * 1000 + 0.5), 0, 0, frameSize, (uint32_t)-1, 0, 0, w | (uint32_t)h << 16};
	for (int i = 0; i < 12; i++) wr32(f, strh[i]);
	wr_tag(f, "strf", 40);
	uint32_t strf[10] = {40, w, h, 1 | 24 << 16, 0, frameSize, 0, 0, 0, 0};
	for (int i = 0; i < 10; i++) wr32(f, strf[i]);
	long movi = ftell(f) + 4;
	wr_tag(f, "LIST", 0); fwrite("movi", 1, 4, f);
	return movi;
}

static void avi_finish(FILE *f, long movi, int frames)
{
	long end = ftell(f);
	fseek(f, 4, SEEK_SET); wr32(f, end - 8);
	fseek(f, 12 + 12 + 8 + 16, SEEK_SET); wr32(f, frames);                   /* avih dwTotalFrames */
	fseek(f, 12 + 12 + 8 + 56 + 12 + 8 + 32, SEEK_SET); wr32(f, frames);     /* strh dwLength */
	fseek(f, movi, SEEK_SET); wr32(f, end - movi - 4);
	fseek(f, end, SEEK_SET);
}

/* Writes frames [first, last) of the input to f; returns the number written. */
static int tool_write_frames(Tool *t, Player *in, FILE *f, int first, int last, int w, int h)
{
	int stride = (w * 3 + 3) & ~3, frames = 0;
	unsigned char *frame = malloc((size_t)in->m.width * in->m.height * 3), *row = calloc(1, stride);
	double began = now_seconds();
	for (int n = first; n < last && !t->terminate; n++) {
		if (!read_frame(in, n, frame))
			memset(frame, 128, (size_t)in->m.width * in->m.height * 3);
		wr_tag(f, "00db", (uint32_t)stride * h);
		for (int y = h - 1; y >= 0; y--) {
			for (int x = 0; x < w; x++) {
				const unsigned char *s = frame + ((size_t)(y * in->m.height / h) * in->m.width + x * in->m.width / w) * 3;
				row[x * 3] = s[2]; row[x * 3 + 1] = s[1]; row[x * 3 + 2] = s[0];
			}
			fwrite(row, 1, stride, f);
		}
		frames++;
		/* keeps to the pace of playback */
		double wait = frames / in->m.fps - (now_seconds() - began);
		if (wait > 0) {
			struct timespec ts = {(time_t)wait, (long)((wait - (time_t)wait) * 1e9)};
			nanosleep(&ts, NULL);
		}
		tool_notify(t, TOOL_RUNNING, frames / in->m.fps);
	}
	free(frame);
	free(row);
	return frames;
}

EXPORT int wToolProcess(Tool *t, const uint16_t *input, const uint16_t *output, const uint16_t *pchain, const uint16_t *unused)
{
	Player in;
	memset(&in, 0, sizeof in);
	in.path = path_from_utf16(input);
	char *out = path_from_utf16(output);
	FILE *f = NULL;
	int ok = 0, frames = 0;
	t->terminate = 0;
	tool_notify(t, TOOL_STARTED, 0);
	if (read_header(&in) && !(f = fopen(out, "wb")))
		set_error("Cannot write file: %s", out);
	if (f) {
		tool_notify(t, TOOL_OPENED, 0);
		double start = atof(get_param(&t->params, "tool", "start")), end = atof(get_param(&t->params, "tool", "end"));
		int first = (int)(start * in.m.fps + 0.5), last = end > 0 ? (int)(end * in.m.fps + 0.5) : in.m.frames;
		if (last > in.m.frames) last = in.m.frames;
		int w = atoi(get_param(&t->filters, "resize_output", "width")), h = atoi(get_param(&t->filters, "resize_output", "height"));
		if (h <= 0) { w = in.m.width; h = in.m.height; }
		else if (w <= 0) w = ((int)((double)h * in.m.width / in.m.height) + 7) & ~7;
		long movi = avi_start(f, w, h, in.m.fps);
		frames = tool_write_frames(t, &in, f, first, last, w, h);
		avi_finish(f, movi, frames);
		ok = fclose(f) == 0;
		if (t->terminate)
			remove(out);
		else if (!ok)
			set_error("Cannot write file: %s", out);
	}
	if (t->terminate)
		tool_notify(t, TOOL_TERMINATED, frames / (in.m.fps > 0 ? in.m.fps : 1));
	else if (ok)
		tool_notify(t, TOOL_FINISHED, frames / in.m.fps);
	free(in.path);
	free(out);
	return ok ? 0 : 1;
}
