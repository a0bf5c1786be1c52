/* Stand-in for the Windows user32 library (NativeMethods): registered window message ids by name,
   and message sending to other windows, of which there are none here. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

static char *fNames[0x4000];
static int fCount;

/* One id per name, 0xC000 and up; the same name always gives the same id, 0 when all are used. */
int RegisterWindowMessage(const char *name)
{
    int i;
    for (i = 0; i < fCount; i++)
        if (strcmp(fNames[i], name) == 0)
            return 0xC000 + i;
    if (fCount == 0x4000)
        return 0;
    fNames[fCount] = strdup(name);
    return 0xC000 + fCount++;
}

/* No other window receives messages here: both report that nothing took the message. */
int PostMessage(void *hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
    return 0;
}

int SendMessage(void *hwnd, int msg, intptr_t wparam, void *lparam)
{
    return 0;
}
