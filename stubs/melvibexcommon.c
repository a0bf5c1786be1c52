/* Shared core of the two Melvibex stand-in boards (melvibexboard.c, melvibexcevaboard.c): the
   board's console on a pty (ptyboard.h). It takes "dsp dps 0xAABBSSPP [values]" lines (AA command,
   BB item, SS 00 write or 01/03 read, PP profile or index), keeps every written value, answers
   reads from that state and ends each reply with the "MN> " prompt. Values in replies are hex, each
   followed by a space. The managers read one more time after the prompt (and twice after "mon"),
   and Mono's SerialPort.ReadExisting waits for a byte when none is there, so a byte always follows. */
#include <math.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include "melvibexcommon.h"
#include "ptyboard.h"

static const struct mvboard *B;
static unsigned fReg[16][16][16][8]; /* [command][item][profile][value] */
static unsigned char fCnt[16][16][16];
static char fOut[8192];
static int fLen;

static void out(const char *fmt, ...)
{
    va_list ap;
    va_start(ap, fmt);
    fLen += vsnprintf(fOut + fLen, sizeof fOut - fLen, fmt, ap);
    va_end(ap);
}

static unsigned fx(double db, double q) { return (unsigned)(pow(10, db / 20) * q); }
static double db(double lin) { return 20 * log10(lin > 1e-9 ? lin : 1e-9); }

static void put(int a, int b, int p, int n, const unsigned *v)
{
    memcpy(fReg[a][b][p], v, n * sizeof *v);
    fCnt[a][b][p] = n;
}

/* A fresh board: flat gains, mild compressors, crossovers and bands on the program's tables. */
static void init(void)
{
    static const unsigned lrFc[] = { 100, 250, 2500, 2500, 250, 400, 400 };
    static const unsigned bellFc[] = { 63, 125, 250, 500, 1000, 2000, 4000, 8000, 12500, 16000 };
    unsigned g = fx(0, B->qg);
    for (int p = 0; p < 16; p++)
    {
        for (int k = 0; k < 6; k++)
            put(2, k, p, 1, (unsigned[]){ k < 2 ? g : 0 }); /* in/out gain, band bypasses, EQ position */
        for (int k = 1; k < 5; k++)
            put(3, k, p, 6, (unsigned[]){ 2, 50, g, fx(-8.0 - 2 * k, B->qt), k < 4 ? k + 1 : 2, 0 });
        for (int k = 1; k < 7; k++)
            put(4, k, p, 3, (unsigned[]){ g, (k & 1) ^ B->ceva, 0 });
        for (int k = 0; k < 7; k++)
            put(5, k, p, 3, (unsigned[]){ lrFc[k], k & 1, 0 });
        for (int k = 1; k < 11; k++)
            put(6, k, p, 4, (unsigned[]){ g, bellFc[k - 1], (unsigned)B->qg, 0 });
        for (int k = 0; k < 2; k++)
            put(8, k, p, 4, (unsigned[]){ g, k ? 10000 : 100, (unsigned)B->qg, 0 });
        for (int k = 0; k < 5; k++)
            put(7, k, p, 1, (unsigned[]){ k < 4 ? g : 0 });
    }
    put(0, 0, 0, 1, (unsigned[]){ 3 }); /* configuration mode 4.1 */
    put(0, 1, 0, 1, (unsigned[]){ 1 }); /* DPS enabled */
    put(0, 2, 0, 1, (unsigned[]){ 0 }); /* meters off */
    put(0, 6, 0, 1, (unsigned[]){ g }); /* user gain */
    put(0, 9, 0, 1, (unsigned[]){ 0 }); /* AGC modes */
    put(0, 10, 0, 1, (unsigned[]){ 0 });
    for (int k = 0; k < 6; k++)
        put(1, k, 0, 1, (unsigned[]){ k + 1 }); /* noise gate */
    for (int i = 0; i < 6; i++)
    {
        unsigned v[8] = { 0 };
        v[i] = 0x8000000; /* pre-mixer i takes input i at 100 % */
        put(9, 0, i, 8, v);
        put(9, 1, i, 6, v);
        put(10, i, 0, 1, (unsigned[]){ 0 }); /* delays in ms */
    }
}

static void header(void)
{
    static const char *modes[] = { "MN2PT0", "MN2PT1", "MN4PT0", "MN4PT1" };
    out("#DPS#%s#\r\n", B->ceva ? "CEVA" : modes[fReg[0][0][0][0] & 3]);
}

static void row(const unsigned *v, int n)
{
    for (int i = 0; i < n; i++)
        out("%x ", v[i]);
    out("\r\n");
}

/* A read's answer: "R1:<address>:" with the first six values, then all values six to a row. */
static void values(unsigned addr, const unsigned *v, int n)
{
    out("R1:%08x:", addr);
    row(v, n < 6 ? n : 6);
    for (int i = 0; i < n; i += 6)
        row(v + i, n - i < 6 ? n - i : 6);
}

/* Profile p's parameters as the managers' GetChannelData reads them: 13 rows, a label, 3 rows. */
static void channel(int p)
{
    static const unsigned char rows[17][5] = { { 0x20 }, { 0x31 }, { 0x32 }, { 0x33 },
        { 0x41, 0x42, 0x43, 0x44 }, { 0x50, 0x51, 0x52, 0x53, 0x54 }, { 0x61, 0x62 }, { 0x63, 0x64 },
        { 0x65, 0x66 }, { 0x67, 0x68 }, { 0x69, 0x6a }, { 0x80, 0x81 }, { 0x21, 0x22, 0x23, 0x24, 0x25 },
        { 0 }, { 0x34 }, { 0x45, 0x46, 0x55, 0x56 }, { 0x70, 0x71, 0x72, 0x73, 0x74 } }; /* 0xAB: command A, item B */
    static const int width[16] = { [2] = 1, [3] = 6, [4] = 3, [5] = 3, [6] = 4, [7] = 1, [8] = 4 };
    header();
    out("Ch%d\r\n", p);
    for (int r = 0; r < 17; r++)
    {
        if (!rows[r][0])
            out("SW");
        for (int j = 0; j < 5 && rows[r][j]; j++)
            for (int i = 0, a = rows[r][j] >> 4; i < width[a]; i++)
                out("%x ", fReg[a][rows[r][j] & 15][p][i]);
        out("\r\n");
    }
}

/* Meters of profile p: a test tone whose level drifts between -32 and -8 dBFS passes the input
   gain, the three band compressors and the stereo-widener compressor of that profile. */
static void meters(unsigned addr, int p)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    double t = ts.tv_sec + ts.tv_nsec * 1e-9;
    int on = fReg[0][2][0][0], dps = fReg[0][1][0][0];
    header();
    for (int ch = 0; ch < 2; ch++)
    {
        double in = -20 + 12 * sin(t * 1.3 + ch) + db(fReg[2][0][p][0] / B->qg), o = in, gr[4];
        for (int k = 0; k < 4; k++)
        {
            unsigned *c = fReg[3][k + 1][p];
            double over = in - db(c[3] / B->qt);
            gr[k] = dps && over > 0 ? over * (1 - 1.0 / (c[4] ? c[4] : 1)) : 0;
            if (k < 3 && dps)
                o += (db(c[2] / B->qg) - gr[k]) / 3;
        }
        if (fReg[7][4][p][0])
            gr[3] = 0; /* stereo widener bypassed */
        if (dps)
            o += db(fReg[2][1][p][0] / B->qg) + db(fReg[0][6][0][0] / B->qg);
        unsigned m[6] = { on ? fx(in, B->qg) : 0, on ? fx(o, B->qg) : 0 };
        for (int k = 0; k < 4; k++)
            m[k + 2] = fx(on ? -gr[k] : 0, B->qr);
        out("R%d:%08x:", ch + 1, addr);
        row(m, 6);
    }
}

static void sendall(int fd, const char *s, int n)
{
    for (int k; n > 0 && (k = write(fd, s, n)) > 0; s += k, n -= k)
        ;
}

static void handle(int fd, char *line)
{
    if (!*line)
        return;
    fprintf(stderr, "%s: %s\n", B->name, line);
    char *tok[12];
    int nt = 0;
    for (char *s = strtok(line, " \t"); s && nt < 12; s = strtok(0, " \t"))
        tok[nt++] = s;
    fLen = 0;
    unsigned addr = nt > 2 ? strtoul(tok[2], 0, 16) : 0, a = addr >> 24, b = addr >> 16 & 255;
    unsigned s = addr >> 8 & 255, p = addr & 255;
    if (nt < 3 || strcmp(tok[0], "dsp") || strcmp(tok[1], "dps") || a > 15 || b > 15 || p > 15)
        out("ERR unknown command\r\n");
    else if (s == 0 && nt > 3)
    {
        for (int i = 0; i < nt - 3 && i < 8; i++)
            fReg[a][b][p][i] = strtoul(tok[3 + i], 0, 16);
        fCnt[a][b][p] = nt - 3 < 8 ? nt - 3 : 8;
        out("OK\r\n");
    }
    else if ((s == 1 && a == 0 && b == 4 && p == 0) || (s == 3 && a == 1 && b == 6)) /* noise gate */
    {
        static const char *ng[] = { "ATTACK", "RELEASE", "THRESHOLD", "FLOOR", "HOLD", "HYSTERESIS" };
        unsigned v[6];
        header();
        for (int i = 0; i < 6; i++)
        {
            v[i] = fReg[1][i][0][0];
            if (a == 0) /* the 4.1 read names the values on three lines first */
                out("NOISE GATE %s[%x]%s", ng[i], v[i], i & 1 ? "\r\n" : " ");
        }
        values(addr, v, 6);
    }
    else if (s == 1 && a == 0 && b == 4)
        channel(p);
    else if (s == 1 && a == 0 && b == 5)
        meters(addr, p);
    else if (s == 1)
    {
        header();
        values(addr, fReg[a][b][p], fCnt[a][b][p]);
    }
    else
        out("ERR unknown command\r\n");
    out("MN> ");
    sendall(fd, fOut, fLen);
}

int mv_run(int argc, char **argv, const struct mvboard *b)
{
    B = b;
    if (argc != 2)
    {
        fprintf(stderr, "usage: %s /dev/ttyUSB<n>\n", b->name);
        return 2;
    }
    int fd = ptyboard_open(argv[1]);
    if (fd < 0)
        return 1;
    init();
    char line[1024], buf[256];
    int n = 0, k;
    while ((k = read(fd, buf, sizeof buf)) > 0)
        for (int i = 0; i < k; i++)
        {
            if (buf[i] == '\r' || buf[i] == '\n')
            {
                line[n] = 0;
                handle(fd, line);
                n = 0;
            }
            else if (n < (int)sizeof line - 1)
                line[n++] = buf[i];
            /* "mon" comes with no line end (and may follow a line a closed client left unended).
               The manager reads once for the reply to arrive and once more to take it, so a second
               byte follows after a pause. */
            if (n >= 3 && !memcmp(line + n - 3, "mon", 3))
            {
                fprintf(stderr, "%s: mon\n", B->name);
                sendall(fd, "\r\nMN> ", 6);
                usleep(50000);
                sendall(fd, "", 1);
                n = 0;
            }
        }
    perror(b->name);
    return 1;
}
