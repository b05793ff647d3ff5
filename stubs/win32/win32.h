/* Stands in for the Windows headers: the types the stand-in's kernel32/user32/gdi32 functions use. */
#ifndef TELSA_WIN32_H
#define TELSA_WIN32_H
#include <stdint.h>
#include <errno.h>

typedef uint16_t WCHAR;
typedef int BOOL;
typedef uint32_t DWORD;
typedef uint32_t UINT;

/* Win32 error codes, handed to Marshal.GetLastWin32Error through errno (Mono reads errno for SetLastError). */
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_INVALID_PARAMETER 87
#define ERROR_BAD_EXE_FORMAT 193
#define ERROR_RESOURCE_TYPE_NOT_FOUND 1813
#define ERROR_RESOURCE_NAME_NOT_FOUND 1814
#define FAIL(code, value) do { errno = (code); return (value); } while (0)

/* Every GDI object handle starts with this header; DeleteObject calls destroy (or free when it is NULL). */
#define OBJ_BITMAP 7
typedef struct GdiObject {
    int type;
    void (*destroy)(struct GdiObject *self);
} GdiObject;

/* A DIB section (header.type OBJ_BITMAP): GetObjectW gives its BITMAP, DeleteObject frees bmBits (malloc'ed) too. */
typedef struct BITMAP {
    int32_t bmType, bmWidth, bmHeight, bmWidthBytes;
    uint16_t bmPlanes, bmBitsPixel;
    void *bmBits;
} BITMAP;
typedef struct DibSection {
    GdiObject header;
    BITMAP bitmap;
} DibSection;

/* UTF-16 path or text to a malloc'ed UTF-8 string. */
char *telsa_utf8(const WCHAR *text);
/* Whole file into a malloc'ed buffer; NULL (errno set to a Win32 code) when it cannot be read. */
unsigned char *telsa_read_file(const WCHAR *fileName, long *size);
/* A resource of a module loaded by LoadLibraryExW: its bytes and size, or NULL. */
const unsigned char *telsa_resource(void *module, const WCHAR *name, const WCHAR *type, DWORD *size);
#endif
