/* Stand-in for the three kernel32.dll functions that Plugins calls to load a native AI, written
   over dlopen, dlsym and dlclose; UFOs.exe.config maps kernel32.dll to this libkernel32.so. */
#include <dlfcn.h>
#include <stddef.h>

void *LoadLibrary(const char *dllToLoad)
{
    return dlopen(dllToLoad, RTLD_NOW);
}

/* A null handle finds nothing, as on Windows (dlsym would search the global scope). */
void *GetProcAddress(void *hModule, const char *procedureName)
{
    return hModule == NULL ? NULL : dlsym(hModule, procedureName);
}

/* A null handle frees nothing and fails, as on Windows (dlclose would crash). */
int FreeLibrary(void *hModule)
{
    return hModule != NULL && dlclose(hModule) == 0;
}
