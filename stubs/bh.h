/* Shared by the stand-ins in stubs/: UTF-16 strings, the BH_DATA folder, and the path
   descriptors that bhflapi and bhusrmng both resolve from the file BH_DATA/paths. */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define BH_MAX 4096

/* UTF-16 w into UTF-8 out (BH_MAX bytes); a null w is the empty string. */
static char *bh_utf8(const uint16_t *w, char *out)
{
    size_t n = 0;
    while (w && *w && n + 4 < BH_MAX) {
        uint32_t c = *w++;
        if (c >= 0xD800 && c < 0xDC00 && *w >= 0xDC00 && *w < 0xE000) c = 0x10000 + ((c - 0xD800) << 10) + (*w++ - 0xDC00);
        if (c < 0x80) out[n++] = c;
        else if (c < 0x800) { out[n++] = 0xC0 | c >> 6; out[n++] = 0x80 | (c & 63); }
        else if (c < 0x10000) { out[n++] = 0xE0 | c >> 12; out[n++] = 0x80 | (c >> 6 & 63); out[n++] = 0x80 | (c & 63); }
        else { out[n++] = 0xF0 | c >> 18; out[n++] = 0x80 | (c >> 12 & 63); out[n++] = 0x80 | (c >> 6 & 63); out[n++] = 0x80 | (c & 63); }
    }
    out[n] = 0;
    return out;
}

/* UTF-8 s into UTF-16 out, which the caller sized; returns its length. */
static int bh_utf16(const char *s, uint16_t *out)
{
    const unsigned char *p = (const unsigned char *)s;
    int n = 0;
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= more ? 0x3F >> more : 0x7F;
        while (more-- && *p) c = c << 6 | (*p++ & 63);
        if (c >= 0x10000) { c -= 0x10000; out[n++] = 0xD800 | c >> 10; out[n++] = 0xDC00 | (c & 0x3FF); }
        else out[n++] = c;
    }
    out[n] = 0;
    return n;
}

/* BH_DATA/name into out (default folder ~/.bh), the folder created when needed. */
static char *bh_data(const char *name, char *out)
{
    const char *dir = getenv("BH_DATA");
    if (dir && *dir) snprintf(out, BH_MAX, "%s", dir);
    else snprintf(out, BH_MAX, "%s/.bh", getenv("HOME") ? getenv("HOME") : ".");
    mkdir(out, 0700);
    size_t n = strlen(out);
    snprintf(out + n, BH_MAX - n, "/%s", name);
    return out;
}

/* path without trailing slashes into out. */
static char *bh_norm(const char *path, char *out)
{
    size_t n = strlen(path);
    while (n > 1 && path[n - 1] == '/') n--;
    snprintf(out, BH_MAX, "%.*s", (int)n, path);
    return out;
}

/* The folder that holds path into out; 0 at the root. */
static int bh_parent(const char *path, char *out)
{
    char *slash = strrchr(bh_norm(path, out), '/');
    if (!slash || !strcmp(out, "/")) return 0;
    slash[slash == out] = 0;
    return 1;
}

/* The descriptor of path's own (37 bytes with its end) into guid; 0 when it has none. */
static int bh_own_guid(const char *path, char *guid)
{
    char file[BH_MAX], line[BH_MAX + 64], p[BH_MAX];
    FILE *f = fopen(bh_data("paths", file), "r");
    int found = 0;
    bh_norm(path, p);
    while (f && !found && fgets(line, sizeof line, f)) {
        line[strcspn(line, "\n")] = 0;
        if (strlen(line) > 37 && line[36] == '\t' && !strcmp(line + 37, p)) {
            memcpy(guid, line, 36);
            guid[36] = 0;
            found = 1;
        }
    }
    if (f) fclose(f);
    return found;
}

/* The descriptor that rules path, its own or the nearest parent folder's, into guid, and the path
   that holds it into owner (when given); 0 when there is none. */
static int bh_path_guid(const char *path, char *guid, char *owner)
{
    char p[BH_MAX], up[BH_MAX];
    bh_norm(path, p);
    while (!bh_own_guid(p, guid)) {
        if (!bh_parent(p, up)) return 0;
        strcpy(p, up);
    }
    if (owner) strcpy(owner, p);
    return 1;
}
