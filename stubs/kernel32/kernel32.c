/* Stand-in for Windows' kernel32 CreateMutex/ReleaseMutex, which Mono lacks.
 * Mapped by the <dllmap> in src/App.config. A named mutex is an exclusive flock()
 * on a file named after it in the temp folder; when another holder has it,
 * errno is set to 183 (ERROR_ALREADY_EXISTS), which Mono hands back through
 * Marshal.GetLastWin32Error(). */
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/file.h>
#include <unistd.h>

#define ERROR_ALREADY_EXISTS 183

intptr_t CreateMutex(void *attributes, int initialOwner, const char *name)
{
    char path[4096];
    const char *tmp = getenv("TMPDIR");
    int fd;

    snprintf(path, sizeof path, "%s/%s.mutex", tmp && *tmp ? tmp : "/tmp", name ? name : "unnamed");
    fd = open(path, O_RDWR | O_CREAT, 0666);
    if (fd < 0)
        return 0;
    if (flock(fd, LOCK_EX | LOCK_NB) != 0) {
        close(fd);
        errno = ERROR_ALREADY_EXISTS;
        return -1;
    }
    errno = 0;
    return fd + 1;
}

int ReleaseMutex(intptr_t handle)
{
    if (handle <= 0)
        return 0;
    flock((int)handle - 1, LOCK_UN);
    return close((int)handle - 1) == 0;
}
