/* Stand-in for the ARM DSP board on a serial port (SerialArmManager): serves armboard.c's
   protocol on a pseudo-terminal linked as the given port, logging commands to stderr.
   Usage: armboard /dev/ttyUSB<n> */
#include <errno.h>
#include <poll.h>
#include <signal.h>
#include <stdio.h>
#include <unistd.h>
#include "armboard.h"
#include "ptyboard.h"

static const char *fLink;

static void quit(int sig)
{
    unlink(fLink);
    _exit(0);
}

int main(int argc, char **argv)
{
    unsigned char b[512];
    if (argc != 2) {
        fprintf(stderr, "usage: %s /dev/ttyUSB<n>\n", argv[0]);
        return 2;
    }
    fLink = argv[1];
    struct pollfd p = { ptyboard_open(fLink), POLLIN, 0 };
    if (p.fd < 0)
        return 1;
    signal(SIGTERM, quit);
    signal(SIGINT, quit);
    for (;;) {
        int n = poll(&p, 1, 500);
        if (n == 0) {
            arm_flush(0);  /* a pause ends a partial command */
            continue;
        }
        n = read(p.fd, b, sizeof b);
        if (n <= 0) {
            if (n < 0 && errno != EIO && errno != EINTR && errno != EAGAIN) {
                perror("armboard: read");
                return 1;
            }
            usleep(100000);
            continue;
        }
        arm_rx(b, n);
        while ((n = arm_tx(b, sizeof b)) > 0)
            if (write(p.fd, b, n) < 0)
                perror("armboard: write");
    }
}
