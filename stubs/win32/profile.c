/* Stands in for the kernel32 INI functions TelsaNex declares (Mono on Linux has no kernel32):
   GetPrivateProfileSectionNamesW and GetPrivateProfileSectionW read a real INI file,
   UTF-16LE with byte order mark or ANSI, as Win32 does. */
#include <stdlib.h>
#include <string.h>
#include "win32.h"

/* The file as UTF-16 text (ANSI bytes taken as Latin-1), NUL-terminated; NULL when it cannot be read. */
static WCHAR *read_text(const WCHAR *fileName)
{
    long size, i, n;
    unsigned char *raw = telsa_read_file(fileName, &size);
    if (!raw) return NULL;
    int wide = size >= 2 && raw[0] == 0xFF && raw[1] == 0xFE;
    n = wide ? (size - 2) / 2 : size;
    WCHAR *text = malloc((n + 1) * sizeof(WCHAR));
    for (i = 0; text && i < n; i++) text[i] = wide ? (WCHAR)(raw[2 + i * 2] | raw[3 + i * 2] << 8) : raw[i];
    if (text) text[n] = 0;
    free(raw);
    return text;
}

static int blank(WCHAR c) { return c == ' ' || c == '\t'; }

static int same(const WCHAR *a, size_t n, const WCHAR *b)
{
    size_t i;
    for (i = 0; i < n && b[i]; i++) {
        WCHAR x = a[i], y = b[i];
        if (x >= 'a' && x <= 'z') x -= 32;
        if (y >= 'a' && y <= 'z') y -= 32;
        if (x != y) return 0;
    }
    return i == n && !b[i];
}

/* Appends text[0..n) to out while it fits; a NUL too when end is set. */
static void put(WCHAR *out, DWORD size, DWORD *used, const WCHAR *text, size_t n, int end)
{
    size_t i;
    for (i = 0; i < n + (end != 0); i++, (*used)++) if (*used < size) out[*used] = i < n ? text[i] : 0;
}

/* Lists the section names (section == NULL) or the key=value lines of one section, as Win32:
   returns the characters copied without the final NUL, or size - 2 when the list did not fit. */
static DWORD read_profile(const WCHAR *section, WCHAR *out, DWORD size, const WCHAR *fileName)
{
    WCHAR *text = read_text(fileName), *line, *end, *eq;
    DWORD used = 0;
    int inside = 0;
    if (size) out[0] = 0;
    if (size < 2) { free(text); return 0; }
    for (line = text; text && *line; line = *end ? end + 1 : end) {
        for (end = line; *end && *end != '\n'; end++) {}
        WCHAR *last = end;
        while (line < last && blank(*line)) line++;
        while (last > line && (blank(last[-1]) || last[-1] == '\r')) last--;
        if (line == last) continue;
        if (*line == '[') {
            WCHAR *close = line + 1;
            while (close < last && *close != ']') close++;
            if (close == last) continue;
            if (!section) put(out, size, &used, line + 1, close - line - 1, 1);
            else inside = same(line + 1, close - line - 1, section);
        } else if (section && inside && *line != ';') {
            for (eq = line; eq < last && *eq != '='; eq++) {}
            if (eq == last) { put(out, size, &used, line, last - line, 1); continue; }
            WCHAR *keyEnd = eq, *value = eq + 1;
            while (keyEnd > line && blank(keyEnd[-1])) keyEnd--;
            while (value < last && blank(*value)) value++;
            put(out, size, &used, line, keyEnd - line, 0);
            put(out, size, &used, eq, 1, 0);
            put(out, size, &used, value, last - value, 1);
        }
    }
    free(text);
    if (used + 1 <= size) { out[used] = 0; return used; }
    out[size - 2] = out[size - 1] = 0;
    return size - 2;
}

DWORD GetPrivateProfileSectionNamesW(WCHAR *out, DWORD size, const WCHAR *fileName)
{
    return read_profile(NULL, out, size, fileName);
}

DWORD GetPrivateProfileSectionW(const WCHAR *section, WCHAR *out, DWORD size, const WCHAR *fileName)
{
    return read_profile(section, out, size, fileName);
}
