/* Stands in for the Windows kernel32/user32/gdi32 functions TelsaNex declares (Mono on Linux has none). */
