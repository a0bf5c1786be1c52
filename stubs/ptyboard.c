/* Stand-in helper for serial boards: opens a pseudo-terminal whose slave is linked under a serial
   port name (/dev/ttyUSB<n>), so a program's serial port list shows the stand-in board. */
#define _GNU_SOURCE
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/stat.h>
#include <termios.h>
#include <unistd.h>
#include "ptyboard.h"

int ptyboard_open(const char *link_path)
{
    int m = posix_openpt(O_RDWR | O_NOCTTY);
    if (m < 0 || grantpt(m) || unlockpt(m)) {
        perror("ptyboard: posix_openpt");
        return -1;
    }
    const char *slave = ptsname(m);
    /* Holding the slave open keeps the master readable (no EIO) while no client has it open. */
    int s = open(slave, O_RDWR | O_NOCTTY);
    struct termios t;
    if (s < 0 || tcgetattr(s, &t)) {
        perror("ptyboard: slave");
        return -1;
    }
    cfmakeraw(&t);
    tcsetattr(s, TCSANOW, &t);
    chmod(slave, 0666);
    unlink(link_path);
    if (symlink(slave, link_path)) {
        perror(link_path);
        return -1;
    }
    fprintf(stderr, "ptyboard: %s -> %s\n", link_path, slave);
    return m;
}
