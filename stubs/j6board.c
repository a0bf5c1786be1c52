/* Stand-in for a Jacinto 6 (TI) board running the APPE DPS data pipe, as Jacinto6Manager.cs speaks to it
   over TCP. Usage: j6board [port]   (listens on 127.0.0.1, port default 5000 = Settings Jacinto6Port).
   Every packet starts with the 17-byte J6DataPacketHeader, packed, little-endian except dataLength2;
   dataLength counts the bytes after itself. Subfunction 201 (set) carries payloadSize, enable, globalBypass
   and four 221-byte DpsJ6ParamBlocks: the board keeps them (delays included), logs each changed field to
   stderr and answers with a 20-byte status packet. Subfunction 200 (get, from the main connection or the
   meters one) is answered with header, enable, globalBypass and the four blocks (so the blocks start at
   offset 25, the manager's fBlockOffset), in two segments 20 ms apart; each compressor's maxGR bytes then
   hold its gain reduction in hundredths of dB, computed from that block's input gain, threshold, ratio and
   bypass for a moving test signal. */
#include <math.h>
#include <netinet/in.h>
#include <poll.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <time.h>
#include <unistd.h>

#define BLK 221
#define SETLEN (17 + 12 + 4 * BLK)
#define NCL 32

struct F { const char *n; int sz; };
static const struct F U16[] = {{"", 2}, {0}}, U8[] = {{"", 1}, {0}},
    CMP[] = {{".attack", 2}, {".release", 2}, {".makeupGain", 2}, {".threshold", 2}, {".ratioIndex", 2},
             {".maxGR_A", 1}, {".maxGR_B", 1}, {".bypass", 1}, {0}},
    CSW[] = {{".attack", 2}, {".release", 2}, {".makeupGain", 2}, {".threshold", 2}, {".ratioIndex", 2},
             {".maxGR", 1}, {".bypass", 1}, {0}},
    SHF[] = {{".gain", 2}, {".isLowShelf", 1}, {".bypass", 1}, {0}},
    LRF[] = {{".frequency", 2}, {".isLowPass", 1}, {".bypass", 1}, {0}},
    BEL[] = {{".gain", 2}, {".frequency", 2}, {".Q", 2}, {".bypass", 1}, {0}};
/* DpsJ6ParamBlock in field order */
static const struct { const char *n; const struct F *t; int cnt; } G[] = {
    {"sampleRate", U16, 1}, {"inputGain", U16, 1}, {"compressor", CMP, 3}, {"shelfFilter", SHF, 4},
    {"lowCutFilter", LRF, 1}, {"LRFilter", LRF, 4}, {"bellFilter", BEL, 12}, {"userGain", U16, 1},
    {"outputGain", U16, 1}, {"bypassMultiband", U8, 1}, {"bypassHighBand", U8, 1}, {"bypassMidBand", U8, 1},
    {"userEqPosition", U8, 1}, {"compressorSw", CSW, 1}, {"shelfFilterSwLo", SHF, 1},
    {"shelfFilterSwHi", SHF, 1}, {"xoverSwLo", LRF, 1}, {"xoverSwHi", LRF, 1}, {"lowGainSw", U16, 1},
    {"midGainSw", U16, 1}, {"mGainSw", U16, 1}, {"sGainSw", U16, 1}, {"bypassSw", U8, 1},
    {"noiseGateRelease", U16, 1}, {"noiseGateHysteresis", U16, 1}, {"noiseGateFloor", U16, 1},
    {"noiseGateThreshold", U16, 1}, {"noiseGateHold", U8, 1}, {"delayA", U16, 1}, {"delayB", U16, 1}, {0}};

static unsigned char fBlk[4][BLK];
static unsigned fEnable = 1, fBypass = 0;
static int fSets;

/* k-th field of the block: its name, size and offset; -1 past the end */
static int field(int k, char *name, int *sz)
{
    int off = 0;
    for (int g = 0; G[g].n; g++)
        for (int c = 0; c < G[g].cnt; c++)
            for (const struct F *f = G[g].t; f->n; off += f->sz, f++)
                if (k-- == 0)
                {
                    if (G[g].cnt > 1) sprintf(name, "%s%d%s", G[g].n, c + 1, f->n);
                    else sprintf(name, "%s%s", G[g].n, f->n);
                    *sz = f->sz;
                    return off;
                }
    return -1;
}

static unsigned get(const unsigned char *b, int off, int sz) { return sz == 1 ? b[off] : b[off] | b[off + 1] << 8; }
static void put(unsigned char *b, int off, int sz, unsigned v) { b[off] = v; if (sz == 2) b[off + 1] = v >> 8; }

static int find(const char *name, int *sz)
{
    char n[48];
    int off;
    for (int k = 0; (off = field(k, n, sz)) >= 0; k++)
        if (!strcmp(n, name)) return off;
    fprintf(stderr, "j6board: no field %s\n", name);
    exit(1);
}

static unsigned val(const unsigned char *b, const char *name) { int sz, off = find(name, &sz); return get(b, off, sz); }

/* Factory tuning the board boots with: 0 dB gains, 2:1 ratios, table frequencies */
static void defaults(unsigned char *b)
{
    const char *d = "sampleRate=44100 userGain=1000 userEqPosition=1 lowCutFilter.frequency=100 "
        "LRFilter1.frequency=200 LRFilter1.isLowPass=1 LRFilter2.frequency=2000 LRFilter3.frequency=2000 "
        "LRFilter3.isLowPass=1 LRFilter4.frequency=200 shelfFilter1.isLowShelf=1 shelfFilter3.isLowShelf=1 "
        "shelfFilterSwLo.isLowShelf=1 xoverSwLo.frequency=200 xoverSwLo.isLowPass=1 xoverSwHi.frequency=200 "
        "compressor1.threshold=3162 compressor2.threshold=1778 compressor3.threshold=1000 "
        "compressorSw.threshold=3162 bypassSw=1 noiseGateRelease=20 noiseGateHysteresis=100 "
        "noiseGateFloor=10 noiseGateThreshold=99 noiseGateHold=5 bellFilter1.frequency=28 bellFilter2.frequency=63 "
        "bellFilter3.frequency=125 bellFilter4.frequency=250 bellFilter5.frequency=500 bellFilter6.frequency=1000 "
        "bellFilter7.frequency=2000 bellFilter8.frequency=4000 bellFilter9.frequency=8000 "
        "bellFilter10.frequency=12500 bellFilter11.frequency=800 bellFilter12.frequency=900 ";
    char n[48];
    int sz, off, used;
    unsigned v;
    for (int k = 0; (off = field(k, n, &sz)) >= 0; k++)
        put(b, off, sz, strstr(n, "ain") && sz == 2 ? 100 : strstr(n, ".ratio") ? 20 : strstr(n, ".attack") ? 2 :
            strstr(n, ".release") ? 20 : strstr(n, ".Q") ? 10 : 0);
    while (sscanf(d, "%47[^=]=%u %n", n, &v, &used) == 2)
    {
        off = find(n, &sz);
        put(b, off, sz, v);
        d += used;
    }
}

/* Gain reduction of compressor c (hundredths of dB, 0..255) for a signal at lvl dBFS */
static int gr(const unsigned char *b, const char *c, double lvl)
{
    char n[48];
    sprintf(n, "%s.bypass", c);
    if (val(b, n) || fBypass || !fEnable) return 0;
    sprintf(n, "%s.threshold", c);
    double thr = val(b, n) / 10000.0;
    sprintf(n, "%s.ratioIndex", c);
    double r = val(b, n) / 10.0, g = (lvl - 20 * log10(thr > 0 ? thr : 1)) * (1 - 1 / (r < 1 ? 1 : r)) * 100;
    return g < 0 ? 0 : g > 255 ? 255 : (int)g;
}

static void header(unsigned char *o, int total, int len2, int sub)
{
    memset(o, 0, 17);
    put(o, 0, 2, total - 4);
    o[4] = 7;     /* APPE_DATA_PIPE_DPS_INSTANCE_ID */
    o[8] = 241;   /* APPE_OPCODE_PROCESS_CTRL */
    o[11] = len2 >> 8;
    o[12] = len2; /* big-endian */
    o[13] = 90;   /* APPE_FUNCTION_CODE_DPS_GET_SET_CTRL */
    o[14] = sub;
    o[16] = 1;    /* APPE_PIPE_TYPE_DATA_PIPE */
}

static void sendall(int fd, const unsigned char *p, int n)
{
    for (int w; n > 0 && (w = send(fd, p, n, MSG_NOSIGNAL)) > 0; p += w, n -= w) ;
}

static void ack(int fd, int sub, int failed)
{
    unsigned char o[20] = {0};
    header(o, 20, 2, sub);
    o[19] = failed; /* cmdStatus: 0 success, 1 failure */
    sendall(fd, o, 20);
}

static void status(int fd)
{
    unsigned char o[25 + 4 * BLK];
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    double t = ts.tv_sec + ts.tv_nsec * 1e-9;
    header(o, sizeof o, sizeof o - 15, 200);
    put(o, 17, 2, fEnable);
    put(o, 19, 2, 0);
    put(o, 21, 2, fBypass);
    put(o, 23, 2, 0);
    for (int p = 0; p < 4; p++)
    {
        unsigned char *b = o + 25 + p * BLK;
        memcpy(b, fBlk[p], BLK);
        for (int ch = 0; ch < 2; ch++)
        {
            /* test signal: -14 dBFS +-12 dB, 2.5 s period, right channel a quarter period later */
            double lvl = 20 * log10(val(b, "inputGain") / 100.0 + 1e-9) - 14 + 12 * sin(2 * M_PI * t / 2.5 + ch * M_PI / 2);
            char n[48], c[16];
            for (int i = 1; i <= 3; i++)
            {
                int sz;
                sprintf(c, "compressor%d", i);
                sprintf(n, "%s.maxGR_%c", c, 'A' + ch);
                put(b, find(n, &sz), 1, gr(b, c, lvl));
            }
            if (ch == 0)
            {
                int sz;
                put(b, find("compressorSw.maxGR", &sz), 1, val(b, "bypassSw") ? 0 : gr(b, "compressorSw", lvl));
            }
        }
    }
    /* the reply leaves in two TCP segments, the header first, as a board's network stack may send it */
    sendall(fd, o, 25);
    nanosleep(&(struct timespec){0, 20000000}, NULL);
    sendall(fd, o + 25, sizeof o - 25);
}

static void set(int fd, const unsigned char *p)
{
    unsigned en = get(p, 21, 2) | get(p, 23, 2) << 16, by = get(p, 25, 2) | get(p, 27, 2) << 16;
    int changes = 0, sz, off;
    char n[48];
    fSets++;
    fprintf(stderr, "j6board: set #%d: payloadSize %u, enable %u, globalBypass %u\n", fSets, get(p, 17, 2), en, by);
    for (int q = 0; q < 4; q++)
    {
        const unsigned char *b = p + 29 + q * BLK;
        for (int k = 0; (off = field(k, n, &sz)) >= 0; k++)
        {
            unsigned was = get(fBlk[q], off, sz), now = get(b, off, sz);
            if (was == now || strstr(n, "maxGR")) continue;
            if (++changes <= 12)
            {
                double scale = strstr(n, "threshold") ? 1e4 : strstr(n, "userGain") || strstr(n, "Floor") ? 1e3 : 100;
                fprintf(stderr, "j6board:   preset%d.%s %u -> %u", q + 1, n, was, now);
                if (strstr(n, "ain") || strstr(n, "threshold") || strstr(n, "Floor"))
                    fprintf(stderr, " (%.2f dB)", 20 * log10(now / scale + 1e-9));
                fputc('\n', stderr);
            }
            put(fBlk[q], off, sz, now);
        }
    }
    if (changes > 12) fprintf(stderr, "j6board:   ... and %d more changed fields\n", changes - 12);
    fEnable = en;
    fBypass = by;
    ack(fd, 201, 0);
}

static void packet(int fd, int id, const unsigned char *p, int n, int *gets)
{
    if (p[4] != 7 || p[8] != 241 || p[13] != 90)
    {
        fprintf(stderr, "j6board: conn %d: unknown packet (instance %d, opcode %d, function %d)\n", id, p[4], p[8], p[13]);
        ack(fd, p[14], 1);
    }
    else if (p[14] == 201 && n == SETLEN) set(fd, p);
    else if (p[14] == 200)
    {
        if (++*gets % 200 == 1) fprintf(stderr, "j6board: conn %d: status request #%d\n", id, *gets);
        status(fd);
    }
    else
    {
        fprintf(stderr, "j6board: conn %d: refused subfunction %d, %d bytes\n", id, p[14], n);
        ack(fd, p[14], 1);
    }
}

int main(int argc, char **argv)
{
    int port = argc > 1 ? atoi(argv[1]) : 5000, one = 1, ids = 0, off, sz;
    char n[48];
    struct { int fd, len, id, gets; unsigned char buf[4096]; } cl[NCL];
    struct pollfd pf[NCL + 1];
    struct sockaddr_in a = {.sin_family = AF_INET, .sin_port = htons(port), .sin_addr.s_addr = htonl(INADDR_LOOPBACK)};

    for (int k = 0; (off = field(k, n, &sz)) >= 0; k++)
        if (off + sz > BLK) return 1;
    for (int q = 0; q < 4; q++) defaults(fBlk[q]);
    int ls = socket(AF_INET, SOCK_STREAM, 0);
    setsockopt(ls, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    if (bind(ls, (struct sockaddr *)&a, sizeof a) || listen(ls, 4))
    {
        perror("j6board: 127.0.0.1");
        return 1;
    }
    fprintf(stderr, "j6board: listening on 127.0.0.1:%d\n", port);
    for (int i = 0; i < NCL; i++) cl[i].fd = -1;
    for (;;)
    {
        pf[0] = (struct pollfd){ls, POLLIN, 0};
        for (int i = 0; i < NCL; i++) pf[i + 1] = (struct pollfd){cl[i].fd, POLLIN, 0};
        if (poll(pf, NCL + 1, -1) < 0) continue;
        if (pf[0].revents & POLLIN)
        {
            int fd = accept(ls, NULL, NULL), i = 0;
            while (i < NCL && cl[i].fd >= 0) i++;
            if (i == NCL) close(fd);
            else if (fd >= 0)
            {
                cl[i].fd = fd, cl[i].len = 0, cl[i].id = ++ids, cl[i].gets = 0;
                fprintf(stderr, "j6board: conn %d opened\n", ids);
            }
        }
        for (int i = 0; i < NCL; i++)
        {
            if (cl[i].fd < 0 || !pf[i + 1].revents) continue;
            int r = read(cl[i].fd, cl[i].buf + cl[i].len, sizeof cl[i].buf - cl[i].len), need = 0;
            if (r > 0)
                for (cl[i].len += r; cl[i].len >= 4; memmove(cl[i].buf, cl[i].buf + need, cl[i].len -= need))
                {
                    need = 4 + (int)(get(cl[i].buf, 0, 2) | get(cl[i].buf, 2, 2) << 16);
                    if (need < 17 || need > (int)sizeof cl[i].buf) { r = -2; break; }
                    if (cl[i].len < need) break;
                    packet(cl[i].fd, cl[i].id, cl[i].buf, need, &cl[i].gets);
                }
            if (r <= 0)
            {
                fprintf(stderr, "j6board: conn %d closed%s\n", cl[i].id, r == -2 ? " (bad packet length)" : "");
                close(cl[i].fd);
                cl[i].fd = -1;
            }
        }
    }
}
