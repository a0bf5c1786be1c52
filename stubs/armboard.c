/* Stand-in for the ARM DSP board that SerialArmManager (serial port) and DaltazaBridge
   (DaltazaBridge.dll) talk to: its command protocol, parameter table, presets and meters.
   Commands are 0xFF, a command byte and its operands; replies are computed from the state. */
#include <math.h>
#include <stdio.h>
#include <string.h>
#include <time.h>
#include "armboard.h"

enum { NPARAM = 116, VERSION = 170, INFO, NOTES };

/* Power-on table in ParamIndices order (gains are half-dB steps: 80 = 0 dB, 24 = 0 dB on shelves
   and bells, thresholds 104 = 0 dB; Fc/Q are FcArray/QArray indices). */
static const unsigned char kDefaults[NPARAM] = {
    3, 80, 24, 24, 84, 2, 10, 20, 80, 24, 24,
    24, 6, 7, 24, 6, 12, 24, 6, 17, 24, 6, 22, 24, 6, 27,
    24, 6, 32, 24, 6, 37, 24, 6, 42, 24, 6, 47, 24, 6, 52,
    17, 84, 2, 10, 20, 80, 84, 2, 10, 20, 80, 80,
    0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0,
    19, 24, 24, 84, 2, 10, 20, 80, 24, 24, 24, 24,
    20, 6, 60, 10, 40, 1, 10, 20, 30, 12, 10, 7, 11,
    0, 0, 39, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
    0, 1, 1, 0, 148, 158, 25 };
/* Firmware 4.3.2.0 (sent lowest field first), UCID 1. */
static const unsigned char kVersion[5] = { 0, 2, 3, 4, 1 };

static unsigned char P[256], fFrame[2 + NPARAM], fOut[4096];
static int fInit, fLen, fOutLen, fOutPos, fDps = 1, fSw = 1, fLevels = 1, fPreset, fSets, fStates;

static void put(int b)
{
    if (fOutLen < (int)sizeof fOut)
        fOut[fOutLen++] = (unsigned char)b;
}

static void putText(const char *s)
{
    int n = (int)strlen(s);
    put(n & 0xFF);
    put(n >> 8);
    while (*s)
        put(*s++);
}

static void info(char *s, int n)
{
    snprintf(s, n, "ARM board %d.%d.%d.%d UCID %d\nDPS %s, stereo wide %s, level meters %s, preset %d\n",
             kVersion[3], kVersion[2], kVersion[1], kVersion[0], kVersion[4],
             fDps ? "on" : "bypassed", fSw ? "on" : "bypassed", fLevels ? "on" : "off", fPreset);
}

static double dB(int idx, int zero)
{
    return (idx - zero) / 2.0;
}

static int level(double db)
{
    double v = 255 * pow(10, db / 20);
    return v > 255 ? 255 : (int)v;
}

/* Gain reduction in dB of a compressor with threshold/ratio parameters at t and t + 1. */
static double reduction(double in, int t)
{
    static const double ratio[] = { 1, 2, 3, 4, 6, 800 };
    double over = in - dB(P[t], 104);
    return over > 0 ? over * (1 - 1 / ratio[P[t + 1] % 6]) : 0;
}

/* Meters follow a slowly swelling programme level (per channel) through the stored settings. */
static int meter(int i)
{
    static const int agc[3] = { 4, 42, 47 }, makeup[3] = { 8, 46, 51 };
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    double t = ts.tv_sec + ts.tv_nsec / 1e9;
    double in = -12 + 10 * sin(1.6 * t + (i & 1) * 0.7) + dB(P[1], 80);
    if (i < 6)
        return fDps ? level(-reduction(in, agc[i / 2])) : 255;  /* gain: 255 = no reduction */
    if (i < 8) {
        double out = in;
        if (fDps)
            out += dB(P[makeup[0]], 80) - reduction(in, agc[0]) + dB(P[52], 80);
        if (P[110] == 0 && in < P[84] - 100)
            out = -120;  /* noise gate closed */
        return fLevels ? level(out) : 0;
    }
    if (i < 10)
        return fLevels ? level(in) : 0;
    if (i == 10)
        return fSw && P[109] == 0 ? level(-reduction(in + dB(P[77], 24), 71)) : 255;
    if (i == 11) {
        double boost = (-10 - in) / 2;  /* tenths of a dB, up to the max boost */
        return P[85] == 0 && boost > 0 ? (int)(10 * fmin(boost, P[89] > 25 ? 25 : P[89])) : 0;
    }
    return i == 12 ? level(in + dB(P[78], 24)) : 0;  /* subwoofer */
}

static void command(void)
{
    int c = fFrame[1], a = fFrame[2], i;
    char s[300];
    switch (c) {
    case 0xFE:
        fprintf(stderr, "arm: set param %d: %d -> %d\n", a, P[a], fFrame[3]);
        P[a] = fFrame[3];
        fSets++;
        break;
    case 0xFC:
        if (a == VERSION)
            for (i = 0; i < 5; i++)
                put(kVersion[i]);
        else if (a == INFO) {
            info(s, sizeof s);
            putText(s);
        } else if (a == NOTES) {
            snprintf(s, sizeof s, "%d parameter changes\n%d full states received\n", fSets, fStates);
            putText(s);
        } else
            put(P[a]);
        if (a >= VERSION)
            fprintf(stderr, "arm: read %s\n", a == VERSION ? "version" : a == INFO ? "info" : "notes");
        break;
    case 0xFD:
        put(meter(a));
        break;
    case 0xF2:
        for (i = 0; i < 13; i++)
            put(meter(i));
        break;
    case 0xFB:
        /* 0xFF ends the list, so a stored 255 is sent as 254. */
        for (i = 0; i < NPARAM; i++)
            put(P[i] == 0xFF ? 0xFE : P[i]);
        put(0xFF);
        fprintf(stderr, "arm: state read (%d values)\n", NPARAM);
        break;
    case 0xF3:
        for (i = 0; i < NPARAM; i++)
            if (P[i] != fFrame[2 + i])
                fprintf(stderr, "arm: state param %d: %d -> %d\n", i, P[i], fFrame[2 + i]);
        memcpy(P, fFrame + 2, NPARAM);
        fStates++;
        fprintf(stderr, "arm: state written (%d values)\n", NPARAM);
        break;
    case 0xFA:
        /* This board's flash holds the default set in every preset slot. */
        memcpy(P, kDefaults, NPARAM);
        fPreset = a;
        fprintf(stderr, "arm: preset %d loaded\n", a);
        break;
    default:  /* 0xF4..0xF9: meters, stereo wide and DPS on/off */
        *(c < 0xF6 ? &fLevels : c < 0xF8 ? &fSw : &fDps) = !(c & 1);
        fprintf(stderr, "arm: %s %s\n", c < 0xF6 ? "level meters" : c < 0xF8 ? "stereo wide" : "DPS",
                c & 1 ? "off" : "on");
    }
}

static int frameLen(int c)
{
    switch (c) {
    case 0xFE: return 4;
    case 0xFC: case 0xFD: case 0xFA: return 3;
    case 0xF3: return 2 + NPARAM;
    case 0xFB: case 0xF2: case 0xF4: case 0xF5: case 0xF6: case 0xF7: case 0xF8: case 0xF9: return 2;
    }
    return 0;
}

void arm_rx(const unsigned char *p, int n)
{
    if (!fInit) {
        memcpy(P, kDefaults, NPARAM);
        fInit = 1;
    }
    for (; n > 0; n--, p++) {
        if ((fLen == 0 && *p != 0xFF) || (fLen == 1 && *p == 0xFF))
            continue;
        fFrame[fLen++] = *p;
        if (fLen == 2 && !frameLen(*p)) {
            fprintf(stderr, "arm: unknown command 0x%02X\n", *p);
            fLen = 0;
        } else if (fLen > 1 && fLen == frameLen(fFrame[1])) {
            command();
            fLen = 0;
        }
    }
}

int arm_tx(unsigned char *p, int max)
{
    int n = fOutLen - fOutPos;
    if (n > max)
        n = max;
    memcpy(p, fOut + fOutPos, n);
    fOutPos += n;
    if (fOutPos == fOutLen)
        fOutPos = fOutLen = 0;
    return n;
}

void arm_flush(int output)
{
    fLen = 0;
    if (output)
        fOutLen = fOutPos = 0;
}

void arm_show(void)
{
    char s[300];
    int i;
    arm_rx(NULL, 0);
    info(s, sizeof s);
    printf("%s", s);
    for (i = 0; i < NPARAM; i++)
        printf("%3d:%-4d%s", i, P[i], i % 10 == 9 || i == NPARAM - 1 ? "\n" : " ");
    printf("150-159: %d %d %d %d %d %d %d %d - %d, flags %d %d\n", P[150], P[151], P[152], P[153],
           P[154], P[155], P[156], P[157], P[159], P[162], P[163]);
    fflush(stdout);
}
