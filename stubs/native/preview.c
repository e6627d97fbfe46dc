/* Sample lister plugin (preview.wlx), standing in for the lister plugins users install and for
 * their renderers: for a text file it draws a preview of the content it is handed, one grey bar
 * per line, as long as the line. Under mono a bitmap handle is a GDI+ bitmap, so the preview is
 * made with libgdiplus, which mono has loaded already. */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

#define PIXEL_FORMAT_32BPP_ARGB 0x26200A
#define MARGIN 4
#define BAR 3
#define GAP 2
#define CHAR_WIDTH 3

typedef int (*create_bitmap_t)(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
typedef int (*clone_image_t)(void *image, void **clone);
typedef int (*dispose_image_t)(void *image);

void ListGetDetectString(char *detect, int maxlen)
{
    snprintf(detect, maxlen, "EXT=\"TXT\"");
}

static void bar(uint32_t *pixels, int width, int height, int line, int length)
{
    int top = MARGIN + line * (BAR + GAP);
    int right = MARGIN + length * CHAR_WIDTH;
    if (right > width - MARGIN)
        right = width - MARGIN;
    for (int y = top; y < top + BAR && y < height - MARGIN; y++)
        for (int x = MARGIN; x < right; x++)
            pixels[y * width + x] = 0xFF808080;
}

void *ListGetPreviewBitmap(char *file, int width, int height, char *content, int contentlen)
{
    void *gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW);
    create_bitmap_t create;
    clone_image_t clone;
    dispose_image_t dispose;
    uint32_t *pixels;
    void *bitmap = NULL, *copy = NULL;
    int line = 0, length = 0;

    (void)file;
    if (content == NULL || contentlen <= 0 || width <= 0 || height <= 0)
        return NULL;
    if (gdiplus == NULL)
        gdiplus = dlopen("libgdiplus.so", RTLD_NOW);
    if (gdiplus == NULL || (create = (create_bitmap_t)dlsym(gdiplus, "GdipCreateBitmapFromScan0")) == NULL
        || (clone = (clone_image_t)dlsym(gdiplus, "GdipCloneImage")) == NULL
        || (dispose = (dispose_image_t)dlsym(gdiplus, "GdipDisposeImage")) == NULL)
        return NULL;
    pixels = malloc((size_t)width * height * 4);
    if (pixels == NULL)
        return NULL;
    for (int i = 0; i < width * height; i++)
        pixels[i] = 0xFFFFFFFF;
    for (int i = 0; i < contentlen && content[i] != '\0'; i++) {
        if (content[i] == '\n') {
            bar(pixels, width, height, line++, length);
            length = 0;
        } else if (content[i] != '\r')
            length++;
    }
    if (length > 0)
        bar(pixels, width, height, line, length);
    /* The handle handed out is a copy that owns its pixels, so DeleteObject releases all of it. */
    if (create(width, height, width * 4, PIXEL_FORMAT_32BPP_ARGB, (unsigned char *)pixels, &bitmap) == 0) {
        if (clone(bitmap, &copy) != 0)
            copy = NULL;
        dispose(bitmap);
    }
    free(pixels);
    return copy;
}
