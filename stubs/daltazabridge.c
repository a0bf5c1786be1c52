/* Stand-in for DaltazaBridge.dll, the USB bridge library that DaltazaBridge.cs P/Invokes: a byte
   pipe to an ARM DSP board, served in-process by the board protocol in armboard.c. Calls return 0
   on success; sizes are in/out byte counts; C# bool is marshalled as a 4-byte int. */
#include <stdint.h>
#include <stdio.h>
#include "armboard.h"

static int fOpen;

int64_t OpenDevice(void)
{
    fOpen = 1;
    arm_flush(1);
    fprintf(stderr, "bridge: device open\n");
    return 0;
}

int64_t CloseDevice(void)
{
    fOpen = 0;
    fprintf(stderr, "bridge: device closed\n");
    return 0;
}

int64_t WriteToDevice(const uint8_t *p, uint64_t *size, uint64_t timeoutMs)
{
    if (!fOpen) {
        *size = 0;
        return 1;
    }
    arm_rx(p, (int)*size);
    arm_flush(0);  /* each write is one packet: no command spans two writes */
    return 0;
}

int64_t ReadFromDevice(uint8_t *p, uint64_t *size, uint64_t timeoutMs)
{
    uint64_t want = *size;
    *size = fOpen ? (uint64_t)arm_tx(p, (int)want) : 0;
    return *size == want ? 0 : 1;
}

int64_t FlushToDevice(void)
{
    arm_flush(1);
    return fOpen ? 0 : 1;
}

int64_t DSPLoggerUI(int show)
{
    if (show) {
        printf("DSP logger (bridge %s)\n", fOpen ? "connected" : "not connected");
        arm_show();
    }
    return 0;
}

int64_t IsConnectToDevice(int *connect)
{
    *connect = fOpen;
    return 0;
}
