/* Stands in for the user32/gdi32 bitmap functions TelsaNex declares (Mono on Linux has neither):
   LoadImageW makes a DIB section of a bitmap resource of a module loaded by LoadLibraryExW,
   GetObjectW describes it as a BITMAP, DeleteObject frees it (and every other GdiObject). */
#include <stdlib.h>
#include <string.h>
#include "win32.h"

#define IMAGE_BITMAP 0
#define RT_BITMAP ((const WCHAR *)(uintptr_t)2)

static int32_t i32(const unsigned char *p) { return (int32_t)(p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24); }

void *LoadImageW(void *module, const WCHAR *name, UINT type, int cx, int cy, UINT flags)
{
    DWORD size;
    if (type != IMAGE_BITMAP || !module) FAIL(ERROR_INVALID_PARAMETER, NULL);
    const unsigned char *info = telsa_resource(module, name, RT_BITMAP, &size);
    if (!info) return NULL;
    if (size < 40) FAIL(ERROR_RESOURCE_NAME_NOT_FOUND, NULL);
    /* BITMAPINFOHEADER (or a later, longer version), bit masks, colour table, rows */
    int32_t headerSize = i32(info), width = i32(info + 4), height = i32(info + 8), compression = i32(info + 16);
    int32_t bits = info[14] | info[15] << 8, colours = i32(info + 32);
    if (width <= 0 || height == 0 || (compression != 0 && compression != 3) || headerSize < 40 || bits < 1 || bits > 32)
        FAIL(ERROR_INVALID_PARAMETER, NULL);
    if (bits <= 8 && !colours) colours = 1 << bits;
    uint64_t offset = (uint64_t)headerSize + (compression == 3 && headerSize == 40 ? 12 : 0) + (uint64_t)colours * 4;
    uint64_t stride = ((uint64_t)width * bits + 31) / 32 * 4, length = stride * (uint64_t)(height < 0 ? -(int64_t)height : height);
    if (offset + length > size) FAIL(ERROR_INVALID_PARAMETER, NULL);
    DibSection *dib = calloc(1, sizeof(DibSection));
    void *pixels = malloc(length);
    if (!dib || !pixels) { free(dib); free(pixels); FAIL(ERROR_NOT_ENOUGH_MEMORY, NULL); }
    memcpy(pixels, info + offset, length);
    dib->header.type = OBJ_BITMAP;
    dib->bitmap.bmWidth = width;
    dib->bitmap.bmHeight = height;
    dib->bitmap.bmWidthBytes = (int32_t)stride;
    dib->bitmap.bmPlanes = 1;
    dib->bitmap.bmBitsPixel = (uint16_t)bits;
    dib->bitmap.bmBits = pixels;
    return dib;
}

int GetObjectW(void *object, int size, void *out)
{
    GdiObject *o = object;
    if (!o || o->type != OBJ_BITMAP) FAIL(ERROR_INVALID_HANDLE, 0);
    if (!out) return sizeof(BITMAP);
    if (size > (int)sizeof(BITMAP)) size = sizeof(BITMAP);
    if (size < 0) FAIL(ERROR_INVALID_PARAMETER, 0);
    memcpy(out, &((DibSection *)o)->bitmap, size);
    return size;
}

BOOL DeleteObject(void *object)
{
    GdiObject *o = object;
    if (!o) FAIL(ERROR_INVALID_HANDLE, 0);
    if (o->type == OBJ_BITMAP) free(((DibSection *)o)->bitmap.bmBits);
    if (o->destroy) o->destroy(o);
    else free(o);
    return 1;
}
