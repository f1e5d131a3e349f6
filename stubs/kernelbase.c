/* Stand-in of Windows' kernelbase.dll, which cannot be had here: GetLongPathNameW only. */
#include "bh.h"
#include <limits.h>

/* The full path of an existing shortPath into longPath and its length; 0 when it does not exist or does not fit. */
uint32_t GetLongPathNameW(const uint16_t *shortPath, uint16_t *longPath, uint32_t cchBuff)
{
    char in[BH_MAX], full[PATH_MAX];
    uint16_t w[PATH_MAX];
    int n;
    if (!realpath(bh_utf8(shortPath, in), full) || (uint32_t)(n = bh_utf16(full, w)) >= cchBuff) return 0;
    memcpy(longPath, w, (n + 1) * sizeof *w);
    return n;
}
