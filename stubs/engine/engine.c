/* Plain stand-in for the video engine (the maker's FFmpeg-based DLL, not part
 * of this project): uncompressed 24-bit AVI only.
 * It reads and writes uncompressed 24-bit AVI files itself, plays them on a
 * thread of its own, hands frames to the program as whole 24-bit BMP files,
 * finds block mosaics with a plain detector of its own and removes regions by
 * averaging. It exports what Form1 binds; all else is
 * static. pts are microseconds; frame i has pts round(i * usecPerFrame).
 * Build: gcc -shared -fPIC -O2 -o mosaicengine.dll engine.c -lpthread -lm
 * (the .dll name is the one Form1 loads; the file is an ELF shared object). */
#define _GNU_SOURCE
#include <fcntl.h>
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

typedef struct {
    int MosaicNum, MinY, MaxY, CycleX, CycleY, MinlinesSize, MaxlinesSize;
    int *MinlinesPtr, *MaxlinesPtr;
} STMosaicInfo;
typedef struct { int64_t Duration; int Width, Height, TimeBaseDen, TimeBaseNum, ImageSize; } STVideoInfo;
typedef void (*Callback1)(int target, int64_t pts, STMosaicInfo *mi, int *minlines, int *maxlines,
                          unsigned char *image, int imageSize);
typedef void (*Callback2)(int64_t pts, int *isThereMosaicInfo);
typedef void (*Callback3)(int64_t startTimeMs, int64_t endTimeMs, int64_t startPts, int64_t endPts,
                          const char *compFileName, int minX, int minY, int maxX, int maxY);
typedef void (*Callback4)(int64_t pts, unsigned char *imMask, int imMaskSize, int *gotMask, int *minX,
                          int *minY, int *maxX, int *maxY, int *mosaicSize);
enum { TARGET_ALL = 1, TARGET_SCAN = 2, TARGET_FINALOUTPUT = 3 };
#define MIN(a, b) ((a) < (b) ? (a) : (b))
#define MAX(a, b) ((a) > (b) ? (a) : (b))

/* ---------- AVI reading ---------- */
typedef struct {
    int fd, refs, w, h, topdown, scale, rate, n, cap;
    double upf; /* microseconds per frame */
    int64_t *off;
    uint32_t *len;
} Avi;

static uint32_t rd32(const uint8_t *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static void wr32(uint8_t *p, uint32_t v) { p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24; }
static int stride4(int w) { return (w * 3 + 3) & ~3; }
static int bmp_size(int w, int h) { return 54 + stride4(w) * h; }

static char *fixpath(const char *s) /* Windows-style '\' separators to '/' */
{
    char *p = strdup(s ? s : "");
    for (char *q = p; q && *q; q++)
        if (*q == '\\') *q = '/';
    return p;
}

typedef struct { int nstrl, vstream, usec, got_strf, bits, comp; } Parse;

/* Walk the chunks in [pos, end): descend into RIFF/LIST, read avih, the first
 * video stream's strh/strf, and collect that stream's frames ('NNdb'/'NNdc')
 * inside movi lists (OpenDML 'AVIX' parts included). */
static void walk(Avi *a, Parse *p, int64_t pos, int64_t end, int movi)
{
    uint8_t hd[12], b[40];
    while (pos + 8 <= end && pread(a->fd, hd, 12, pos) >= 8) {
        int64_t sz = rd32(hd + 4), body = pos + 8;
        if (body + sz > end || (sz == 0 && !memcmp(hd, "RIFF", 4))) sz = end - body;
        pos = body + sz + (sz & 1);
        if ((!memcmp(hd, "RIFF", 4) || !memcmp(hd, "LIST", 4)) && sz >= 4) {
            walk(a, p, body + 4, body + sz, movi || !memcmp(hd + 8, "movi", 4));
            p->nstrl += !memcmp(hd + 8, "strl", 4);
        } else if (!memcmp(hd, "avih", 4) && sz >= 40 && pread(a->fd, b, 40, body) == 40) {
            p->usec = rd32(b);
            a->w = rd32(b + 32), a->h = rd32(b + 36);
        } else if (!memcmp(hd, "strh", 4) && sz >= 28 && pread(a->fd, b, 28, body) == 28) {
            if (p->vstream < 0 && !memcmp(b, "vids", 4))
                p->vstream = p->nstrl, a->scale = rd32(b + 20), a->rate = rd32(b + 24);
        } else if (!memcmp(hd, "strf", 4) && p->nstrl == p->vstream && !p->got_strf && sz >= 20 &&
                   pread(a->fd, b, 20, body) == 20) {
            int32_t h = (int32_t)rd32(b + 8);
            p->got_strf = 1, a->w = (int32_t)rd32(b + 4), a->topdown = h < 0, a->h = h < 0 ? -h : h;
            p->bits = b[14] | b[15] << 8, p->comp = rd32(b + 16);
        } else if (movi && p->vstream >= 0 && hd[0] == '0' + p->vstream / 10 % 10 && hd[1] == '0' + p->vstream % 10 &&
                   (!memcmp(hd + 2, "db", 2) || !memcmp(hd + 2, "dc", 2))) {
            if (a->n == a->cap) {
                int cap = a->cap ? a->cap * 2 : 256;
                int64_t *o = realloc(a->off, cap * sizeof *o);
                if (o) a->off = o;
                uint32_t *l = o ? realloc(a->len, cap * sizeof *l) : NULL;
                if (l) a->len = l, a->cap = cap;
                else continue; /* out of memory: the frames so far */
            }
            int empty = a->n > 0 && sz < (int64_t)a->w * 3 * a->h; /* empty chunk: the previous frame again */
            a->off[a->n] = empty ? a->off[a->n - 1] : body;
            a->len[a->n] = empty ? a->len[a->n - 1] : (uint32_t)sz;
            a->n++;
        }
    }
}

static void avi_free(Avi *a)
{
    if (!a) return;
    if (a->fd >= 0) close(a->fd);
    free(a->off);
    free(a->len);
    free(a);
}

static Avi *avi_open(const char *name)
{
    char *path = fixpath(name);
    Avi *a = calloc(1, sizeof *a);
    Parse p = {0, -1, 0, 0, 0, 0};
    if (!path || !a) {
        free(path), free(a);
        return NULL;
    }
    a->fd = open(path, O_RDONLY);
    free(path);
    if (a->fd >= 0) walk(a, &p, 0, lseek(a->fd, 0, SEEK_END), 0);
    if (a->fd < 0 || !p.got_strf || p.bits != 24 || (p.comp != 0 && memcmp(&p.comp, "DIB ", 4)) || a->w <= 0 ||
        a->h <= 0 || a->w > 16384 || a->h > 16384 || a->n <= 0) {
        avi_free(a);
        return NULL;
    }
    if (a->scale <= 0 || a->rate <= 0) a->scale = p.usec > 0 ? p.usec : 40000, a->rate = 1000000;
    a->upf = 1e6 * a->scale / a->rate;
    a->refs = 1;
    return a;
}

static int64_t idx_pts(const Avi *a, int i) { return llround(i * a->upf); }
static int64_t avi_duration(const Avi *a) { return llround(a->n * a->upf); }
static int pts_idx(const Avi *a, int64_t pts)
{
    double d = pts / a->upf;
    return d != d || d < 0 ? 0 : d >= a->n - 1 ? a->n - 1 : (int)llround(d);
}

/* frame i as top-down packed BGR (w*h*3 bytes); rows in the file may be padded to 4 bytes */
static void avi_read(const Avi *a, int i, uint8_t *out)
{
    int pk = a->w * 3, h = a->h;
    i = i < 0 ? 0 : MIN(i, a->n - 1);
    int st = a->len[i] >= (uint32_t)stride4(a->w) * h ? stride4(a->w) : pk;
    size_t want = MIN((size_t)st * h, a->len[i]);
    uint8_t *buf = calloc((size_t)st, h);
    if (!buf || pread(a->fd, buf, want, a->off[i]) < 0) {
        memset(out, 0, (size_t)pk * h);
        free(buf);
        return;
    }
    for (int y = 0; y < h; y++) memcpy(out + (size_t)y * pk, buf + (size_t)(a->topdown ? y : h - 1 - y) * st, pk);
    free(buf);
}

/* a top-down packed BGR frame as a whole 24-bit BMP file, at most cap bytes of it */
static void to_bmp(uint8_t *dst, int cap, const uint8_t *img, int w, int h)
{
    int size = bmp_size(w, h), st = stride4(w);
    if (!dst || cap <= 0) return;
    uint8_t *b = cap >= size ? dst : calloc(size, 1);
    if (!b) return;
    memset(b, 0, 54);
    b[0] = 'B', b[1] = 'M', b[26] = 1, b[28] = 24;
    wr32(b + 2, size), wr32(b + 10, 54), wr32(b + 14, 40), wr32(b + 18, w), wr32(b + 22, h);
    wr32(b + 34, size - 54), wr32(b + 38, 2835), wr32(b + 42, 2835);
    for (int y = 0; y < h; y++) {
        uint8_t *row = b + 54 + (size_t)(h - 1 - y) * st;
        memcpy(row, img + (size_t)y * w * 3, w * 3);
        memset(row + w * 3, 0, st - w * 3);
    }
    if (b != dst) memcpy(dst, b, cap), free(b);
}

/* ---------- AVI writing: uncompressed 24-bit, bottom-up, '00db' chunks, idx1 ---------- */
typedef struct { FILE *f; int w, h, n, cap; uint32_t *off; uint8_t *row; } AviW;

static AviW *aviw_open(const char *name, const Avi *src)
{
    char *path = fixpath(name);
    AviW *o = calloc(1, sizeof *o);
    uint8_t hd[224] = {0};
    if (!path || !o || !(o->f = fopen(path, "wb")) || !(o->row = calloc(stride4(src->w), 1))) {
        if (o && o->f) fclose(o->f);
        free(path), free(o);
        return NULL;
    }
    free(path);
    o->w = src->w, o->h = src->h;
    uint32_t fsz = stride4(o->w) * o->h;
    memcpy(hd, "RIFF\0\0\0\0AVI LIST", 16), wr32(hd + 16, 184), memcpy(hd + 20, "hdrlavih", 8), wr32(hd + 28, 56);
    wr32(hd + 32, (uint32_t)llround(src->upf)), wr32(hd + 36, (uint32_t)(fsz * (1e6 / src->upf)));
    wr32(hd + 44, 0x10 /* AVIF_HASINDEX */), wr32(hd + 56, 1), wr32(hd + 60, fsz + 8), wr32(hd + 64, o->w);
    wr32(hd + 68, o->h), memcpy(hd + 88, "LIST", 4), wr32(hd + 92, 116), memcpy(hd + 96, "strlstrh", 8);
    wr32(hd + 104, 56), memcpy(hd + 108, "vids", 4), wr32(hd + 128, src->scale), wr32(hd + 132, src->rate);
    wr32(hd + 144, fsz), wr32(hd + 148, 0xffffffff), wr32(hd + 160, (uint32_t)o->h << 16 | (o->w & 0xffff));
    memcpy(hd + 164, "strf", 4), wr32(hd + 168, 40), wr32(hd + 172, 40), wr32(hd + 176, o->w), wr32(hd + 180, o->h);
    hd[184] = 1, hd[186] = 24, wr32(hd + 192, fsz), memcpy(hd + 212, "LIST\0\0\0\0movi", 12);
    fwrite(hd, 1, sizeof hd, o->f);
    return o;
}

static void aviw_frame(AviW *o, const uint8_t *img)
{
    int st = stride4(o->w), pk = o->w * 3;
    uint8_t ck[8] = "00db";
    if (o->n == o->cap) {
        uint32_t *p = realloc(o->off, (o->cap ? o->cap * 2 : 256) * sizeof *p);
        if (!p) return;
        o->off = p, o->cap = o->cap ? o->cap * 2 : 256;
    }
    o->off[o->n++] = (uint32_t)(ftello(o->f) - 220); /* idx1 offsets count from the 'movi' tag */
    wr32(ck + 4, st * o->h);
    fwrite(ck, 1, 8, o->f);
    for (int y = o->h - 1; y >= 0; y--) {
        memcpy(o->row, img + (size_t)y * pk, pk);
        fwrite(o->row, 1, st, o->f);
    }
}

static void aviw_close(AviW *o)
{
    uint8_t b[16];
    uint32_t movi_end = (uint32_t)ftello(o->f);
    memcpy(b, "idx1", 4), wr32(b + 4, o->n * 16);
    fwrite(b, 1, 8, o->f);
    for (int i = 0; i < o->n; i++) {
        memcpy(b, "00db", 4), wr32(b + 4, 0x10 /* AVIIF_KEYFRAME */), wr32(b + 8, o->off[i]);
        wr32(b + 12, stride4(o->w) * o->h);
        fwrite(b, 1, 16, o->f);
    }
    uint32_t end = (uint32_t)ftello(o->f), patch[4][2] = {{4, end - 8}, {48, o->n}, {140, o->n}, {216, movi_end - 220}};
    for (int i = 0; i < 4; i++) {
        wr32(b, patch[i][1]);
        fseeko(o->f, patch[i][0], SEEK_SET);
        fwrite(b, 1, 4, o->f);
    }
    fclose(o->f);
    free(o->off), free(o->row), free(o);
}

/* ---------- engine state (all under mu) ---------- */
typedef struct { int64_t id, s, e; Avi *a; } Frag;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cv;
static pthread_once_t cv_once = PTHREAD_ONCE_INIT;
static pthread_t thr;
static int thr_started, quit, playing, restart, cur, loop_a, loop_b, last_shown = -1, nfrags;
static unsigned gen, last_gen; /* gen changes when what GetDispData2 shows may have changed */
static unsigned close_gen, out_gen; /* bumped by Open/Close and by OutputClose: cancel running work */
static Avi *vid;
static Frag *frags;
static Callback1 cb1;
static Callback2 cb2;
static Callback3 cb3;
static Callback4 cb4;
#define LOCK() pthread_mutex_lock(&mu)
#define UNLOCK() pthread_mutex_unlock(&mu)

static void avi_put(Avi *a) /* drop a reference; called without mu held */
{
    if (!a) return;
    LOCK();
    int r = --a->refs;
    UNLOCK();
    if (r == 0) avi_free(a);
}

static Avi *vid_get(unsigned *cg, unsigned *og) /* the open video, referenced, and the cancel counters */
{
    LOCK();
    Avi *a = vid;
    if (a) a->refs++;
    if (cg) *cg = close_gen, *og = out_gen;
    UNLOCK();
    return a;
}

static int live(unsigned cg, unsigned og) /* not cancelled since cg/og were taken (cg ~0u: Close does not count) */
{
    LOCK();
    int r = (cg == ~0u || cg == close_gen) && og == out_gen;
    UNLOCK();
    return r;
}

/* the frame of the open fragment covering pts, if any, into img (w x h) */
static int frag_frame(int64_t pts, int w, int h, uint8_t *img)
{
    Avi *a = NULL;
    int64_t s = 0;
    LOCK();
    for (int i = 0; i < nfrags && !a; i++)
        if (frags[i].s <= pts && pts <= frags[i].e && frags[i].a->w == w && frags[i].a->h == h)
            a = frags[i].a, s = frags[i].s, a->refs++;
    UNLOCK();
    if (!a) return 0;
    avi_read(a, pts_idx(a, pts - s), img);
    avi_put(a);
    return 1;
}

/* Inside the mask each pixel becomes the mean of the size x size square of the
 * original frame around it (clipped at the edges), by a summed-area table. */
static void remove_region(uint8_t *img, int w, int h, const uint8_t *mask, int size)
{
    int x0 = w, y0 = h, x1 = -1, y1 = -1, lo = size / 2, hi = size - 1 - size / 2; /* window [x-lo, x+hi] */
    for (int y = 0; y < h; y++)
        for (int x = 0; x < w; x++)
            if (mask[(size_t)y * w + x]) x0 = MIN(x0, x), x1 = MAX(x1, x), y0 = MIN(y0, y), y1 = MAX(y1, y);
    if (x1 < 0 || size <= 1) return;
    int ax = MAX(x0 - lo, 0), ay = MAX(y0 - lo, 0), bx = MIN(x1 + hi, w - 1), by = MIN(y1 + hi, h - 1);
    int sw = bx - ax + 2, sh = by - ay + 2;
    uint32_t *sat = calloc((size_t)sw * sh * 3, sizeof *sat);
    if (!sat) return;
#define SAT(x, y, c) sat[((size_t)(y) * sw + (x)) * 3 + (c)]
    for (int y = 1; y < sh; y++)
        for (int x = 1; x < sw; x++)
            for (int c = 0; c < 3; c++)
                SAT(x, y, c) = img[((size_t)(ay + y - 1) * w + ax + x - 1) * 3 + c] + SAT(x, y - 1, c) +
                               SAT(x - 1, y, c) - SAT(x - 1, y - 1, c);
    for (int y = y0; y <= y1; y++)
        for (int x = x0; x <= x1; x++) {
            if (!mask[(size_t)y * w + x]) continue;
            int l = MAX(x - lo, ax) - ax, r = MIN(x + hi, bx) - ax + 1, t = MAX(y - lo, ay) - ay, b = MIN(y + hi, by) - ay + 1;
            uint32_t n = (uint32_t)(r - l) * (b - t);
            for (int c = 0; c < 3; c++)
                img[((size_t)y * w + x) * 3 + c] = (SAT(r, b, c) - SAT(r, t, c) - SAT(l, b, c) + SAT(l, t, c) + n / 2) / n;
        }
#undef SAT
    free(sat);
}

/* ask Callback4 for the frame's region and remove it from img */
static void remove_by_callback(int64_t pts, uint8_t *img, int w, int h)
{
    Callback4 cb = cb4;
    uint8_t *mask = cb ? calloc((size_t)w, h) : NULL;
    int got = 0, x0 = 0, y0 = 0, x1 = 0, y1 = 0, size = 0;
    if (!mask) return;
    cb(pts, mask, w * h, &got, &x0, &y0, &x1, &y1, &size);
    if (got) remove_region(img, w, h, mask, MIN(size, 4096));
    free(mask);
}

/* ---------- playback thread: only moves cur on, one frame per usecPerFrame ---------- */
static void ts_add(struct timespec *t, double us)
{
    int64_t ns = t->tv_nsec + (int64_t)(us * 1000);
    t->tv_sec += ns / 1000000000, t->tv_nsec = ns % 1000000000;
}
static int ts_before(const struct timespec *a, const struct timespec *b)
{
    return a->tv_sec < b->tv_sec || (a->tv_sec == b->tv_sec && a->tv_nsec < b->tv_nsec);
}

static void *play_main(void *arg)
{
    struct timespec next = {0, 0}, now, late;
    (void)arg;
    LOCK();
    while (!quit) {
        if (!playing || !vid) {
            pthread_cond_wait(&cv, &mu);
            continue;
        }
        if (restart) clock_gettime(CLOCK_MONOTONIC, &next), ts_add(&next, vid->upf), restart = 0;
        pthread_cond_timedwait(&cv, &mu, &next);
        if (quit || !playing || !vid || restart) continue;
        clock_gettime(CLOCK_MONOTONIC, &now);
        if (ts_before(&now, &next)) continue;
        cur = cur >= loop_b || cur < loop_a ? loop_a : cur + 1; /* past the end: start over */
        ts_add(&next, vid->upf);
        late = next, ts_add(&late, 1e6);
        restart = ts_before(&late, &now); /* far behind: resynchronise */
    }
    UNLOCK();
    return NULL;
}

static void init_cv(void)
{
    pthread_condattr_t at;
    pthread_condattr_init(&at);
    pthread_condattr_setclock(&at, CLOCK_MONOTONIC);
    pthread_cond_init(&cv, &at);
    pthread_condattr_destroy(&at);
}

static void start_thread_locked(void)
{
    pthread_once(&cv_once, init_cv);
    if (!thr_started) quit = 0, thr_started = pthread_create(&thr, NULL, play_main, NULL) == 0;
}

/* ---------- detector ----------
 * A block mosaic tiles an area with s x s squares of one colour each (s 4..32).
 * detect() guesses s and the grid offset from runs of equal pixels; eval_grid()
 * then marks uniform blocks, and among them "strong" ones, set off by colour
 * changes on both sides along a row or a column; strong blocks up to MAXGAP
 * uniform blocks apart are bridged; the largest 4-connected group that looks
 * like a mosaic (several colours, changes between its own blocks, 2x2 areas)
 * is kept, its bounding box filled with the uniform blocks reachable from it. */
#define TOL 2    /* per channel: "same colour" */
#define STEP 6   /* sum of channel differences that makes a colour change across a block edge */
#define MAXGAP 3 /* uniform blocks bridged between two strong blocks */

static int same(const uint8_t *a, const uint8_t *b)
{
    return abs(a[0] - b[0]) <= TOL && abs(a[1] - b[1]) <= TOL && abs(a[2] - b[2]) <= TOL;
}
static int pdiff(const uint8_t *a, const uint8_t *b) { return abs(a[0] - b[0]) + abs(a[1] - b[1]) + abs(a[2] - b[2]); }

typedef struct { int found, s, y0, y1, area; int *minl, *maxl; } Det;

static void eval_grid(const uint8_t *img, const uint16_t *run, int w, int h, int s, int ox, int oy, Det *d)
{
    int nx = (w - ox) / s, ny = (h - oy) / s, nb = nx * ny;
    if (nx < 2 || ny < 2) return;
    uint8_t *u = calloc(nb, 1), *st = calloc(nb, 1), *mk = calloc(nb, 1);
    uint8_t *ve = calloc((size_t)(nx + 1) * ny, 1), *he = calloc((size_t)nx * (ny + 1), 1); /* block edges */
    int *q = malloc(nb * sizeof *q), *lab = calloc(nb, sizeof *lab);
    if (!u || !st || !mk || !ve || !he || !q || !lab) goto out;
#define PX(x, y) (img + ((size_t)(y) * w + (x)) * 3)
    for (int by = 0; by < ny; by++)
        for (int bx = 0; bx < nx; bx++) {
            int x0 = ox + bx * s, y0 = oy + by * s, ok = 1;
            for (int y = y0; y < y0 + s && ok; y++) /* quick: exactly one colour */
                ok = run[(size_t)y * w + x0] >= s && !memcmp(PX(x0, y), PX(x0, y0), 3);
            if (!ok) /* else: every pixel within the tolerance of the first */
                for (int y = (ok = 1, y0); y < y0 + s && ok; y++)
                    for (int x = x0; x < x0 + s && ok; x++) ok = same(PX(x, y), PX(x0, y0));
            u[by * nx + bx] = ok;
        }
    for (int by = 0; by <= ny; by++) /* an edge is a change when most pixel pairs across it change */
        for (int bx = 0; bx <= nx; bx++) {
            int x = ox + bx * s, y = oy + by * s, sum = 0;
            if (by < ny && x > 0 && x < w && ((bx > 0 && u[by * nx + bx - 1]) || (bx < nx && u[by * nx + bx]))) {
                for (int k = 0; k < s; k++) sum += pdiff(PX(x - 1, y + k), PX(x, y + k)) > STEP;
                ve[by * (nx + 1) + bx] = sum * 2 > s;
            }
            sum = 0;
            if (bx < nx && y > 0 && y < h && ((by > 0 && u[(by - 1) * nx + bx]) || (by < ny && u[by * nx + bx]))) {
                for (int k = 0; k < s; k++) sum += pdiff(PX(x + k, y - 1), PX(x + k, y)) > STEP;
                he[by * nx + bx] = sum * 2 > s;
            }
        }
#undef PX
    for (int b = 0; b < nb; b++) {
        int bx = b % nx, by = b / nx;
        st[b] = mk[b] = u[b] && ((ve[by * (nx + 1) + bx] && ve[by * (nx + 1) + bx + 1]) ||
                                 (he[by * nx + bx] && he[(by + 1) * nx + bx]));
    }
    for (int dir = 0; dir < 2; dir++) /* bridge short gaps of uniform blocks along rows, then columns */
        for (int l = 0, last = -1; l < (dir ? nx : ny); l++, last = -1)
            for (int k = 0; k < (dir ? ny : nx); k++) {
                int b = dir ? k * nx + l : l * nx + k;
                if (!u[b]) last = -1;
                else if (st[b]) {
                    for (int j = last + 1; last >= 0 && k - last - 1 <= MAXGAP && j < k; j++)
                        mk[dir ? j * nx + l : l * nx + j] = 1;
                    last = k;
                }
            }
    int best = 0, bestn = 0, bests = 0, bx0 = 0, bx1 = 0, by0 = 0, by1 = 0, qh, qt;
    for (int b0 = 0, nlab = 0; b0 < nb; b0++) { /* 4-connected groups of marked blocks */
        if (!mk[b0] || lab[b0]) continue;
        int n, ns = 0, steps = 0, sq = 0, ncol = 0, x0 = nx, x1 = -1, y0 = ny, y1 = -1;
        const uint8_t *col[3];
        lab[b0] = ++nlab, q[0] = b0;
        for (qh = 0, qt = 1; qh < qt; qh++) {
            int b = q[qh], bx = b % nx, by = b / nx;
            int nbr[4] = {bx > 0 ? b - 1 : -1, bx < nx - 1 ? b + 1 : -1, by > 0 ? b - nx : -1, by < ny - 1 ? b + nx : -1};
            for (int k = 0; k < 4; k++)
                if (nbr[k] >= 0 && mk[nbr[k]] && !lab[nbr[k]]) lab[nbr[k]] = nlab, q[qt++] = nbr[k];
        }
        for (n = 0; n < qt; n++) { /* judge it: changes between its own blocks, 3+ colours, 2x2 areas */
            int b = q[n], bx = b % nx, by = b / nx, k = 0;
            const uint8_t *c = img + ((size_t)(oy + by * s) * w + ox + bx * s) * 3;
            x0 = MIN(x0, bx), x1 = MAX(x1, bx), y0 = MIN(y0, by), y1 = MAX(y1, by);
            steps += (bx < nx - 1 && lab[b + 1] == nlab && ve[by * (nx + 1) + bx + 1]) +
                     (by < ny - 1 && lab[b + nx] == nlab && he[(by + 1) * nx + bx]);
            sq += bx < nx - 1 && by < ny - 1 && lab[b + 1] == nlab && lab[b + nx] == nlab && lab[b + nx + 1] == nlab;
            if (!st[b]) continue;
            ns++;
            while (k < ncol && !same(c, col[k])) k++;
            if (k == ncol && ncol < 3) col[ncol++] = c;
        }
        if (ns >= 4 && ncol >= 3 && steps * 4 >= n && sq >= 2 && n > bestn)
            best = nlab, bestn = n, bests = ns, bx0 = x0, bx1 = x1, by0 = y0, by1 = y1;
    }
    if (!best || bests * s * s <= d->area) goto out; /* a better grid was found before */
    for (int b = qh = qt = 0; b < nb; b++)
        if (lab[b] == best) q[qt++] = b;
    while (qh < qt) { /* fill the bounding box with the uniform blocks reachable from the group */
        int b = q[qh++], bx = b % nx, by = b / nx;
        int nbr[4] = {bx > bx0 ? b - 1 : -1, bx < bx1 ? b + 1 : -1, by > by0 ? b - nx : -1, by < by1 ? b + nx : -1};
        for (int k = 0; k < 4; k++)
            if (nbr[k] >= 0 && u[nbr[k]] && lab[nbr[k]] != best) lab[nbr[k]] = best, q[qt++] = nbr[k];
    }
    d->found = 1, d->s = s, d->area = bests * s * s, d->y0 = oy + by0 * s, d->y1 = oy + (by1 + 1) * s - 1;
    for (int by = by0; by <= by1; by++) {
        int lo = -1, hi = -1;
        for (int bx = bx0; bx <= bx1; bx++)
            if (lab[by * nx + bx] == best) lo = lo < 0 ? bx : lo, hi = bx;
        for (int y = oy + by * s; y < oy + by * s + s; y++)
            d->minl[y - d->y0] = ox + lo * s, d->maxl[y - d->y0] = ox + hi * s + s - 1;
    }
out:
    free(u), free(st), free(mk), free(ve), free(he), free(q), free(lab);
}

static uint8_t divs[65][10]; /* divs[L]: the sizes 4..32 that divide L, 0-terminated */
static pthread_once_t divs_once = PTHREAD_ONCE_INIT;
static void init_divs(void)
{
    for (int L = 4; L <= 64; L++)
        for (int s = 4, k = 0; s <= MIN(32, L); s++)
            if (L % s == 0) divs[L][k++] = s;
}

/* Runs of equal pixels bounded by colour changes, whose length is a multiple of
 * s, vote for the residue (start mod s) they begin at; a mosaic piles its votes
 * on one residue across and one down. The likeliest sizes and offsets are then
 * evaluated on the picture. */
static void detect(const uint8_t *img, int w, int h, Det *d)
{
    int votes[2][33][32], score[33] = {0}, off[33][2][2];
    uint16_t *run = malloc((size_t)w * h * sizeof *run); /* run[i]: pixels from i on in its row equal to it */
    int *top = calloc(w, sizeof *top);                   /* where the run down each column began */
    memset(votes, 0, sizeof votes);
    pthread_once(&divs_once, init_divs);
    d->found = d->area = 0;
    for (int y = 0; run && top && y < h; y++)
        for (int x = w - 1, i = y * w + x; x >= 0; x--, i--)
            run[i] = x < w - 1 && !memcmp(img + (size_t)i * 3, img + (size_t)i * 3 + 3, 3) ? run[i + 1] + 1 : 1;
    for (int y = 0; run && top && y <= h; y++) {
        const uint8_t *row = img + (size_t)y * w * 3;
        for (int r = 0, x = 1; y < h && x <= w; x++) /* runs along the row */
            if (x == w || !same(row + x * 3, row + r * 3)) {
                if (r > 0 && x < w && x - r >= 4 && x - r <= 64)
                    for (const uint8_t *s = divs[x - r]; *s; s++) votes[0][*s][r % *s]++;
                r = x;
            }
        for (int x = 0; y > 0 && x < w; x++) /* runs down the columns that end above this row */
            if (y == h || !same(row + x * 3, img + ((size_t)top[x] * w + x) * 3)) {
                int r = top[x];
                if (r > 0 && y < h && y - r >= 4 && y - r <= 64)
                    for (const uint8_t *s = divs[y - r]; *s; s++) votes[1][*s][r % *s]++;
                top[x] = y;
            }
    }
    for (int s = 4; s <= 32; s++) {
        int ex = 0, tot = 0;
        for (int dir = 0; dir < 2; dir++) {
            int *v = votes[dir][s], *o = off[s][dir], sum = 0;
            o[0] = 0;
            for (int r = 0; r < s; r++) sum += v[r], o[0] = v[r] > v[o[0]] ? r : o[0];
            o[1] = o[0] ? 0 : 1;
            for (int r = 0; r < s; r++) o[1] = r != o[0] && v[r] > v[o[1]] ? r : o[1];
            if (v[o[1]] * 2 < v[o[0]] || v[o[1]] * s < 2 * sum) o[1] = o[0]; /* no strong second guess */
            ex += v[o[0]] - sum / s, tot += v[o[0]];
        }
        score[s] = tot >= 8 ? ex * s : 0;
    }
    for (int tries = 0; run && top && tries < 3; tries++) {
        int s = 0;
        for (int c = 4; c <= 32; c++)
            if (score[c] > 0 && (!s || score[c] > score[s])) s = c;
        if (!s) break;
        score[s] = 0;
        for (int k = 0; k < 4; k++)
            if (((k & 1) == 0 || off[s][0][1] != off[s][0][0]) && ((k >> 1) == 0 || off[s][1][1] != off[s][1][0]))
                eval_grid(img, run, w, h, s, off[s][0][k & 1], off[s][1][k >> 1], d);
    }
    free(run), free(top);
}

/* ---------- exports ---------- */
void DllInit(void)
{
    LOCK();
    start_thread_locked();
    UNLOCK();
}

void DllFinalize(void)
{
    LOCK();
    int started = thr_started, n = nfrags;
    Avi *a = vid;
    Frag *f = frags;
    quit = 1, playing = thr_started = 0, vid = NULL, frags = NULL, nfrags = 0;
    close_gen++, out_gen++, gen++;
    if (started) pthread_cond_broadcast(&cv);
    UNLOCK();
    if (started) pthread_join(thr, NULL);
    avi_put(a);
    for (int i = 0; i < n; i++) avi_put(f[i].a);
    free(f);
}

void DllMainSetCallback1(Callback1 c) { cb1 = c; }
void DllMainSetCallback2(Callback2 c) { cb2 = c; }
void DllMainSetCallback3(Callback3 c) { cb3 = c; }
void DllMainSetCallback4(Callback4 c) { cb4 = c; }

void DllMainOpen(const char *filename)
{
    Avi *a = avi_open(filename);
    LOCK();
    Avi *old = vid;
    vid = a, cur = loop_a = loop_b = playing = 0, last_shown = -1;
    gen++, close_gen++;
    UNLOCK();
    avi_put(old);
}

void DllMainCloseRequest(void)
{
    LOCK();
    Avi *old = vid;
    vid = NULL, playing = 0;
    gen++, close_gen++;
    UNLOCK();
    avi_put(old);
}

void DllMainGetVideoInfo(STVideoInfo *info)
{
    Avi *a = info ? vid_get(NULL, NULL) : NULL;
    if (info) memset(info, 0, sizeof *info);
    if (!a) return;
    info->Duration = avi_duration(a), info->Width = a->w, info->Height = a->h;
    info->TimeBaseNum = a->scale, info->TimeBaseDen = a->rate, info->ImageSize = bmp_size(a->w, a->h);
    avi_put(a);
}

void DllMainGetDispData2(int64_t *pts, unsigned char *image1, unsigned char *image2, int imageSize, int kyosei)
{
    LOCK();
    Avi *a = vid;
    int i = cur, skip = !kyosei && i == last_shown && gen == last_gen;
    if (a) a->refs++;
    last_shown = i, last_gen = gen;
    UNLOCK();
    if (pts) *pts = a ? idx_pts(a, i) : 0;
    if (!a) return;
    int64_t p = idx_pts(a, i);
    size_t fs = (size_t)a->w * a->h * 3;
    uint8_t *f = skip ? NULL : malloc(fs), *g = skip ? NULL : malloc(fs);
    if (f && g) {
        avi_read(a, i, f);
        to_bmp(image1, imageSize, f, a->w, a->h);
        if (image2 && !frag_frame(p, a->w, a->h, g)) { /* an open fragment first, else removal */
            int there = 1;
            Callback2 c2 = cb2;
            memcpy(g, f, fs);
            if (c2) there = 0, c2(p, &there);
            if (there) remove_by_callback(p, g, a->w, a->h);
        }
        to_bmp(image2, imageSize, g, a->w, a->h);
    }
    free(f), free(g);
    avi_put(a);
}

void DllMainNextFrameRequest(void)
{
    LOCK();
    playing = 0;
    if (vid && cur < vid->n - 1) cur++;
    UNLOCK();
}

void DllMainPauseRequest(void)
{
    LOCK();
    playing = 0;
    UNLOCK();
}

void DllMainLoopRequest(int64_t startUtime, int64_t endUtime)
{
    LOCK();
    if (vid) {
        start_thread_locked();
        loop_a = pts_idx(vid, startUtime), loop_b = MAX(loop_a, pts_idx(vid, endUtime));
        cur = loop_a, playing = restart = 1;
        pthread_cond_broadcast(&cv);
    }
    UNLOCK();
}

void DllMainOneFrameRequest(int64_t startUtime)
{
    LOCK();
    playing = 0;
    if (vid) cur = pts_idx(vid, startUtime);
    UNLOCK();
}

void DllMainScanRequest(void)
{
    STMosaicInfo mi = {0};
    unsigned cg, og;
    Avi *a = vid_get(&cg, &og);
    if (a) {
        int isz = bmp_size(a->w, a->h);
        uint8_t *f = malloc((size_t)a->w * a->h * 3), *bmp = malloc(isz);
        for (int64_t t = 0; f && bmp && t < avi_duration(a) && live(cg, og); t += 4000000) {
            int i = pts_idx(a, t);
            avi_read(a, i, f);
            to_bmp(bmp, isz, f, a->w, a->h);
            if (cb1) cb1(TARGET_SCAN, idx_pts(a, i), &mi, NULL, NULL, bmp, isz);
        }
        free(f), free(bmp);
        avi_put(a);
    }
    memset(&mi, 0, sizeof mi);
    if (cb1) cb1(TARGET_SCAN, -1, &mi, NULL, NULL, NULL, 0);
}

void DllMainDetectRequest(int64_t startUtime, int64_t endUtime)
{
    STMosaicInfo mi;
    unsigned cg, og;
    Avi *a = vid_get(&cg, &og);
    if (a) {
        uint8_t *f = malloc((size_t)a->w * a->h * 3);
        Det d = {0, 0, 0, 0, 0, malloc(a->h * sizeof(int)), malloc(a->h * sizeof(int))};
        for (int i = pts_idx(a, startUtime); f && d.minl && d.maxl && i <= pts_idx(a, endUtime) && live(cg, og); i++) {
            avi_read(a, i, f);
            detect(f, a->w, a->h, &d);
            memset(&mi, 0, sizeof mi);
            mi.MosaicNum = i, mi.MinY = mi.MaxY = -1;
            if (d.found) {
                mi.MinY = d.y0, mi.MaxY = d.y1, mi.CycleX = mi.CycleY = d.s;
                mi.MinlinesSize = mi.MaxlinesSize = d.y1 - d.y0 + 1, mi.MinlinesPtr = d.minl, mi.MaxlinesPtr = d.maxl;
            }
            if (cb1) cb1(TARGET_ALL, idx_pts(a, i), &mi, mi.MinlinesPtr, mi.MaxlinesPtr, NULL, 0);
        }
        free(f), free(d.minl), free(d.maxl);
        avi_put(a);
    }
    memset(&mi, 0, sizeof mi);
    mi.MinY = mi.MaxY = -1;
    if (cb1) cb1(TARGET_ALL, -1, &mi, NULL, NULL, NULL, 0);
}

void DllMainPreview(int64_t pts, unsigned char *image1, int imageSize, int width, int height)
{
    (void)width, (void)height; /* the video's own size is used */
    Avi *a = vid_get(NULL, NULL);
    uint8_t *f = a ? malloc((size_t)a->w * a->h * 3) : NULL;
    if (f) {
        int i = pts_idx(a, pts);
        avi_read(a, i, f);
        remove_by_callback(idx_pts(a, i), f, a->w, a->h);
        to_bmp(image1, imageSize, f, a->w, a->h);
    }
    free(f);
    avi_put(a);
}

void DllMainCompRequest2(const char *fileName, int64_t startUtime, int64_t endUtime, int minX, int minY, int maxX,
                         int maxY)
{
    unsigned cg, og;
    Avi *a = vid_get(&cg, &og);
    if (!a) return;
    int i0 = pts_idx(a, startUtime), i1 = MAX(i0, pts_idx(a, endUtime)), i = i0;
    uint8_t *f = malloc((size_t)a->w * a->h * 3);
    AviW *o = f ? aviw_open(fileName, a) : NULL;
    if (o) {
        for (; i <= i1 && live(cg, og); i++) {
            avi_read(a, i, f);
            remove_by_callback(idx_pts(a, i), f, a->w, a->h);
            aviw_frame(o, f);
        }
        aviw_close(o);
        if (i <= i1) { /* cancelled: no fragment */
            char *path = fixpath(fileName);
            unlink(path);
            free(path);
        } else if (cb3) {
            int64_t sp = idx_pts(a, i0), ep = idx_pts(a, i1);
            cb3(sp / 1000, ep / 1000, sp, ep, fileName, minX, minY, maxX, maxY);
        }
    }
    free(f);
    avi_put(a);
}

void DllFFmpegOutput(const char *inputVideo, const char *outputVideo)
{
    STMosaicInfo mi = {0};
    unsigned og;
    LOCK();
    og = out_gen;
    UNLOCK();
    Avi *a = avi_open(inputVideo);
    if (a) {
        int isz = bmp_size(a->w, a->h);
        uint8_t *f = malloc((size_t)a->w * a->h * 3), *bmp = malloc(isz);
        AviW *o = f && bmp ? aviw_open(outputVideo, a) : NULL;
        for (int i = 0; o && i < a->n && live(~0u, og); i++) { /* only DllOutputCloseRequest cancels */
            int64_t p = idx_pts(a, i);
            if (!frag_frame(p, a->w, a->h, f)) avi_read(a, i, f);
            aviw_frame(o, f);
            to_bmp(bmp, isz, f, a->w, a->h);
            if (cb1) cb1(TARGET_FINALOUTPUT, p, &mi, NULL, NULL, bmp, isz);
        }
        if (o) aviw_close(o);
        free(f), free(bmp);
        avi_put(a);
    }
    memset(&mi, 0, sizeof mi);
    if (cb1) cb1(TARGET_FINALOUTPUT, -1, &mi, NULL, NULL, NULL, 0);
}

void DllOutputCloseRequest(void)
{
    LOCK();
    out_gen++;
    UNLOCK();
}

static int frag_find_locked(int64_t id)
{
    for (int i = 0; i < nfrags; i++)
        if (frags[i].id == id) return i;
    return -1;
}

void DllGetFragInfo(int *numberOfFrag)
{
    LOCK();
    if (numberOfFrag) *numberOfFrag = nfrags;
    UNLOCK();
}

void DllFragOpen(const char *fileName, int64_t fragmentID, int64_t startPts, int64_t endPts, int minX, int minY,
                 int maxX, int maxY)
{
    (void)minX, (void)minY, (void)maxX, (void)maxY;
    LOCK();
    int have = frag_find_locked(fragmentID) >= 0;
    UNLOCK();
    Avi *a = have ? NULL : avi_open(fileName);
    if (!a) return;
    LOCK();
    Frag *nf = frag_find_locked(fragmentID) < 0 ? realloc(frags, (nfrags + 1) * sizeof *frags) : NULL;
    if (nf) frags = nf, frags[nfrags++] = (Frag){fragmentID, startPts, endPts, a}, a = NULL, gen++;
    UNLOCK();
    avi_put(a);
}

void DllFragCloseRequest(int64_t fragmentID)
{
    Avi *a = NULL;
    LOCK();
    int i = frag_find_locked(fragmentID);
    if (i >= 0) {
        a = frags[i].a, nfrags--, gen++;
        memmove(frags + i, frags + i + 1, (nfrags - i) * sizeof *frags);
    }
    UNLOCK();
    avi_put(a);
}

void DllFragCheckAlreadyOpened(int64_t fragmentID, int *isAlreadyOpened)
{
    LOCK();
    if (isAlreadyOpened) *isAlreadyOpened = frag_find_locked(fragmentID) >= 0;
    UNLOCK();
}
