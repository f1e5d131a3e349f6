/* Stand-in of bhflapi.dll, the product's file-encryption API, which cannot be had here.
   Path descriptors in BH_DATA/paths, a random key per descriptor in BH_DATA/GUID.key, an encrypted
   file is "BHE1", its descriptor and the content XORed with a key stream from that key.
   Backup settings in BH_DATA/backup; an update is available while BH_DATA/update exists. */
#include "bh.h"
#include <errno.h>
#include <time.h>
#include <unistd.h>
#include <sys/random.h>

typedef int (*FileProgressReport)(uint64_t doneBytes, uint64_t totalBytes, uint32_t mode, void *obj);

static uint32_t m_lastError;

static int fail(uint32_t code, uint32_t detail)
{
    m_lastError = code << 16 | detail;
    return 0;
}

/* Gives path the descriptor guid, or takes its own away when guid is null. */
static int set_guid(const char *path, const char *guid)
{
    char file[BH_MAX], tmp[BH_MAX + 4], line[BH_MAX + 64], p[BH_MAX];
    FILE *in = fopen(bh_data("paths", file), "r"), *out;
    snprintf(tmp, sizeof tmp, "%s.tmp", file);
    if (!(out = fopen(tmp, "w"))) return fail(19, errno);
    bh_norm(path, p);
    while (in && fgets(line, sizeof line, in)) {
        line[strcspn(line, "\n")] = 0;
        if (strlen(line) <= 37 || strcmp(line + 37, p)) fprintf(out, "%s\n", line);
    }
    if (guid) fprintf(out, "%s\t%s\n", guid, p);
    if (in) fclose(in);
    fclose(out);
    return rename(tmp, file) == 0 || fail(19, errno);
}

/* The key of descriptor guid, made when create is set and it has none. */
static int load_key(const char *guid, uint64_t key[4], int create)
{
    char name[64], file[BH_MAX];
    FILE *f;
    snprintf(name, sizeof name, "%s.key", guid);
    if ((f = fopen(bh_data(name, file), "rb"))) {
        int ok = fread(key, 8, 4, f) == 4;
        fclose(f);
        return ok;
    }
    if (!create || getrandom(key, 32, 0) != 32 || !(f = fopen(file, "wb"))) return 0;
    fwrite(key, 8, 4, f);
    return fclose(f) == 0;
}

static uint64_t mix(uint64_t z)
{
    z = (z ^ z >> 30) * 0xBF58476D1CE4E5B9ULL;
    z = (z ^ z >> 27) * 0x94D049BB133111EBULL;
    return z ^ z >> 31;
}

/* XORs buf, found at offset pos (a multiple of 8) of the content, with the key stream. */
static void xor_stream(const uint64_t key[4], uint64_t pos, unsigned char *buf, size_t n)
{
    uint64_t w = 0;
    for (size_t i = 0; i < n; i++) {
        if (i % 8 == 0) w = mix(key[0] ^ mix(key[1] + (pos + i) / 8)) ^ key[2];
        buf[i] ^= (unsigned char)(w >> (i % 8 * 8));
    }
}

/* Reads the header of an encrypted file into head (41 bytes); 0 when f is no such file. */
static int read_head(FILE *f, char *head)
{
    head[40] = 0;
    return fread(head, 1, 40, f) == 40 && !memcmp(head, "BHE1", 4)
        && head[12] == '-' && head[17] == '-' && head[22] == '-' && head[27] == '-';
}

static int is_encrypted(const uint16_t *path, char *head)
{
    char p[BH_MAX];
    FILE *f = fopen(bh_utf8(path, p), "rb");
    int result = f && read_head(f, head);
    if (f) fclose(f);
    return result;
}

static int crypt_file(const uint16_t *wsrc, const uint16_t *wdest, int overrideSrc,
                      FileProgressReport report, void *obj, int encrypt)
{
    char src[BH_MAX], dest[BH_MAX], tmp[BH_MAX + 8], head[41], guid[37];
    unsigned char buf[65536];
    uint64_t key[4], done = 0, total;
    struct stat st;
    FILE *in, *out, *backup = NULL;
    size_t n;
    int ok = 1;

    bh_utf8(wsrc, src);
    bh_utf8(wdest, dest);
    if (*dest && stat(dest, &st) == 0 && S_ISDIR(st.st_mode)) {
        size_t len = strlen(dest);
        const char *name = strrchr(src, '/');
        snprintf(dest + len, BH_MAX - len, "/%s", name ? name + 1 : src);
    }
    if (!(in = fopen(src, "rb")) || fstat(fileno(in), &st) != 0) {
        ok = fail(19, errno);
        if (in) fclose(in);
        return ok;
    }
    if (read_head(in, head) == encrypt) {
        fclose(in);
        return fail(19, 0);
    }
    if (encrypt) rewind(in);
    if (!(encrypt ? bh_path_guid(src, guid, NULL) : (strcpy(guid, head + 4), 1)) || !load_key(guid, key, 0)) {
        fclose(in);
        return fail(39, 0);
    }
    total = st.st_size - (encrypt ? 0 : 40);

    int toDest = *dest && !overrideSrc;
    snprintf(tmp, sizeof tmp, "%s%s", toDest ? dest : src, toDest ? "" : ".bhtmp");
    if (*dest && overrideSrc && !(backup = fopen(dest, "wb"))) ok = fail(19, errno);
    if (ok && !(out = fopen(tmp, "wb"))) ok = fail(19, errno);
    if (!ok) {
        fclose(in);
        if (backup) fclose(backup);
        return 0;
    }
    if (backup && !encrypt) fwrite(head, 1, 40, backup);
    if (encrypt) fprintf(out, "BHE1%s", guid);
    while (ok && (n = fread(buf, 1, sizeof buf, in)) > 0) {
        if (backup && fwrite(buf, 1, n, backup) != n) ok = fail(19, errno);
        xor_stream(key, done, buf, n);
        if (fwrite(buf, 1, n, out) != n) ok = fail(19, errno);
        done += n;
        if (ok && total > 0 && report && !report(done, total, 0, obj)) ok = fail(19, 0);
    }
    if (ferror(in)) ok = fail(19, errno);
    fclose(in);
    if (backup && fclose(backup) != 0) ok = fail(19, errno);
    if (fclose(out) != 0) ok = ok && fail(19, errno);
    if (ok && !toDest && rename(tmp, src) != 0) ok = fail(19, errno);
    if (!ok) unlink(tmp);
    return ok;
}

int BhEncryptFileW(const uint16_t *src, const uint16_t *dest, int overrideSrc, FileProgressReport report, void *obj)
{
    return crypt_file(src, dest, overrideSrc, report, obj, 1);
}

int BhDecryptFileW(const uint16_t *src, const uint16_t *dest, int overrideSrc, FileProgressReport report, void *obj)
{
    return crypt_file(src, dest, overrideSrc, report, obj, 0);
}

int BhIsEncryptFileW(const uint16_t *path)
{
    char head[41];
    return is_encrypted(path, head);
}

int BhIsEncryptFileCopyGuidW(const uint16_t *path, uint16_t *guid)
{
    char head[41];
    if (!is_encrypted(path, head)) return fail(19, 0);
    bh_utf16(head + 4, guid);
    return 1;
}

int BhHasSelfGuidW(const uint16_t *path)
{
    char p[BH_MAX], guid[37];
    return bh_own_guid(bh_utf8(path, p), guid);
}

int BhHasParentGuidW(const uint16_t *path)
{
    char p[BH_MAX], up[BH_MAX], guid[37];
    return bh_parent(bh_utf8(path, p), up) && bh_path_guid(up, guid, NULL);
}

int BhGetParentPathGuildW(const uint16_t *path, uint16_t *pathWithGuid)
{
    char p[BH_MAX], up[BH_MAX], guid[37];
    if (!bh_parent(bh_utf8(path, p), up) || !bh_path_guid(up, guid, up)) return fail(39, 0);
    bh_utf16(up, pathWithGuid);
    return 1;
}

int BhCopyPathGuidW(const uint16_t *path, uint16_t *guid)
{
    char p[BH_MAX], g[37];
    if (!bh_path_guid(bh_utf8(path, p), g, NULL)) return fail(39, 0);
    bh_utf16(g, guid);
    return 1;
}

int BhCreatePathDirectGuidW(const uint16_t *path, const uint16_t *guid)
{
    char p[BH_MAX], g[BH_MAX];
    uint64_t key[4];
    if (strlen(bh_utf8(guid, g)) != 36 || !load_key(g, key, 1)) return fail(19, 0);
    return set_guid(bh_utf8(path, p), g);
}

int BhCreatePathGuidW(const uint16_t *path)
{
    char p[BH_MAX], guid[37];
    unsigned char b[16];
    uint64_t key[4];
    if (bh_path_guid(bh_utf8(path, p), guid, NULL)) return 1;
    if (getrandom(b, 16, 0) != 16) return fail(19, errno);
    b[6] = (b[6] & 0x0F) | 0x40;
    b[8] = (b[8] & 0x3F) | 0x80;
    snprintf(guid, sizeof guid, "%02x%02x%02x%02x-%02x%02x-%02x%02x-%02x%02x-%02x%02x%02x%02x%02x%02x",
             b[0], b[1], b[2], b[3], b[4], b[5], b[6], b[7], b[8], b[9], b[10], b[11], b[12], b[13], b[14], b[15]);
    if (!load_key(guid, key, 1)) return fail(19, errno);
    return set_guid(p, guid);
}

int BhRemovePathGuidW(const uint16_t *path)
{
    char p[BH_MAX], guid[37];
    if (!bh_own_guid(bh_utf8(path, p), guid)) return fail(39, 0);
    return set_guid(p, NULL);
}

uint32_t BhGetLastError(void)
{
    return m_lastError;
}

void BhDestroyFileApi(void)
{
    m_lastError = 0;
}

int BhGetBackupSettingsW(int *makebackup, int *movebackup, int addTmpSubFolder, uint16_t *path)
{
    char file[BH_MAX], p[BH_MAX] = "";
    FILE *f = fopen(bh_data("backup", file), "r");
    *makebackup = *movebackup = 0;
    if (f) {
        if (fscanf(f, "%d %d\n", makebackup, movebackup) != 2 || !fgets(p, sizeof p - 32, f)) p[0] = 0;
        p[strcspn(p, "\n")] = 0;
        fclose(f);
    }
    if (addTmpSubFolder && *p) {
        time_t now = time(NULL);
        strftime(p + strlen(p), 32, "/%Y-%m-%d_%H-%M-%S", localtime(&now));
    }
    bh_utf16(p, path);
    return 1;
}

int BhSetBackupSettingsW(int makebackup, int movebackup, const uint16_t *path)
{
    char file[BH_MAX], p[BH_MAX];
    FILE *f = fopen(bh_data("backup", file), "w");
    if (!f) return fail(19, errno);
    fprintf(f, "%d %d\n%s\n", makebackup != 0, movebackup != 0, bh_utf8(path, p));
    return fclose(f) == 0 || fail(19, errno);
}

int BhCheckUpdate(int *avl, uint16_t *pathWithGuid)
{
    char file[BH_MAX];
    *avl = access(bh_data("update", file), F_OK) == 0;
    bh_utf16(*avl ? file : "", pathWithGuid);
    return 1;
}
