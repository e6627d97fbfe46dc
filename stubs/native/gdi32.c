/* Stand-in for gdi32.dll's DeleteObject, the one call the window makes (WLXPlugin), for the
 * preview bitmaps that lister plugins hand out: under mono a bitmap handle is a GDI+ bitmap, so it
 * is disposed with libgdiplus, which mono has loaded already. Mono maps gdi32.dll to this library
 * (libgdi32.so) through the dllmap in Comparer.exe.config. */
#include <dlfcn.h>
#include <stddef.h>

typedef int (*dispose_image_t)(void *image);

int DeleteObject(void *object)
{
    void *gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW);
    dispose_image_t dispose;

    if (gdiplus == NULL)
        gdiplus = dlopen("libgdiplus.so", RTLD_NOW);
    if (object == NULL || gdiplus == NULL || (dispose = (dispose_image_t)dlsym(gdiplus, "GdipDisposeImage")) == NULL)
        return 0;
    return dispose(object) == 0;
}
