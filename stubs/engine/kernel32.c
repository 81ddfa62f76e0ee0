/* Plain stand-in for the three kernel32 functions the program imports
 * (Win32Api.cs: LoadLibrary, FreeLibrary, GetProcAddress), for Mono on Linux,
 * which has no kernel32. They are done over dlopen, dlclose and dlsym.
 * Windows-style paths ('\' separators) are turned into '/' ones.
 * Build: gcc -shared -fPIC -o libkernel32.so kernel32.c -ldl */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

void *LoadLibrary(const char *name)
{
    if (!name)
        return NULL;
    char *path = strdup(name);
    if (!path)
        return NULL;
    for (char *p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    void *h = dlopen(path, RTLD_NOW | RTLD_LOCAL);
    free(path);
    return h;
}

int FreeLibrary(void *handle) /* Win32 BOOL: non-zero on success */
{
    return handle && dlclose(handle) == 0;
}

void *GetProcAddress(void *handle, const char *name)
{
    return handle && name ? dlsym(handle, name) : NULL;
}
