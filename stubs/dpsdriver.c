/* Stand-in for DPSDriverLib.dll, the native audio driver that DPSDriverManager.cs P/Invokes for the
   Local and Local - Fixed targets. It is not the real driver and processes no audio: it keeps what
   each setter is given, getters read that back, and the meters are computed from the settings as
   if a -20 dBFS signal were playing. The licence check (ConfigureDrivers) always refuses.
   Marshalling (Mono, cdecl): C# bool is a 4-byte int, plain strings are UTF-8 char*, LPWStr is
   UTF-16. Gains named _dB are decibels, plain gains are linear; _Fixed values are Q27 integers. */
#include <limits.h>
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define Q27 134217728.0
#define SOURCE_DB -20.0f
#define N(a) ((int)(sizeof(a) / sizeof((a)[0])))
#define OK(n, a) ((unsigned)(n) < (unsigned)N(a))

typedef void (*MetersCallback)(int, float, float, float, float, float, float, float);

struct dps { int fixed, outDev; };      /* what a handle from DPSDriverLib_Create holds */

static const char *kDevices[] = { "Speakers (HD Audio Device)", "Headphones (HD Audio Device)",
                                  "USB Audio Output", "HDMI Audio Output" };

/* Karaoke settings: gains are Q27 values, delays in samples. */
struct karaoke { int on, combLpf, allPassLpf, comb[4], dry, reverb, echo, echoLen, reverbLen, fbLpf; };

static struct
{
    int dpsOn, dpsBypassed, padBypassed, flowMode, agcIo, swOn, kidSafe, rtaOn, metersOn, metersOnFixed;
    int knobFc[16], knobQ[16], knobG[16];
    int yOn, ySoftClip;
    float yIn, yThr, yOut, yRel;
    float w1In, w1Thr, w1Ceil, w1Rel;   /* dB, release in ms */
    int w1Bypass;
    int bypMulti, bypHigh, bypMid;
    float gIn, gOut, swGain;            /* linear */
    int lowCutFreq, lowCutBypass;
    float shG[4]; int shLow[4], shBypass[4];
    float cAtt[3], cRel[3], cMakeup[3], cThr[3]; int cRatio[3], cBypass[3];
    int bellF[10]; float bellQ[10], bellG[10]; int bellBypass[10];
    int lrF[4], lrLow[4], lrBypass[4];
    float swShG[2]; int swShLow[2], swShBypass[2];            /* [0] lo, [1] hi */
    float swcAtt[2], swcRel[2], swcMakeup[2], swcThr[2]; int swcRatio[2], swcBypass[2];
    int swXoF[2], swXoLow[2], swXoBypass[2];                  /* [0] lo, [1] hi */
    float swLo, swMid, swM, swS;
    MetersCallback meterCb;
    int ueqPos; float userGain;
    int ueqF[4]; float ueqQ[4], ueqG[4]; int ueqBypass[4];
    int hpMode, hpDelay, hpBypass, hpOnFixed; float hpSide;
    float psShift; int psQuality, psMode, psBypass;
    int userGainFixed, ueqOnFixed[4], ueqFFixed[4], ueqQFixed[4], ueqGFixed[4];
    struct karaoke k;
    float vbRec, vbThr, vbTarget, vbMaxBoost;                 /* dB */
    int vbResp, vbBypass, vbOn;
    int ngOn, ngRelease, ngHyst, ngFloor, ngHold, ngThr;
    int lpfFreq; float lpfQ;
    int lorsarenAgcMode, highAgcMode;
    char *preset, *swProfile;           /* text of the last preset / stereo widen profile loaded */
} S = { .dpsOn = 1, .gIn = 1, .gOut = 1, .swGain = 1, .cRatio = { 1, 1, 1 }, .swcRatio = { 1, 1 },
        .k = { .dry = (int)Q27 }, .lpfFreq = 20000, .lpfQ = 0.707f };

static float db(float lin) { return lin > 1e-6f ? 20 * log10f(lin) : -120; }
static float lin(float dB) { return powf(10, dB / 20); }
static float clampf(float v, float lo, float hi) { return v < lo ? lo : v > hi ? hi : v; }

static int q27(float l)
{
    double v = l * Q27;
    return v >= INT_MAX ? INT_MAX : (int)lrint(v);
}

/* Karaoke gain index to value: 0.5 dB steps up to 0 dB at 120, 0 is silence (user_gain_table). */
static int gainValue(int idx)
{
    if (idx <= 0)
    {
        return 0;
    }
    return (int)lrint((double)(float)pow(10, (idx > 120 ? 0 : idx - 120) * 0.5 / 20.0) * Q27);
}

/* Replaces *dst with a copy of len chars of src; fails on an empty text. */
static int keep(char **dst, const char *src, int len)
{
    if (!src || len <= 0)
    {
        return -1;
    }
    free(*dst);
    *dst = strndup(src, len);
    return 0;
}

static char *readFile(const char *fname)
{
    FILE *f = fname ? fopen(fname, "rb") : NULL;
    char *buf = NULL;
    long n;
    if (f && fseek(f, 0, SEEK_END) == 0 && (n = ftell(f)) > 0 && (buf = calloc(n + 1, 1)))
    {
        rewind(f);
        if (fread(buf, 1, n, f) != (size_t)n)
        {
            free(buf);
            buf = NULL;
        }
    }
    if (f)
    {
        fclose(f);
    }
    return buf;
}

static int loadFile(char **dst, const char *fname)
{
    char *text = readFile(fname);
    if (!text)
    {
        return -1;
    }
    free(*dst);
    *dst = text;
    return 0;
}

/* ---- handle ---- */

void *DPSDriverLib_Create(void)
{
    struct dps *h = calloc(1, sizeof *h);
    if (h)
    {
        h->outDev = -1;
    }
    return h;
}

void DPSDriverLib_Destroy(struct dps *h) { free(h); }

/* The licence check on the app id and licence file: this stand-in holds no licence for any app and
   refuses every request, leaving the handle unconfigured. */
int DPSDriverLib_ConfigureDrivers(struct dps *h, const char *appId, const char *licFile, int setMaxVol, int isFixed)
{
    return 1;
}

void DPSDriverLib_RestoreDrivers(struct dps *h)
{
    if (h)
    {
        h->fixed = 0;
        h->outDev = -1;
    }
}

void DPSDriverLib_SetFixedProcessing(struct dps *h, int isFixed)
{
    if (h)
    {
        h->fixed = isFixed;
    }
}

/* Writes the name (UTF-16) into the caller's 40-char buffer; empty past the end of the list. */
void DPSDriverLib_GetDeviceNameAtIndex(struct dps *h, int idx, uint16_t *devName)
{
    const char *s = h && OK(idx, kDevices) ? kDevices[idx] : "";
    int i = 0;
    for (; s[i] && i < 39; i++)
    {
        devName[i] = (unsigned char)s[i];
    }
    devName[i] = 0;
}

int DPSDriverLib_SetOutputDevice(struct dps *h, const uint16_t *devName)
{
    for (int d = 0; h && devName && d < N(kDevices); d++)
    {
        int i = 0;
        while (kDevices[d][i] && devName[i] == (unsigned char)kDevices[d][i])
        {
            i++;
        }
        if (!kDevices[d][i] && !devName[i])
        {
            h->outDev = d;
            return 1;
        }
    }
    return 0;
}

/* ---- plain setters and getters ---- */

#define SET_I(fn, f)  void fn(int v) { S.f = v; }
#define SET_F(fn, f)  void fn(float v) { S.f = v; }
#define SET_DB(fn, f) void fn(float v) { S.f = db(v); }     /* linear in, kept as dB */
#define SET_IA(fn, f) void fn(int n, int v) { if (OK(n, S.f)) S.f[n] = v; }
#define SET_FA(fn, f) void fn(int n, float v) { if (OK(n, S.f)) S.f[n] = v; }
#define GET_I(fn, f)  int fn(void) { return S.f; }
#define GET_IA(fn, f) int fn(int n) { return OK(n, S.f) ? S.f[n] : 0; }
#define SET_GAINIDX(fn, f) void fn(int v) { S.f = gainValue(v); }
/* Virtual bass index: 0.5 dB steps from -80 dB; the value read back is the Q27 gain. */
#define VB_IDX(set, get, f) void set(int v) { S.f = v * 0.5f - 80; } int get(void) { return q27(lin(S.f)); }

SET_I(DPSDriverLib_DPSSetDPSEnabled, dpsOn)                    GET_I(DPSDriverLib_DPSGetDPSEnabled, dpsOn)
SET_I(DPS_SetSignalFlowMode, flowMode)
SET_I(DPS_SetLorsarenAgcIo, agcIo)
SET_I(DPSDriverLib_DPSSetStereoWidenEnabled, swOn)             GET_I(DPSDriverLib_DPSGetStereoWidenEnabled, swOn)
SET_F(DPSDriverLib_DPSSetStereoWidenGain, swGain)
float DPSDriverLib_DPSGetStereoWidenGain(void) { return S.swGain; }
void DPSDriverLib_DPSSetStereoWidenGain_dB(float dB) { S.swGain = lin(dB); }
float DPSDriverLib_DPSGetStereoWidenGain_dB(void) { return db(S.swGain); }
SET_I(DPSDriverLib_DPSSetKidSafeEnabled, kidSafe)              GET_I(DPSDriverLib_DPSGetKidSafeEnabled, kidSafe)
SET_I(Tuning_SetKidSafe, kidSafe)
SET_IA(DPSDriverLib_FcKnobMoved, knobFc)                       GET_IA(DPSDriverLib_GetFcKnob, knobFc)
SET_IA(DPSDriverLib_QKnobMoved, knobQ)                         GET_IA(DPSDriverLib_GetQKnob, knobQ)
SET_IA(DPSDriverLib_GKnobMoved, knobG)                         GET_IA(DPSDriverLib_GetGKnob, knobG)
SET_I(DPSDriverLib_YLimSetEnabled, yOn)
SET_F(DPSDriverLib_YLimSetInputGain, yIn)
SET_F(DPSDriverLib_YLimSetThreshold, yThr)
SET_F(DPSDriverLib_YLimSetOutGain, yOut)
SET_F(DPSDriverLib_YLimSetReleaseTime, yRel)
SET_I(DPSDriverLib_YLimEnableSoftClip, ySoftClip)
SET_DB(DPS_W1Limiter_SetInputGain, w1In)                       SET_F(DPS_W1Limiter_SetInputGain_dB, w1In)
SET_DB(DPS_W1Limiter_SetThreshold, w1Thr)                      SET_F(DPS_W1Limiter_SetThreshold_dB, w1Thr)
SET_DB(DPS_W1Limiter_SetCeiling, w1Ceil)                       SET_F(DPS_W1Limiter_SetCeiling_dB, w1Ceil)
SET_F(DPS_W1Limiter_SetReleaseTime, w1Rel)
SET_I(DPS_W1Limiter_SetBypass, w1Bypass)
SET_I(DPSDriverLib_SetDpsBypassed, dpsBypassed)
SET_I(DPS_SetBypassReduction, padBypassed)
SET_I(DPSDriverLib_SetRtaEnabled, rtaOn)
SET_I(Tuning_SetBypassMultiband, bypMulti)
SET_I(Tuning_SetBypassHighband, bypHigh)
SET_I(Tuning_SetBypassMidband, bypMid)
SET_F(Tuning_SetGlobalInputGain, gIn)
SET_F(Tuning_SetGlobalOutputGain, gOut)
SET_I(Tuning_LowCutFilter_SetFreq, lowCutFreq)
SET_I(Tuning_LowCutFilter_SetBypass, lowCutBypass)
SET_FA(Tuning_ShelfFilter_SetGain_dB, shG)
SET_IA(Tuning_ShelfFilter_SetIsLowShelf, shLow)
SET_IA(Tuning_ShelfFilter_SetBypass, shBypass)
SET_FA(Tuning_Compressor_SetAttack, cAtt)
SET_FA(Tuning_Compressor_SetRelease, cRel)
SET_FA(Tuning_Compressor_SetMakeupGain_dB, cMakeup)
SET_FA(Tuning_Compressor_SetThreshold_dB, cThr)
SET_IA(Tuning_Compressor_SetRatio, cRatio)
SET_IA(Tuning_Compressor_SetBypass, cBypass)
SET_IA(Tuning_BellFilter_SetFreq, bellF)
SET_FA(Tuning_BellFilter_SetQfactor, bellQ)
SET_FA(Tuning_BellFilter_SetGain_dB, bellG)
SET_IA(Tuning_BellFilter_SetBypass, bellBypass)
SET_IA(Tuning_LinkwitzRileyFilter_SetFreq, lrF)
SET_IA(Tuning_LinkwitzRileyFilter_SetIsLowPass, lrLow)
SET_IA(Tuning_LinkwitzRileyFilter_SetBypass, lrBypass)
SET_F(Tuning_StereoWiden_ShelfFilterLo_SetGain_dB, swShG[0])
SET_I(Tuning_StereoWiden_ShelfFilterLo_SetIsLowShelf, swShLow[0])
SET_I(Tuning_StereoWiden_ShelfFilterLo_SetBypass, swShBypass[0])
SET_F(Tuning_StereoWiden_ShelfFilterHi_SetGain_dB, swShG[1])
SET_I(Tuning_StereoWiden_ShelfFilterHi_SetIsLowShelf, swShLow[1])
SET_I(Tuning_StereoWiden_ShelfFilterHi_SetBypass, swShBypass[1])
SET_FA(Tuning_StereoWiden_Compressor_SetAttack, swcAtt)
SET_FA(Tuning_StereoWiden_Compressor_SetRelease, swcRel)
SET_FA(Tuning_StereoWiden_Compressor_SetMakeupGain_dB, swcMakeup)
SET_FA(Tuning_StereoWiden_Compressor_SetThreshold_dB, swcThr)
SET_IA(Tuning_StereoWiden_Compressor_SetRatio, swcRatio)
SET_IA(Tuning_StereoWiden_Compressor_SetBypass, swcBypass)
SET_I(Tuning_StereoWiden_XOver1Lo_SetFreq, swXoF[0])
SET_I(Tuning_StereoWiden_XOver1Lo_SetIsLowPass, swXoLow[0])
SET_I(Tuning_StereoWiden_XOver1Lo_SetBypass, swXoBypass[0])
SET_I(Tuning_StereoWiden_XOver1Hi_SetFreq, swXoF[1])
SET_I(Tuning_StereoWiden_XOver1Hi_SetIsLowPass, swXoLow[1])
SET_I(Tuning_StereoWiden_XOver1Hi_SetBypass, swXoBypass[1])
SET_F(Tuning_StereoWiden_SetLoGain_dB, swLo)
SET_F(Tuning_StereoWiden_SetMidGain_dB, swMid)
SET_F(Tuning_StereoWiden_SetMGain_dB, swM)
SET_F(Tuning_StereoWiden_SetSGain_dB, swS)
SET_I(Tuning_SetMetersEnabled, metersOn)
SET_I(Tuning_SetUserEqPosition, ueqPos)
SET_F(Tuning_SetUserGain_dB, userGain)
SET_IA(Tuning_UserEq_SetFreq, ueqF)
SET_FA(Tuning_UserEq_SetQfactor, ueqQ)
SET_FA(Tuning_UserEq_SetGain_dB, ueqG)
SET_IA(Tuning_UserEq_SetBypass, ueqBypass)
SET_I(DPSSetHeadphonesMode, hpMode)                            SET_I(DPSSetHeadphonesMode_Fixed, hpMode)
SET_I(DPS_Headphones_SetDelaySamples, hpDelay)                 SET_I(DPSSetHeadphonesDelaySamples_Fixed, hpDelay)
SET_DB(DPS_Headphones_SetSideGain, hpSide)                     SET_F(DPS_Headphones_SetSideGain_db, hpSide)
SET_I(DPS_Headphones_SetBypass, hpBypass)
SET_I(DPSSetHeadphonesEnabled_Fixed, hpOnFixed)
SET_F(DPS_PitchShifter_SetShift_Semitones, psShift)
SET_I(DPS_PitchShifter_SetQuality, psQuality)
SET_I(DPS_PitchShifter_SetMode, psMode)
SET_I(DPS_PitchShifter_SetBypass, psBypass)
SET_I(DPSSetUserGain_Fixed, userGainFixed)
SET_IA(DPSSetUserEqEnabled_Fixed, ueqOnFixed)
SET_IA(DPSSetUserEqFreq_Fixed, ueqFFixed)
SET_IA(DPSSetUserEqQfactor_Fixed, ueqQFixed)
SET_IA(DPSSetUserEqGain_Fixed, ueqGFixed)
SET_I(DPSSetKaraokeEnabled, k.on)                              GET_I(DPSGetKaraokeEnabled, k.on)
SET_I(DPSSetKaraokeCombLPFEnabled, k.combLpf)                  GET_I(DPSGetKaraokeCombLPFEnabled, k.combLpf)
SET_I(DPSSetKaraokeAllPassLPFEnabled, k.allPassLpf)            GET_I(DPSGetKaraokeAllPassLPFEnabled, k.allPassLpf)
SET_GAINIDX(DPSSetKaraokeDryGainIndex, k.dry)                  GET_I(DPSGetKaraokeDryGainValue, k.dry)
SET_GAINIDX(DPSSetKaraokeReverbGainIndex, k.reverb)            GET_I(DPSGetKaraokeReverbGainValue, k.reverb)
SET_GAINIDX(DPSSetKaraokeEchoGainIndex, k.echo)                GET_I(DPSGetKaraokeEchoGainValue, k.echo)
SET_I(DPSSetKaraokeEchoDelayLength, k.echoLen)                 GET_I(DPSGetKaraokeEchoDelayLength, k.echoLen)
SET_I(DPSSetKaraokeReverbDelayLength, k.reverbLen)             GET_I(DPSGetKaraokeReverbDelayLength, k.reverbLen)
SET_I(DPSSetKaraokeFeedbackLPF, k.fbLpf)                       GET_I(DPSGetKaraokeFeedbackLPF, k.fbLpf)
SET_F(DPS_VirtualBass_SetRecLevel_dB, vbRec)
SET_F(DPS_VirtualBass_SetThresh_dB, vbThr)
SET_F(DPS_VirtualBass_SetLevelTarget_dB, vbTarget)
SET_F(DPS_VirtualBass_SetMaxBoost_dB, vbMaxBoost)
SET_I(DPS_VirtualBass_SetRespTimeIdx, vbResp)                  SET_I(DPSSetVirtualBassResponseTime, vbResp)
GET_I(DPSGetVirtualBassResponseTime, vbResp)
SET_I(DPS_VirtualBass_SetBypass, vbBypass)
SET_I(DPSSetVirtualBassEnabled, vbOn)                          GET_I(DPSGetVirtualBassEnabled, vbOn)
VB_IDX(DPSSetVirtualBassRecLevelIndex, DPSGetVirtualBassRecLevelValue, vbRec)
VB_IDX(DPSSetVirtualBassThresholdIndex, DPSGetVirtualBassThresholdValue, vbThr)
VB_IDX(DPSSetVirtualBassLevelTargetIndex, DPSGetVirtualBassLevelTargetValue, vbTarget)
VB_IDX(DPSSetVirtualBassMaxBoostIndex, DPSGetVirtualBassMaxBoostValue, vbMaxBoost)
SET_I(NoiseGate_SetEnabled, ngOn)
SET_I(NoiseGate_SetReleaseIndex, ngRelease)
SET_I(NoiseGate_SetHysteresisIndex, ngHyst)
SET_I(NoiseGate_SetFloorIndex, ngFloor)
SET_I(NoiseGate_SetHoldIndex, ngHold)
SET_I(NoiseGate_SetThresholdIndex, ngThr)
SET_I(DPSMeteringSetEnabled_Fixed, metersOnFixed)
SET_I(DPSSetLorsarenAgcMode_Fixed, lorsarenAgcMode)            GET_I(DPSGetLorsarenAgcMode_Fixed, lorsarenAgcMode)
SET_I(DPSSetHighAgcMode_Fixed, highAgcMode)                    GET_I(DPSGetHighAgcMode_Fixed, highAgcMode)

/* Karaoke comb filters are numbered 1 to 4. */
void DPSSetKaraokeCombGainIndex(int num, int gainIdx)
{
    if (OK(num - 1, S.k.comb))
    {
        S.k.comb[num - 1] = gainValue(gainIdx);
    }
}

int DPSGetKaraokeCombGainValue(int num) { return OK(num - 1, S.k.comb) ? S.k.comb[num - 1] : 0; }

/* The resonant low-pass returns the value it applied, held to its working range. */
float DPS_ResonantLPF_SetFreq(int freq) { return S.lpfFreq = freq < 20 ? 20 : freq > 20000 ? 20000 : freq; }
float DPS_ResonantLPF_SetQfactor(float Q) { return S.lpfQ = clampf(Q, 0.1f, 10); }

/* ---- presets and profiles ---- */

int DPSDriverLib_DPSLoadPreset(const char *fname) { return loadFile(&S.preset, fname); }
int DPSDriverLib_DPSLoadPresetBuf_Fixed(const char *buf, int length) { return keep(&S.preset, buf, length); }
int DPSDriverLib_DPSLoadStereoWidenProfile(const char *fname) { return loadFile(&S.swProfile, fname); }
int DPSDriverLib_DPSLoadStereoWidenProfileBuf_Fixed(const char *buf, int length) { return keep(&S.swProfile, buf, length); }

/* A karaoke profile (.bgkr) is the header line "Fixed-Point Karaoke Preset", then each key on its
   own line followed by its value line(s). The settings change only if the whole text parses. */
static int parseKaraoke(char *text)
{
    struct karaoke k = S.k;
    struct { const char *key; int *v, n; } keys[] = {
        { "enabled", &k.on, 1 }, { "combLPFEnabled", &k.combLpf, 1 }, { "allPassLPFEnabled", &k.allPassLpf, 1 },
        { "combGain", k.comb, 4 }, { "dryGain", &k.dry, 1 }, { "reverbGain", &k.reverb, 1 },
        { "echoGain", &k.echo, 1 }, { "echoDelayLength", &k.echoLen, 1 },
        { "reverbDelayLength", &k.reverbLen, 1 }, { "feedbackLPF", &k.fbLpf, 1 } };
    const char *hdr = "Fixed-Point Karaoke Preset";
    int found = 0;
    char *line = text + strspn(text, "\r\n");
    if (strncmp(line, hdr, strlen(hdr)) != 0)
    {
        return -1;
    }
    for (char *tok = strtok(line + strlen(hdr), "\r\n"); tok; tok = strtok(NULL, "\r\n"))
    {
        int i = 0;
        while (i < N(keys) && strcmp(tok, keys[i].key) != 0)
        {
            i++;
        }
        if (i == N(keys))
        {
            return -1;
        }
        for (int j = 0; j < keys[i].n; j++)
        {
            char *val = strtok(NULL, "\r\n"), *end;
            if (!val || (keys[i].v[j] = (int)strtol(val, &end, 10), end == val || *end))
            {
                return -1;
            }
        }
        found++;
    }
    if (!found)
    {
        return -1;
    }
    S.k = k;
    return 0;
}

int DPSLoadKaraokeProfile(const char *fname)
{
    char *text = readFile(fname);
    int r = text ? parseKaraoke(text) : -1;
    free(text);
    return r;
}

int DPSLoadKaraokeProfileBuf(const char *buf, int length)
{
    char *text = buf && length > 0 ? strndup(buf, length) : NULL;
    int r = text ? parseKaraoke(text) : -1;
    free(text);
    return r;
}

/* ---- meters ---- */

/* The handler is kept, but with no audio running there are no meter frames to push to it. */
void Tuning_SetMetersEventHandler(MetersCallback handler) { S.meterCb = handler; }
void Tuning_ClearMeteringEventHandler(void) { S.meterCb = NULL; }

/* The driver analyses no audio, so there are no spectrum values; the caller passes no length
   either, so nothing is written and the count is 0. */
int DPSDriverLib_GetRtaValues(float *rtaVals) { return 0; }

static float reduction(float in, float thr, int ratio)
{
    return ratio > 1 && in > thr ? (in - thr) * (1 - 1.0f / ratio) : 0;
}

/* Levels for a -20 dBFS source through the settings, as linear magnitudes: input, output, gain
   reduction of the three band compressors and the stereo widen compressor (1 = none), virtual
   bass gain. The 3.5 dB input pad applies unless bypassed; the three bands weigh equally. */
static void meters(int fixed, float m[7])
{
    float in = SOURCE_DB + db(S.gIn) - (S.padBypassed ? 0 : 3.5f), out = in, gr[4] = { 0 }, vb = 0;
    if (!(fixed ? S.metersOnFixed : S.metersOn))
    {
        m[0] = m[1] = 0;
        m[2] = m[3] = m[4] = m[5] = m[6] = 1;
        return;
    }
    if (S.dpsOn && !S.dpsBypassed)
    {
        out = in + S.userGain + db(S.gOut);
        for (int i = 0; i < 3; i++)
        {
            gr[i] = S.cBypass[i] || S.bypMulti ? 0 : reduction(in, S.cThr[i], S.cRatio[i]);
            out += (S.cMakeup[i] - gr[i]) / 3;
        }
        if (S.swOn && !S.swcBypass[0])
        {
            gr[3] = reduction(in, S.swcThr[0], S.swcRatio[0]);
        }
        if (S.vbOn && !S.vbBypass)
        {
            vb = clampf(S.vbTarget - in, 0, S.vbMaxBoost > 0 ? S.vbMaxBoost : 0);
        }
        if (fixed)
        {
            out += 0.5f * S.userGainFixed + (S.k.on ? db(S.k.dry / Q27) : 0);
        }
        if (!S.w1Bypass && out > S.w1Ceil)
        {
            out = S.w1Ceil;
        }
    }
    m[0] = lin(in);
    m[1] = lin(out);
    for (int i = 0; i < 4; i++)
    {
        m[2 + i] = lin(-gr[i]);
    }
    m[6] = lin(vb);
}

/* Both channels carry the same signal. */
void Tuning_GetMeters(int channel, float *in, float *out, float *c1, float *c2, float *c3, float *sw, float *vb)
{
    float m[7];
    meters(0, m);
    *in = m[0], *out = m[1], *c1 = m[2], *c2 = m[3], *c3 = m[4], *sw = m[5], *vb = m[6];
}

void DPSGetMeters_Fixed(int channel, int *in, int *out, int *c1, int *c2, int *c3, int *sw, int *vb)
{
    float m[7];
    meters(1, m);
    *in = q27(m[0]), *out = q27(m[1]), *c1 = q27(m[2]), *c2 = q27(m[3]), *c3 = q27(m[4]), *sw = q27(m[5]), *vb = q27(m[6]);
}
