/* Stands in for the kernel32 resource functions TelsaNex declares (Mono on Linux has no kernel32):
   LoadLibraryExW loads a PE file as a data file (its sections laid out at their RVAs), and
   FindResourceW/LoadResource/SizeofResource/LockResource/FreeResource/FreeLibrary read its resources. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "win32.h"

typedef struct Module {
    unsigned char *image;
    uint32_t imageSize;
    uint32_t resourceRva, resourceSize;
} Module;

/* The resource directory's data entry, which a HRSRC points at. */
typedef struct DataEntry {
    uint32_t rva, size, codePage, reserved;
} DataEntry;

static uint32_t u32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static uint16_t u16(const unsigned char *p) { return (uint16_t)(p[0] | p[1] << 8); }

char *telsa_utf8(const WCHAR *text)
{
    size_t n = 0, i;
    while (text[n]) n++;
    char *out = malloc(n * 3 + 1), *o = out;
    if (!out) return NULL;
    for (i = 0; i < n; i++) {
        uint32_t c = text[i];
        if (c >= 0xD800 && c < 0xDC00 && text[i + 1] >= 0xDC00 && text[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        if (c < 0x80) *o++ = (char)c;
        else if (c < 0x800) { *o++ = (char)(0xC0 | c >> 6); *o++ = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { *o++ = (char)(0xE0 | c >> 12); *o++ = (char)(0x80 | (c >> 6 & 0x3F)); *o++ = (char)(0x80 | (c & 0x3F)); }
        else { *o++ = (char)(0xF0 | c >> 18); *o++ = (char)(0x80 | (c >> 12 & 0x3F)); *o++ = (char)(0x80 | (c >> 6 & 0x3F)); *o++ = (char)(0x80 | (c & 0x3F)); }
    }
    *o = 0;
    return out;
}

unsigned char *telsa_read_file(const WCHAR *fileName, long *size)
{
    char *path = telsa_utf8(fileName);
    FILE *f = path ? fopen(path, "rb") : NULL;
    free(path);
    if (!f) FAIL(ERROR_FILE_NOT_FOUND, NULL);
    unsigned char *data = NULL;
    if (fseek(f, 0, SEEK_END) == 0 && (*size = ftell(f)) >= 0 && fseek(f, 0, SEEK_SET) == 0
        && (data = malloc(*size + 1)) && fread(data, 1, *size, f) != (size_t)*size) {
        free(data);
        data = NULL;
    }
    fclose(f);
    if (!data) FAIL(ERROR_FILE_NOT_FOUND, NULL);
    return data;
}

void *LoadLibraryExW(const WCHAR *fileName, void *file, DWORD flags)
{
    long size;
    unsigned char *raw = telsa_read_file(fileName, &size), *image = NULL;
    Module *module = NULL;
    if (!raw) return NULL;
    uint32_t pe = size >= 0x40 ? u32(raw + 0x3C) : 0;
    if (size >= 0x40 && raw[0] == 'M' && raw[1] == 'Z' && pe + 24 <= (uint32_t)size && memcmp(raw + pe, "PE\0\0", 4) == 0) {
        const unsigned char *opt = raw + pe + 24;
        uint16_t sections = u16(raw + pe + 6), optSize = u16(raw + pe + 20);
        int pe32plus = u16(opt) == 0x20B;
        uint32_t dirs = pe32plus ? 112 : 96;      /* offset of the data directories in the optional header */
        uint32_t table = pe + 24 + optSize, i;
        if (table + sections * 40u <= (uint32_t)size && optSize >= dirs + 3 * 8) {
            uint32_t imageSize = u32(opt + 56), headers = u32(opt + 60);
            module = calloc(1, sizeof(Module));
            image = calloc(1, imageSize);
            if (module && image && headers <= imageSize && headers <= (uint32_t)size) {
                memcpy(image, raw, headers);
                for (i = 0; i < sections; i++) {
                    const unsigned char *s = raw + table + i * 40;
                    uint32_t virtualSize = u32(s + 8), rva = u32(s + 12), rawSize = u32(s + 16), rawAt = u32(s + 20);
                    uint32_t n = rawSize < virtualSize || !virtualSize ? rawSize : virtualSize;
                    if (rawAt > (uint32_t)size || n > (uint32_t)size - rawAt || rva > imageSize || n > imageSize - rva) break;
                    memcpy(image + rva, raw + rawAt, n);
                }
                module->image = image;
                module->imageSize = imageSize;
                module->resourceRva = u32(opt + dirs + 16);
                module->resourceSize = u32(opt + dirs + 20);
                if (i == sections && module->resourceRva <= imageSize && module->resourceSize <= imageSize - module->resourceRva) {
                    free(raw);
                    return module;
                }
            }
        }
    }
    free(raw);
    free(image);
    free(module);
    FAIL(ERROR_BAD_EXE_FORMAT, NULL);
}

BOOL FreeLibrary(void *module)
{
    if (!module) FAIL(ERROR_INVALID_HANDLE, 0);
    free(((Module *)module)->image);
    free(module);
    return 1;
}

/* The entry of one resource directory level that matches an id (a value below 0x10000 or "#123") or a name, ignoring case. */
static const unsigned char *find_entry(const Module *m, uint32_t dir, const WCHAR *key)
{
    const unsigned char *base = m->image + m->resourceRva;
    if (dir + 16 > m->resourceSize) return NULL;
    uint32_t count = u16(base + dir + 12) + u16(base + dir + 14), i, id = 0;
    int byId = (uintptr_t)key < 0x10000 || key[0] == '#';
    if ((uintptr_t)key < 0x10000) id = (uint32_t)(uintptr_t)key;
    else if (key[0] == '#') for (const WCHAR *k = key + 1; *k >= '0' && *k <= '9'; k++) id = id * 10 + (*k - '0');
    for (i = 0; i < count && dir + 16 + (i + 1) * 8 <= m->resourceSize; i++) {
        const unsigned char *e = base + dir + 16 + i * 8;
        uint32_t name = u32(e);
        if (!(name & 0x80000000u)) {
            if (byId && name == id) return e;
            continue;
        }
        uint32_t at = name & 0x7FFFFFFFu, len, j;
        if (byId || at + 2 > m->resourceSize) continue;
        len = u16(base + at);
        if (at + 2 + len * 2 > m->resourceSize) continue;
        for (j = 0; j < len && key[j]; j++) {
            WCHAR a = key[j], b = u16(base + at + 2 + j * 2);
            if (a >= 'a' && a <= 'z') a -= 32;
            if (b >= 'a' && b <= 'z') b -= 32;
            if (a != b) break;
        }
        if (j == len && !key[j]) return e;
    }
    return NULL;
}

void *FindResourceW(void *module, const WCHAR *name, const WCHAR *type)
{
    const Module *m = module;
    if (!m) FAIL(ERROR_INVALID_HANDLE, NULL);
    const unsigned char *e = find_entry(m, 0, type);
    if (!e || !(u32(e + 4) & 0x80000000u)) FAIL(ERROR_RESOURCE_TYPE_NOT_FOUND, NULL);
    e = find_entry(m, u32(e + 4) & 0x7FFFFFFFu, name);
    if (!e || !(u32(e + 4) & 0x80000000u)) FAIL(ERROR_RESOURCE_NAME_NOT_FOUND, NULL);
    /* the first language */
    uint32_t langs = u32(e + 4) & 0x7FFFFFFFu;
    if (langs + 24 > m->resourceSize || u16(m->image + m->resourceRva + langs + 12) + u16(m->image + m->resourceRva + langs + 14) == 0)
        FAIL(ERROR_RESOURCE_NAME_NOT_FOUND, NULL);
    uint32_t data = u32(m->image + m->resourceRva + langs + 20);
    const DataEntry *d = (const DataEntry *)(m->image + m->resourceRva + data);
    if ((data & 0x80000000u) || data + sizeof(DataEntry) > m->resourceSize || d->rva > m->imageSize || d->size > m->imageSize - d->rva)
        FAIL(ERROR_RESOURCE_NAME_NOT_FOUND, NULL);
    return (void *)d;
}

void *LoadResource(void *module, void *resource)
{
    if (!module || !resource) FAIL(ERROR_INVALID_HANDLE, NULL);
    return ((Module *)module)->image + ((DataEntry *)resource)->rva;
}

DWORD SizeofResource(void *module, void *resource)
{
    if (!module || !resource) FAIL(ERROR_INVALID_HANDLE, 0);
    return ((DataEntry *)resource)->size;
}

void *LockResource(void *data) { return data; }

/* Resource data belongs to the module and goes with FreeLibrary; like Win32, nothing to free (returns FALSE). */
BOOL FreeResource(void *data) { return 0; }

const unsigned char *telsa_resource(void *module, const WCHAR *name, const WCHAR *type, DWORD *size)
{
    void *r = FindResourceW(module, name, type);
    if (!r) return NULL;
    *size = SizeofResource(module, r);
    return LoadResource(module, r);
}
