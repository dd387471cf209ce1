/* Stand-in for the desktop's URL opener. Mono's Process.Start(url) does not hand a URL to
   xdg-open: it looks the URL up as a file and runs it. Loaded with LD_PRELOAD, this library makes
   a path holding "://" pass access and stat as an executable file, and turns its execve into an
   execve of $BROWSER with the URL. Other paths go to the C library unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

/* The URL in a path such as "/home/user/https://site.example/a.pdf", or NULL. */
static const char *url_in(const char *path)
{
    const char *scheme_end = path ? strstr(path, "://") : NULL;
    if (!scheme_end)
        return NULL;
    const char *start = scheme_end;
    while (start > path && start[-1] != '/')
        start--;
    return start;
}

#define REAL(name) ((__typeof__(&name))dlsym(RTLD_NEXT, #name))

int access(const char *path, int mode)
{
    return url_in(path) ? 0 : REAL(access)(path, mode);
}

int faccessat(int dirfd, const char *path, int mode, int flags)
{
    return url_in(path) ? 0 : REAL(faccessat)(dirfd, path, mode, flags);
}

int stat(const char *path, struct stat *buf)
{
    if (!url_in(path))
        return REAL(stat)(path, buf);
    memset(buf, 0, sizeof *buf);
    buf->st_mode = S_IFREG | 0755;
    return 0;
}

int stat64(const char *path, struct stat64 *buf)
{
    if (!url_in(path))
        return REAL(stat64)(path, buf);
    memset(buf, 0, sizeof *buf);
    buf->st_mode = S_IFREG | 0755;
    return 0;
}

int execve(const char *path, char *const argv[], char *const envp[])
{
    const char *url = url_in(path);
    const char *browser = getenv("BROWSER");
    if (!url)
        return REAL(execve)(path, argv, envp);
    if (!browser) {
        errno = ENOENT;
        return -1;
    }
    char *const browser_argv[] = { (char *)browser, (char *)url, NULL };
    return REAL(execve)(browser, browser_argv, envp);
}
