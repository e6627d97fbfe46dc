/* Stand-in for user32.dll's DestroyIcon, the one call the window makes (Iconizer), for the icons
 * that the shell32 stand-in hands out: under mono an icon handle is a GDI+ bitmap, so it is
 * disposed with libgdiplus, which mono has loaded already. Mono maps user32.dll to this library
 * (libuser32.so) through the dllmap in Comparer.exe.config. */
#include <dlfcn.h>
#include <stddef.h>

typedef int (*dispose_image_t)(void *image);

int DestroyIcon(void *icon)
{
    void *gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW);
    dispose_image_t dispose;

    if (gdiplus == NULL)
        gdiplus = dlopen("libgdiplus.so", RTLD_NOW);
    if (icon == NULL || gdiplus == NULL || (dispose = (dispose_image_t)dlsym(gdiplus, "GdipDisposeImage")) == NULL)
        return 0;
    return dispose(icon) == 0;
}
