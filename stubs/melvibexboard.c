/* Stand-in for a Melvibex 4.1 board on a serial port, as SerialMelvibexManager talks to it:
   gains and levels in Q19, thresholds and gain reductions in Q23. Usage: melvibexboard /dev/ttyUSB<n> */
#include "melvibexcommon.h"

int main(int argc, char **argv)
{
    static const struct mvboard b = { "melvibexboard", 0, 524288.0, 8388607.0, 8388607.0 };
    return mv_run(argc, argv, &b);
}
