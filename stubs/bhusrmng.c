/* Stand-in of bhusrmng.dll, the product's user manager that talks to the cloud account service,
   which cannot be had here. Accounts in BH_DATA/accounts, one a line:
   login<TAB>name<TAB>active<TAB>registered<TAB>licenced (flags 1/0); the grants of a path's
   descriptor in BH_DATA/GUID.access, one a line: login<TAB>flag. */
#include "bh.h"

typedef struct {
    char login[256], name[256];
    int active, registered, licenced, granted;
} account;

static account *m_list;  /* the last search or access list */
static int m_count;
static uint32_t m_error;

static int fail(uint32_t code)
{
    m_error = code << 16;
    return 0;
}

static int add(account **list, int n, const account *item)
{
    if (n % 16 == 0) *list = realloc(*list, (n + 16) * sizeof **list);
    (*list)[n] = *item;
    return n + 1;
}

static int read_accounts(account **list)
{
    char file[BH_MAX], line[1024];
    FILE *f = fopen(bh_data("accounts", file), "r");
    int n = 0;
    *list = NULL;
    while (f && fgets(line, sizeof line, f)) {
        account a = { "", "", 0, 0, 0, 0 };
        if (sscanf(line, "%255[^\t\n]\t%255[^\t\n]\t%d\t%d\t%d", a.login, a.name, &a.active, &a.registered, &a.licenced) >= 1)
            n = add(list, n, &a);
    }
    if (f) fclose(f);
    return n;
}

static account *find(account *list, int n, const char *login)
{
    for (int i = 0; i < n; i++)
        if (list[i].login[0] && !strcmp(list[i].login, login)) return &list[i];
    return NULL;
}

/* The grants of path's descriptor, and the name of their file; -1 when path has no descriptor. */
static int read_grants(const uint16_t *path, char *file, account **list)
{
    char p[BH_MAX], name[64], line[1024];
    int n = 0;
    FILE *f;
    *list = NULL;
    if (!bh_path_guid(bh_utf8(path, p), name, NULL)) return -1;
    strcat(name, ".access");
    f = fopen(bh_data(name, file), "r");
    while (f && fgets(line, sizeof line, f)) {
        account a = { "", "", 0, 0, 0, 0 };
        if (sscanf(line, "%255[^\t\n]\t%d", a.login, &a.granted) == 2) n = add(list, n, &a);
    }
    if (f) fclose(f);
    return n;
}

/* Writes the grants whose login was not cleared. */
static int write_grants(const char *file, account *list, int n)
{
    FILE *f = fopen(file, "w");
    for (int i = 0; f && i < n; i++)
        if (list[i].login[0]) fprintf(f, "%s\t%d\n", list[i].login, list[i].granted);
    free(list);
    return (f && fclose(f) == 0) || fail(19);
}

static void keep(account *list, int n)
{
    free(m_list);
    m_list = list;
    m_count = n;
}

static int item_of(int item, uint16_t *login, uint16_t *name)
{
    if (item < 0 || item >= m_count) return fail(19);
    bh_utf16(m_list[item].login, login);
    bh_utf16(m_list[item].name, name);
    return 1;
}

int GetAccessAccountsDetails(int *total, int *active, int *registered, int *registeredActive, int *licencedActive)
{
    account *list;
    int n = read_accounts(&list);
    *total = n;
    *active = *registered = *registeredActive = *licencedActive = 0;
    for (int i = 0; i < n; i++) {
        *active += list[i].active != 0;
        *registered += list[i].registered != 0;
        *registeredActive += list[i].registered && list[i].active;
        *licencedActive += list[i].licenced && list[i].active;
    }
    free(list);
    return 1;
}

int SearchAccessAccountW(const uint16_t *text, int *items)
{
    char t[BH_MAX];
    account *list;
    int n = read_accounts(&list), found = 0;
    bh_utf8(text, t);
    for (int i = 0; i < n; i++)
        if (strcasestr(list[i].login, t) || strcasestr(list[i].name, t)) list[found++] = list[i];
    keep(list, found);
    *items = found;
    return 1;
}

int GetAccessAcountW(int item, uint16_t *login, uint16_t *name, int *active)
{
    if (!item_of(item, login, name)) return 0;
    *active = m_list[item].active;
    return 1;
}

int AccessAccountW(const uint16_t *login, int active)
{
    char l[BH_MAX], file[BH_MAX];
    account *list, *a;
    int n = read_accounts(&list);
    FILE *f;
    if (!(a = find(list, n, bh_utf8(login, l)))) {
        free(list);
        return fail(19);
    }
    a->active = active != 0;
    f = fopen(bh_data("accounts", file), "w");
    for (int i = 0; f && i < n; i++)
        fprintf(f, "%s\t%s\t%d\t%d\t%d\n", list[i].login, list[i].name, list[i].active, list[i].registered, list[i].licenced);
    free(list);
    return (f && fclose(f) == 0) || fail(19);
}

int FileAddAccessW(const uint16_t *path, const uint16_t **logins, const int *active, int loginsSize)
{
    char file[BH_MAX];
    account *list, *a, item = { "", "", 0, 0, 0, 0 };
    int n = read_grants(path, file, &list);
    if (n < 0) return fail(39);
    for (int i = 0; i < loginsSize; i++) {
        if (!(a = find(list, n, bh_utf8(logins[i], item.login)))) {
            n = add(&list, n, &item);
            a = &list[n - 1];
        }
        a->granted = active[i] != 0;
    }
    return write_grants(file, list, n);
}

int LoadFileAccessListW(const uint16_t *path, int *items)
{
    char file[BH_MAX];
    account *list, *accounts, *a;
    int n = read_grants(path, file, &list), count;
    if (n < 0) return fail(39);
    count = read_accounts(&accounts);
    for (int i = 0; i < n; i++)
        if ((a = find(accounts, count, list[i].login))) {
            strcpy(list[i].name, a->name);
            list[i].active = a->active;
        }
    free(accounts);
    keep(list, n);
    *items = n;
    return 1;
}

int GetFileAccessInfoW(int item, uint16_t *login, uint16_t *name, int *fileAccessActive, int *userAccessActive)
{
    if (!item_of(item, login, name)) return 0;
    *fileAccessActive = m_list[item].granted;
    *userAccessActive = m_list[item].active;
    return 1;
}

/* Sets the grant of login (remove: takes it away); an unknown login is error 19. */
static int change_grant(const uint16_t *path, const uint16_t *login, int granted, int remove)
{
    char file[BH_MAX], l[BH_MAX];
    account *list, *a;
    int n = read_grants(path, file, &list);
    if (n < 0) return fail(39);
    if (!(a = find(list, n, bh_utf8(login, l)))) {
        free(list);
        return fail(19);
    }
    a->granted = granted != 0;
    if (remove) a->login[0] = 0;
    return write_grants(file, list, n);
}

int FileSetAccessW(const uint16_t *path, const uint16_t *login, int fileAccessActive)
{
    return change_grant(path, login, fileAccessActive, 0);
}

int FileDeleteAccessW(const uint16_t *path, const uint16_t *login)
{
    return change_grant(path, login, 0, 1);
}

uint32_t GetErrorCode(void)
{
    return m_error;
}

void DestroyUserManager(void)
{
    keep(NULL, 0);
    m_error = 0;
}
