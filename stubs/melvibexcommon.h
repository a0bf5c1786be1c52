/* Shared core of the two Melvibex stand-in boards (melvibexboard.c, melvibexcevaboard.c). */
#ifndef MELVIBEXCOMMON_H
#define MELVIBEXCOMMON_H
struct mvboard
{
    const char *name; /* log prefix */
    int ceva;         /* CEVA board: own header and noise-gate read */
    double qg;        /* fixed-point 1.0 of gains, Q and level meters */
    double qt;        /* fixed-point 1.0 of compressor thresholds */
    double qr;        /* fixed-point 1.0 of gain-reduction meters */
};
/* Links a pty as argv[1] and answers the board's console protocol until killed. */
int mv_run(int argc, char **argv, const struct mvboard *b);
#endif
