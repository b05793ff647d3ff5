/* Stands in for the Windows user32/gdi32 window and painting functions TelsaNex's extenders and GDI
   wrappers declare. Mono on Linux has no Win32 windows: the windows these get are Mono's, of which
   this library knows nothing, so they count as visible, enabled windows of no size with nothing to
   repaint, messages sent to them are not delivered (0), and drawing goes nowhere. DCs, brushes,
   fonts and bitmaps are real objects (the header of win32.h; DeleteObject is bitmap.c's) that keep
   the state GDI reports back: the objects selected, colours and the viewport origin. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include "win32.h"

#define OBJ_BRUSH 2
#define OBJ_DC 3
#define OBJ_FONT 6
#define OBJ_MEMDC 10
#define NULLREGION 1
#define SIMPLEREGION 2

typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct { int32_t x, y; } POINT;
typedef struct {
    void *hdc;
    BOOL fErase;
    RECT rcPaint;
    BOOL fRestore, fIncUpdate;
    unsigned char rgbReserved[32];
} PAINTSTRUCT;
typedef struct { DWORD cbSize, dwFlags; void *hwndTrack; DWORD dwHoverTime; } TRACKMOUSEEVENT;

typedef struct {
    GdiObject header;
    DWORD bkColor, textColor;
    POINT origin;
    GdiObject *bitmap, *brush, *font;
} Dc;

typedef struct {
    GdiObject header;
    DWORD color;
} Brush;

static void *capture;

static void *new_object(int type, size_t size)
{
    GdiObject *object = calloc(1, size);
    if (object != NULL)
        object->type = type;
    return object;
}

static Dc *new_dc(int type)
{
    Dc *dc = new_object(type, sizeof(Dc));
    if (dc != NULL)
        dc->textColor = 0, dc->bkColor = 0xFFFFFF;
    return dc;
}

/* windows */
intptr_t GetWindowLongW(void *hWnd, int index) { return 0; }
intptr_t GetWindowLongPtrW(void *hWnd, int index) { return 0; }
intptr_t GetClassLongW(void *hWnd, int index) { return 0; }
intptr_t GetClassLongPtrW(void *hWnd, int index) { return 0; }
intptr_t SetWindowLongW(void *hWnd, int index, intptr_t value) { return 0; }
intptr_t SetWindowLongPtrW(void *hWnd, int index, intptr_t value) { return 0; }
intptr_t SendMessageW(void *hWnd, UINT msg, uintptr_t wParam, intptr_t lParam) { return 0; }
int GetWindowTextLengthW(void *hWnd) { return 0; }

int GetWindowTextW(void *hWnd, WCHAR *text, int maxCount)
{
    if (text != NULL && maxCount > 0)
        text[0] = 0;
    return 0;
}

BOOL GetWindowRect(void *hWnd, RECT *rect) { memset(rect, 0, sizeof(RECT)); return 1; }
BOOL GetClientRect(void *hWnd, RECT *rect) { memset(rect, 0, sizeof(RECT)); return 1; }
int MapWindowPoints(void *from, void *to, RECT *rect, UINT count) { return 0; }
BOOL ClientToScreen(void *hWnd, POINT *point) { return 1; }
BOOL ScreenToClient(void *hWnd, POINT *point) { return 1; }
BOOL IsWindowVisible(void *hWnd) { return hWnd != NULL; }
BOOL IsWindowEnabled(void *hWnd) { return hWnd != NULL; }
void *GetAncestor(void *hWnd, UINT flags) { return hWnd; }
void *GetParent(void *hWnd) { return NULL; }
BOOL SetWindowPos(void *hWnd, void *after, int x, int y, int cx, int cy, UINT flags) { return 1; }

/* no messages are delivered, so no WM_TIMER and no WM_MOUSELEAVE either */
uintptr_t SetTimer(void *hWnd, uintptr_t id, UINT elapse, void *timerProc) { return id != 0 ? id : 1; }
BOOL KillTimer(void *hWnd, uintptr_t id) { return 1; }
BOOL TrackMouseEvent(TRACKMOUSEEVENT *tme) { return tme != NULL && tme->cbSize == sizeof(TRACKMOUSEEVENT); }

void *SetCapture(void *hWnd)
{
    void *previous = capture;
    capture = hWnd;
    return previous;
}

BOOL ReleaseCapture(void)
{
    capture = NULL;
    return 1;
}

/* painting: there is never an update region */
void *GetDC(void *hWnd) { return new_dc(OBJ_DC); }

int ReleaseDC(void *hWnd, void *hdc)
{
    if (hdc == NULL || ((GdiObject *)hdc)->type != OBJ_DC)
        return 0;
    free(hdc);
    return 1;
}

void *BeginPaint(void *hWnd, PAINTSTRUCT *ps)
{
    memset(ps, 0, sizeof(PAINTSTRUCT));
    ps->hdc = GetDC(hWnd);
    return ps->hdc;
}

BOOL EndPaint(void *hWnd, const PAINTSTRUCT *ps)
{
    ReleaseDC(hWnd, ps->hdc);
    return 1;
}

int GetClipBox(void *hdc, RECT *rect)
{
    memset(rect, 0, sizeof(RECT));
    return NULLREGION;
}

int SelectClipRgn(void *hdc, void *region) { return hdc != NULL ? SIMPLEREGION : 0; }
int IntersectClipRect(void *hdc, int left, int top, int right, int bottom) { return hdc != NULL ? SIMPLEREGION : 0; }
int FillRect(void *hdc, const RECT *rect, void *brush) { return hdc != NULL && brush != NULL; }
BOOL BitBlt(void *hdc, int x, int y, int cx, int cy, void *src, int x1, int y1, DWORD rop) { return hdc != NULL && src != NULL; }

/* GDI objects */
void *CreateCompatibleDC(void *hdc) { return new_dc(OBJ_MEMDC); }

BOOL DeleteDC(void *hdc)
{
    if (hdc == NULL || ((GdiObject *)hdc)->type != OBJ_MEMDC)
        return 0;
    free(hdc);
    return 1;
}

void *CreateCompatibleBitmap(void *hdc, int width, int height)
{
    DibSection *bitmap = new_object(OBJ_BITMAP, sizeof(DibSection));
    if (bitmap != NULL) {
        bitmap->bitmap.bmWidth = width;
        bitmap->bitmap.bmHeight = height;
        bitmap->bitmap.bmWidthBytes = width * 4;
        bitmap->bitmap.bmPlanes = 1;
        bitmap->bitmap.bmBitsPixel = 32;
    }
    return bitmap;
}

void *CreateSolidBrush(DWORD color)
{
    Brush *brush = new_object(OBJ_BRUSH, sizeof(Brush));
    if (brush != NULL)
        brush->color = color;
    return brush;
}

void *CreateFontIndirectW(const void *logFont) { return logFont != NULL ? new_object(OBJ_FONT, sizeof(GdiObject)) : NULL; }

void *SelectObject(void *hdc, void *object)
{
    Dc *dc = hdc;
    GdiObject **slot;
    GdiObject *previous;
    if (dc == NULL || object == NULL)
        return NULL;
    switch (((GdiObject *)object)->type) {
    case OBJ_BITMAP: slot = &dc->bitmap; break;
    case OBJ_BRUSH: slot = &dc->brush; break;
    case OBJ_FONT: slot = &dc->font; break;
    default: return NULL;
    }
    previous = *slot;
    *slot = object;
    return previous;
}

DWORD SetBkColor(void *hdc, DWORD color)
{
    DWORD previous;
    if (hdc == NULL)
        return 0xFFFFFFFF;
    previous = ((Dc *)hdc)->bkColor;
    ((Dc *)hdc)->bkColor = color;
    return previous;
}

DWORD SetTextColor(void *hdc, DWORD color)
{
    DWORD previous;
    if (hdc == NULL)
        return 0xFFFFFFFF;
    previous = ((Dc *)hdc)->textColor;
    ((Dc *)hdc)->textColor = color;
    return previous;
}

BOOL SetViewportOrgEx(void *hdc, int x, int y, POINT *previous)
{
    Dc *dc = hdc;
    if (dc == NULL)
        return 0;
    if (previous != NULL)
        *previous = dc->origin;
    dc->origin.x = x;
    dc->origin.y = y;
    return 1;
}
