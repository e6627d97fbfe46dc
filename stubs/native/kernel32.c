/* Stand-in for the three kernel32.dll functions the programs call (LoadLibrary, GetProcAddress,
 * FreeLibrary), over dlopen, dlsym and dlclose. Mono maps kernel32.dll to this library
 * (libkernel32.so) through the dllmap in Comparer.exe.config and ComparerCmd.exe.config. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

/* Windows paths may use backslashes; here they become '/'. */
static char *unix_path(const char *name)
{
    char *path = strdup(name);
    for (char *c = path; *c; c++)
        if (*c == '\\')
            *c = '/';
    return path;
}

/* A bare name is looked for first in the folder this library was loaded from (the program
 * folder), as Windows looks in the application's folder first; then dlopen's own search. */
void *LoadLibrary(const char *name)
{
    void *handle = NULL;
    char *path;
    Dl_info info;

    if (name == NULL)
        return NULL;
    path = unix_path(name);
    if (strchr(path, '/') == NULL && dladdr((void *)LoadLibrary, &info) && info.dli_fname) {
        const char *slash = strrchr(info.dli_fname, '/');
        if (slash != NULL) {
            size_t dirlen = (size_t)(slash - info.dli_fname) + 1;
            char *full = malloc(dirlen + strlen(path) + 1);
            memcpy(full, info.dli_fname, dirlen);
            strcpy(full + dirlen, path);
            handle = dlopen(full, RTLD_NOW | RTLD_LOCAL);
            free(full);
        }
    }
    if (handle == NULL)
        handle = dlopen(path, RTLD_NOW | RTLD_LOCAL);
    free(path);
    return handle;
}

void *GetProcAddress(void *module, const char *name)
{
    return module == NULL || name == NULL ? NULL : dlsym(module, name);
}

int FreeLibrary(void *module)
{
    return module != NULL && dlclose(module) == 0;
}
