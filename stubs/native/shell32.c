/* Stand-in for shell32.dll's SHGetFileInfo, the one call the window makes (Iconizer): for a path
 * that exists it hands back a 32 x 32 blank placeholder icon. Under mono an icon handle is a
 * GDI+ bitmap, so the icon is made with libgdiplus, which mono has loaded already. Mono maps
 * shell32.dll to this library (libshell32.so) through the dllmap in Comparer.exe.config. */
#include <dlfcn.h>
#include <stdint.h>
#include <string.h>
#include <sys/stat.h>

#define PIXEL_FORMAT_32BPP_ARGB 0x26200A

typedef int (*create_bitmap_t)(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);

/* The first member of SHFILEINFO is the icon handle; the rest is left as it is. */
typedef struct {
    void *hIcon;
} shfileinfo_t;

static void *blank_icon(void)
{
    static uint32_t pixels[32 * 32];
    void *gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW);
    create_bitmap_t create;
    void *bitmap = NULL;

    if (gdiplus == NULL)
        gdiplus = dlopen("libgdiplus.so", RTLD_NOW);
    if (gdiplus == NULL)
        return NULL;
    create = (create_bitmap_t)dlsym(gdiplus, "GdipCreateBitmapFromScan0");
    /* A light grey square with a darker frame: a blank placeholder. */
    for (int y = 0; y < 32; y++)
        for (int x = 0; x < 32; x++)
            pixels[y * 32 + x] = (x == 0 || y == 0 || x == 31 || y == 31) ? 0xFF909090 : 0xFFE8E8E8;
    if (create == NULL || create(32, 32, 32 * 4, PIXEL_FORMAT_32BPP_ARGB, (unsigned char *)pixels, &bitmap) != 0)
        return NULL;
    return bitmap;
}

uintptr_t SHGetFileInfo(const char *path, unsigned int attributes, shfileinfo_t *info, unsigned int size, unsigned int flags)
{
    struct stat st;
    (void)attributes;
    (void)size;
    (void)flags;
    if (path == NULL || info == NULL || stat(path, &st) != 0)
        return 0;
    info->hIcon = blank_icon();
    return info->hIcon != NULL;
}
