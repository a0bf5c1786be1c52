/* Stand-in for a Melvibex CEVA board on a serial port, as MelvibexCevaManager talks to it:
   gains, levels and gain reductions in Q27, thresholds in Q31, plus pre/post mixers and delays.
   Usage: melvibexcevaboard /dev/ttyUSB<n> */
#include "melvibexcommon.h"

int main(int argc, char **argv)
{
    static const struct mvboard b = { "melvibexcevaboard", 1, 134217728.0, 2147483648.0, 134217728.0 };
    return mv_run(argc, argv, &b);
}
