/* coredll.c - stands in for the Windows CE device's coredll.dll (registry, processes, special
 * folders, system calls, and the window list) so that the programs run on Linux under Mono.
 *
 * Build: gcc -shared -fPIC -O2 -o libcoredll.so stubs/coredll/coredll.c -lX11
 *
 * Mono marshals every string and StringBuilder here as UTF-8 char*; handles are pointer-sized.
 * Registry: one REGEDIT4-style text file ($COREDLL_REGISTRY, default ~/.coredll/registry.reg),
 * read at each call and written back after each change, under an flock on "<file>.lock"; a
 * missing file starts as a copy of factory.reg beside this library.
 * Process handles are Linux pids. Window handles are the X11 window ids of $DISPLAY.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <sys/sysinfo.h>
#include <sys/wait.h>
#include <unistd.h>
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

typedef uint32_t DWORD;
static __thread DWORD last_error;
static int set_err(DWORD e) { last_error = e; return 0; }
int GetLastError(void) { return (int)last_error; }

/* ---------- small helpers ---------- */
typedef struct { char *s; size_t n, cap; } Buf;   /* growable, always NUL-terminated */
static void put(Buf *b, const void *p, size_t n) {
    if (b->n + n + 1 > b->cap) { b->cap = (b->n + n + 1) * 2; b->s = realloc(b->s, b->cap); }
    memcpy(b->s + b->n, p, n);
    b->s[b->n += n] = 0;
}
static void putch(Buf *b, int c) { char ch = (char)c; put(b, &ch, 1); }
static void put16(Buf *b, unsigned u) { putch(b, u & 0xff); putch(b, u >> 8); }

static int fold(int c) { c &= 0xff; return (c >= 'A' && c <= 'Z') ? c + 32 : c; }
static int ci_ncmp(const char *a, const char *b, size_t n) {
    for (; n; n--, a++, b++) {
        int d = fold(*a) - fold(*b);
        if (d || !*a) return d;
    }
    return 0;
}
static int ci_eq(const char *a, const char *b) { return ci_ncmp(a, b, (size_t)-1) == 0; }

static void mkdir_p(const char *path) {
    char *p = strdup(path);
    for (char *c = p + 1; ; c++)
        if (*c == '/' || !*c) {
            char keep = *c;
            *c = 0;
            mkdir(p, 0755);
            if (!(*c = keep)) break;
        }
    free(p);
}

static char *read_file(const char *path) {
    FILE *f = fopen(path, "rb");
    Buf b = {0};
    char tmp[8192];
    size_t n;
    if (!f) return NULL;
    put(&b, "", 0);
    while ((n = fread(tmp, 1, sizeof tmp, f)) > 0) put(&b, tmp, n);
    fclose(f);
    return b.s;
}

/* UTF-16LE (len bytes) -> UTF-8. strict: NULL unless it is a clean REG_SZ (one NUL, at the end;
 * no control characters or broken surrogates); else bad units become U+FFFD. */
static char *utf16_to_utf8(const unsigned char *d, size_t len, int strict) {
    Buf b = {0};
    put(&b, "", 0);
    if (strict && (len < 2 || len % 2 || d[len - 1] || d[len - 2])) goto bad;
    for (size_t i = 0; i + 2 < len + !strict; i += 2) {
        unsigned c = d[i] | d[i + 1] << 8, c2 = i + 4 <= len ? d[i + 2] | d[i + 3] << 8 : 0;
        if (c < 0x20 && strict) goto bad;
        if (c >= 0xD800 && c < 0xDC00 && c2 >= 0xDC00 && c2 < 0xE000) { c = 0x10000 + ((c - 0xD800) << 10) + (c2 - 0xDC00); i += 2; }
        if (c >= 0xD800 && c < 0xE000) { if (strict) goto bad; c = 0xFFFD; }
        if (c < 0x80) putch(&b, c);
        else if (c < 0x800) { putch(&b, 0xC0 | c >> 6); putch(&b, 0x80 | (c & 63)); }
        else if (c < 0x10000) { putch(&b, 0xE0 | c >> 12); putch(&b, 0x80 | (c >> 6 & 63)); putch(&b, 0x80 | (c & 63)); }
        else { putch(&b, 0xF0 | c >> 18); putch(&b, 0x80 | (c >> 12 & 63)); putch(&b, 0x80 | (c >> 6 & 63)); putch(&b, 0x80 | (c & 63)); }
    }
    return b.s;
bad:
    free(b.s);
    return NULL;
}

/* UTF-8 -> UTF-16LE, with its terminating NUL, appended to out. */
static void utf8_to_utf16(const char *s, Buf *out) {
    for (const unsigned char *p = (const unsigned char *)s; *p; ) {
        unsigned c = *p++, need = 0;
        if (c >= 0xC0 && c < 0xE0) { c &= 31; need = 1; }
        else if (c >= 0xE0 && c < 0xF0) { c &= 15; need = 2; }
        else if (c >= 0xF0 && c < 0xF8) { c &= 7; need = 3; }
        else if (c >= 0x80) c = 0xFFFD;
        while (need && (*p & 0xC0) == 0x80) { c = c << 6 | (*p++ & 63); need--; }
        if (need || c > 0x10FFFF) c = 0xFFFD;
        if (c >= 0x10000) { put16(out, 0xD800 + ((c - 0x10000) >> 10)); put16(out, 0xDC00 + ((c - 0x10000) & 0x3FF)); }
        else put16(out, c);
    }
    put16(out, 0);
}

/* ---------- registry store: loaded from the file for the length of one call ---------- */
typedef struct { char *name; DWORD type, len; unsigned char *data; } Val;
typedef struct { int root; char *path; Val *v; int nv; } Key;   /* path "" is the root itself */
static Key *keys;
static int nkeys;
static const char *root_names[4] = { "HKEY_CLASSES_ROOT", "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE", "HKEY_USERS" };

static void free_key(Key *k) {
    for (int i = 0; i < k->nv; i++) { free(k->v[i].name); free(k->v[i].data); }
    free(k->v);
    free(k->path);
}

static Key *find_key(int root, const char *path) {
    for (int i = 0; i < nkeys; i++)
        if (keys[i].root == root && ci_eq(keys[i].path, path)) return &keys[i];
    return NULL;
}

/* Finds or creates root\path, creating every missing parent first. */
static Key *add_key(int root, const char *path) {
    Key *k = find_key(root, path);
    const char *bs = strrchr(path, '\\');
    if (k) return k;
    if (bs) { char *parent = strndup(path, bs - path); add_key(root, parent); free(parent); }
    else if (*path) add_key(root, "");
    keys = realloc(keys, (nkeys + 1) * sizeof(Key));
    k = &keys[nkeys++];
    memset(k, 0, sizeof *k);
    k->root = root;
    k->path = strdup(path);
    return k;
}

/* base\sub with empty segments dropped (so no key name is ever empty). */
static char *join(const char *base, const char *sub) {
    Buf b = {0};
    const char *parts[2] = { base, sub ? sub : "" };
    put(&b, "", 0);
    for (int i = 0; i < 2; i++)
        for (const char *p = parts[i]; *p; p += *p != 0) {
            size_t n = strcspn(p, "\\");
            if (n) { if (b.n) putch(&b, '\\'); put(&b, p, n); }
            p += n;
        }
    return b.s;
}

static int is_under(const char *path, const char *p) {   /* path is p or below it */
    size_t n = strlen(p);
    return ci_ncmp(path, p, n) == 0 && (path[n] == 0 || path[n] == '\\');
}

static int is_child(const char *path, const char *base) {
    size_t n = strlen(base);
    if (!*path) return 0;
    if (!n) return !strchr(path, '\\');
    return ci_ncmp(path, base, n) == 0 && path[n] == '\\' && !strchr(path + n + 1, '\\');
}

static Val *find_val(Key *k, const char *name) {
    for (int i = 0; i < k->nv; i++)
        if (ci_eq(k->v[i].name, name ? name : "")) return &k->v[i];
    return NULL;
}

static void set_val(Key *k, const char *name, DWORD type, const void *data, DWORD len) {
    Val *v = find_val(k, name);
    if (v) free(v->data);
    else {
        k->v = realloc(k->v, (k->nv + 1) * sizeof(Val));
        v = &k->v[k->nv++];
        v->name = strdup(name ? name : "");
    }
    v->type = type;
    v->len = len;
    v->data = malloc(len ? len : 1);
    if (len) memcpy(v->data, data, len);
}

/* ---------- the text file ---------- */
static char *parse_quoted(char **pp) {   /* *pp at the opening quote; \\ and \" unescaped */
    char *p = *pp + 1;
    Buf b = {0};
    put(&b, "", 0);
    while (*p && *p != '"' && *p != '\n') {
        if (*p == '\\' && (p[1] == '\\' || p[1] == '"')) p++;
        putch(&b, *p++);
    }
    *pp = p + (*p == '"');
    return b.s;
}

static int hexval(int c) {
    return c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'f' ? c - 'a' + 10 : c >= 'A' && c <= 'F' ? c - 'A' + 10 : -1;
}

static void parse_value(char **pp, Key *k) {   /* "name"=... or @=... */
    char *p = *pp, *name = *p == '@' ? (p++, strdup("")) : parse_quoted(&p), *s;
    Buf b = {0};
    DWORD type = 3;
    while (*p == ' ' || *p == '\t') p++;
    if (*p != '=') goto out;
    for (p++; *p == ' ' || *p == '\t'; p++) {}
    if (*p == '"') {
        utf8_to_utf16(s = parse_quoted(&p), &b);
        free(s);
        type = 1;
    } else if (!ci_ncmp(p, "dword:", 6)) {
        unsigned long x = strtoul(p + 6, &p, 16);
        for (int i = 0; i < 4; i++) putch(&b, (x >> (8 * i)) & 0xff);
        type = 4;
    } else if (!ci_ncmp(p, "hex", 3)) {
        if (*(p += 3) == '(') { type = strtoul(p + 1, &p, 16); if (*p == ')') p++; }
        if (*p != ':') goto out;
        for (p++, put(&b, "", 0); ; ) {
            while (*p == ' ' || *p == '\t' || *p == ',' || *p == '\r') p++;
            if (*p == '\\') {   /* regedit-style continuation onto the next line */
                char *q = p + 1 + strspn(p + 1, " \t\r");
                if (*q != '\n') break;
                p = q + 1;
                continue;
            }
            if (hexval(*p) < 0) break;
            int x = hexval(*p++);
            if (hexval(*p) >= 0) x = x * 16 + hexval(*p++);
            putch(&b, x);
        }
    } else goto out;
    set_val(k, name, type, b.s, (DWORD)b.n);
out:
    free(name);
    free(b.s);
    *pp = p;
}

static void parse(char *p) {
    Key *cur = NULL;
    while (*p) {
        p += strspn(p, " \t\r");
        char *eol = p + strcspn(p, "\n"), *rb = eol;
        if (*p == '[') {   /* [HKEY_...\path]; other lines (REGEDIT4, ; comments) are skipped */
            cur = NULL;
            while (rb > p && *rb != ']') rb--;
            if (rb > p) {
                char *h = p + 1, *path;
                *rb = 0;
                size_t rl = strcspn(h, "\\");
                for (int r = 0; r < 4; r++)
                    if (strlen(root_names[r]) == rl && !ci_ncmp(h, root_names[r], rl)) {
                        cur = add_key(r, path = join("", h + rl));
                        free(path);
                    }
            }
        } else if ((*p == '"' || *p == '@') && cur) {
            parse_value(&p, cur);
            eol = p + strcspn(p, "\n");
        }
        p = *eol ? eol + 1 : eol;
    }
}

static void write_quoted(FILE *f, const char *s) {
    fputc('"', f);
    for (; *s; s++) {
        if (*s == '\\' || *s == '"') fputc('\\', f);
        fputc(*s, f);
    }
    fputc('"', f);
}

static void write_val(FILE *f, const Val *v) {
    char *t;
    if (*v->name) write_quoted(f, v->name); else fputc('@', f);
    fputc('=', f);
    if (v->type == 1 && (t = utf16_to_utf8(v->data, v->len, 1))) {
        write_quoted(f, t);
        free(t);
    } else if (v->type == 4 && v->len == 4) {
        fprintf(f, "dword:%08x", (unsigned)(v->data[0] | v->data[1] << 8 | v->data[2] << 16 | (DWORD)v->data[3] << 24));
    } else {
        if (v->type == 3) fputs("hex:", f); else fprintf(f, "hex(%x):", (unsigned)v->type);
        for (DWORD i = 0; i < v->len; i++) fprintf(f, i ? ",%02x" : "%02x", v->data[i]);
    }
    fputc('\n', f);
}

static int cmp_keys(const void *a, const void *b) {   /* by root, then path; parents first */
    const Key *x = *(Key *const *)a, *y = *(Key *const *)b;
    if (x->root != y->root) return x->root - y->root;
    for (const char *p = x->path, *q = y->path; ; p++, q++) {
        int c = *p == '\\' ? 1 : fold(*p), d = *q == '\\' ? 1 : fold(*q);
        if (c != d || !c) return c - d;
    }
}

static char reg_path[4096];
static int lock_fd = -1;
static pthread_mutex_t reg_mu = PTHREAD_MUTEX_INITIALIZER;

static int save(void) {   /* to <file>.tmp, then renamed over the file */
    char tmp[4200];
    snprintf(tmp, sizeof tmp, "%s.tmp", reg_path);
    FILE *f = fopen(tmp, "w");
    if (!f) return -1;
    Key **order = malloc((nkeys + 1) * sizeof(Key *));
    for (int i = 0; i < nkeys; i++) order[i] = &keys[i];
    qsort(order, nkeys, sizeof(Key *), cmp_keys);
    fputs("REGEDIT4\n", f);
    for (int i = 0; i < nkeys; i++) {
        Key *k = order[i];
        if (!*k->path && !k->nv) continue;   /* the four roots always exist */
        fprintf(f, "\n[%s%s%s]\n", root_names[k->root], *k->path ? "\\" : "", k->path);
        for (int j = 0; j < k->nv; j++) write_val(f, &k->v[j]);
    }
    free(order);
    int bad = ferror(f);
    if (fclose(f) || bad || rename(tmp, reg_path)) { unlink(tmp); return -1; }
    return 0;
}

/* Locks, then loads the file into the store (first making it from factory.reg when missing). */
static void reg_begin(void) {
    const char *e = getenv("COREDLL_REGISTRY"), *home = getenv("HOME");
    char lk[4200], fac[4200], *text = NULL, *dir, *slash;
    Dl_info info;
    pthread_mutex_lock(&reg_mu);
    if (e && *e) snprintf(reg_path, sizeof reg_path, "%s", e);
    else snprintf(reg_path, sizeof reg_path, "%s/.coredll/registry.reg", home && *home ? home : "/tmp");
    dir = strdup(reg_path);
    if ((slash = strrchr(dir, '/')) && slash > dir) { *slash = 0; mkdir_p(dir); }
    free(dir);
    snprintf(lk, sizeof lk, "%s.lock", reg_path);
    if ((lock_fd = open(lk, O_RDWR | O_CREAT | O_CLOEXEC, 0644)) >= 0)
        while (flock(lock_fd, LOCK_EX) < 0 && errno == EINTR) {}
    if (access(reg_path, F_OK) != 0) {
        if (dladdr((void *)reg_begin, &info) && info.dli_fname) {
            snprintf(fac, sizeof fac, "%s", info.dli_fname);
            strcpy(strrchr(fac, '/') ? strrchr(fac, '/') + 1 : fac, "factory.reg");
            text = read_file(fac);
        }
        FILE *f = fopen(reg_path, "w");
        if (f) { fputs(text ? text : "REGEDIT4\n", f); fclose(f); }
        free(text);
    }
    for (int i = 0; i < nkeys; i++) free_key(&keys[i]);
    free(keys);
    keys = NULL;
    nkeys = 0;
    for (int r = 0; r < 4; r++) add_key(r, "");
    if ((text = read_file(reg_path))) { parse(text); free(text); }
}

static int reg_end(int changed, int rc) {
    if (changed && save() != 0 && rc == 0) rc = 1016;   /* ERROR_REGISTRY_IO_FAILED */
    if (lock_fd >= 0) { close(lock_fd); lock_fd = -1; }
    pthread_mutex_unlock(&reg_mu);
    last_error = rc;
    return rc;
}

/* Open key handles: HBASE + slot, each remembering root and path. */
typedef struct { int used, root; char *path; } Handle;
static Handle *htab;
static int nh;
#define HBASE 0x1000

static int resolve(uintptr_t h, int *root, const char **path) {
    uint64_t hi = (uint64_t)h >> 32;
    uint32_t lo = (uint32_t)h;
    if ((hi == 0 || hi == 0xFFFFFFFFu) && lo >= 0x80000000u && lo <= 0x80000003u) {   /* HKCR..HKU */
        *root = (int)(lo - 0x80000000u);
        *path = "";
        return 1;
    }
    if (h - HBASE >= (uintptr_t)nh || !htab[h - HBASE].used) return 0;
    *root = htab[h - HBASE].root;
    *path = htab[h - HBASE].path;
    return 1;
}

static uintptr_t new_handle(int root, const char *path) {
    int i = 0;
    while (i < nh && htab[i].used) i++;
    if (i == nh) htab = realloc(htab, ++nh * sizeof(Handle));
    htab[i] = (Handle){ 1, root, strdup(path) };
    return HBASE + (uintptr_t)i;
}

/* The key a handle stands for, or NULL (rc set) when the handle is bad or the key is gone. */
static Key *handle_key(uintptr_t h, int *rc) {
    int root;
    const char *path;
    Key *k = NULL;
    if (!resolve(h, &root, &path)) *rc = 6;                   /* ERROR_INVALID_HANDLE */
    else if (!(k = find_key(root, path))) *rc = 1018;         /* ERROR_KEY_DELETED */
    return k;
}

static int copy_name(const char *s, char *buf, int32_t *cch) {   /* cch: buffer size in, length out */
    size_t n = strlen(s);
    if (!buf || !cch || (int64_t)n >= *cch) { if (cch) *cch = (int32_t)n + 1; return 234; }   /* ERROR_MORE_DATA */
    memcpy(buf, s, n + 1);
    *cch = (int32_t)n;
    return 0;
}

static int open_key(uintptr_t h, const char *sub, int create, uintptr_t *result, DWORD *disposition) {
    int root, rc = 0, created = 0;
    const char *base;
    reg_begin();
    if (!resolve(h, &root, &base)) rc = 6;
    else if (!result) rc = 87;
    else {
        char *p = join(base, sub);
        created = create && !find_key(root, p);
        if (created) add_key(root, p);
        if (disposition) *disposition = created ? 1 : 2;   /* REG_CREATED_NEW_KEY / REG_OPENED_EXISTING_KEY */
        if (find_key(root, p)) *result = new_handle(root, p); else rc = 2;
        free(p);
    }
    return reg_end(created, rc);
}

static int copy_data(const Val *v, DWORD *type, unsigned char *data, DWORD *cb) {   /* data NULL: type and size only */
    int rc = 0;
    if (type) *type = v->type;
    if (data && (!cb || *cb < v->len)) rc = 234;
    else if (data) memcpy(data, v->data, v->len);
    if (cb) *cb = v->len;
    return rc;
}

int RegCreateKeyEx(uintptr_t h, const char *sub, DWORD reserved, char *cls, DWORD options, DWORD sam,
                   void *security, uintptr_t *result, DWORD *disposition) {
    return open_key(h, sub, 1, result, disposition);
}

int RegOpenKeyEx(uintptr_t h, const char *sub, DWORD options, DWORD sam, uintptr_t *result) {
    return open_key(h, sub, 0, result, NULL);
}

int RegCloseKey(uintptr_t h) {
    int root, rc = 0;
    const char *path;
    pthread_mutex_lock(&reg_mu);
    if (!resolve(h, &root, &path)) rc = 6;
    else if (h - HBASE < (uintptr_t)nh) { free(htab[h - HBASE].path); htab[h - HBASE].used = 0; }
    pthread_mutex_unlock(&reg_mu);
    return (int)(last_error = rc);
}

int RegDeleteKey(uintptr_t h, const char *sub) {   /* with all its subkeys, as CE does */
    int root, rc = 0, j = 0;
    const char *base;
    reg_begin();
    if (!resolve(h, &root, &base)) return reg_end(0, 6);
    char *p = join(base, sub);
    if (!*p) rc = 5;   /* a root cannot be deleted */
    else if (!find_key(root, p)) rc = 2;
    else {
        for (int i = 0; i < nkeys; i++)
            if (keys[i].root == root && is_under(keys[i].path, p)) free_key(&keys[i]);
            else keys[j++] = keys[i];
        nkeys = j;
    }
    free(p);
    return reg_end(rc == 0, rc);
}

int RegEnumKeyEx(uintptr_t h, int32_t index, char *name, int32_t *cch, void *reserved, void *cls,
                 void *ccls, void *lastWrite) {
    int rc = 0, n = 0;
    reg_begin();
    Key *k = handle_key(h, &rc);
    if (k) rc = 259;   /* ERROR_NO_MORE_ITEMS */
    for (int i = 0; k && i < nkeys; i++)
        if (keys[i].root == k->root && is_child(keys[i].path, k->path) && n++ == index) {
            const char *leaf = strrchr(keys[i].path, '\\');
            rc = copy_name(leaf ? leaf + 1 : keys[i].path, name, cch);
            break;
        }
    return reg_end(0, rc);
}

int RegEnumValue(uintptr_t h, int32_t index, char *name, int32_t *cch, void *reserved, DWORD *type,
                 unsigned char *data, DWORD *cb) {
    int rc = 0;
    reg_begin();
    Key *k = handle_key(h, &rc);
    if (k && (index < 0 || index >= k->nv)) rc = 259;
    else if (k) {
        rc = copy_name(k->v[index].name, name, cch);
        if (copy_data(&k->v[index], type, data, cb)) rc = 234;
    }
    return reg_end(0, rc);
}

int RegQueryValueEx(uintptr_t h, const char *name, void *reserved, DWORD *type, unsigned char *data, DWORD *cb) {
    int rc = 0;
    reg_begin();
    Key *k = handle_key(h, &rc);
    Val *v = k ? find_val(k, name) : NULL;
    if (k && !v) rc = 2;
    else if (v) rc = copy_data(v, type, data, cb);
    return reg_end(0, rc);
}

int RegSetValueEx(uintptr_t h, const char *name, uintptr_t reserved, DWORD type, const unsigned char *data, DWORD cb) {
    int rc = 0;
    reg_begin();
    Key *k = handle_key(h, &rc);
    if (k && !data && cb) rc = 87;
    else if (k) set_val(k, name, type, data, cb);
    return reg_end(rc == 0, rc);
}

int RegDeleteValue(uintptr_t h, const char *name) {
    int rc = 0;
    reg_begin();
    Key *k = handle_key(h, &rc);
    Val *v = k ? find_val(k, name) : NULL;
    if (k && !v) rc = 2;
    else if (v) {
        free(v->name);
        free(v->data);
        memmove(v, v + 1, (k->nv - (v - k->v) - 1) * sizeof(Val));
        k->nv--;
    }
    return reg_end(rc == 0, rc);
}

/* ---------- processes ---------- */
typedef struct { void *hProcess, *hThread; int32_t dwProcessId, dwThreadId; } PROCESS_INFORMATION;
typedef struct {
    DWORD cbSize, fMask;
    void *hwnd;
    const unsigned char *lpVerb, *lpFile, *lpParameters, *lpDirectory;   /* UTF-16LE */
    int nShow;
    void *hInstApp, *lpIDList, *lpClass, *hkeyClass;
    DWORD dwHotKey;
    void *hIcon, *hProcess;
} SHELLEXECUTEINFO;

/* Children we started: reaped lazily so that none lingers as a zombie, then remembered as done. */
static struct { pid_t pid; int done; } kids[64];
static pthread_mutex_t kid_mu = PTHREAD_MUTEX_INITIALIZER;

static void reap(void) {
    for (int i = 0; i < 64; i++)
        if (kids[i].pid && !kids[i].done && waitpid(kids[i].pid, NULL, WNOHANG) == kids[i].pid) kids[i].done = 1;
}

static void track(pid_t pid) {
    int slot = -1;
    for (int i = 0; i < 64 && (slot < 0 || kids[slot].pid); i++)
        if (!kids[i].pid || kids[i].done) slot = i;
    if (slot >= 0) { kids[slot].pid = pid; kids[slot].done = 0; }
}

static void add_arg(char ***av, int *n, char *s) {
    *av = realloc(*av, (*n + 2) * sizeof(char *));
    (*av)[(*n)++] = s;
    (*av)[*n] = NULL;
}

/* Windows rules: blanks separate, double quotes group and are removed, 2n backslashes before a
 * quote give n backslashes, 2n+1 give n and a literal quote, "" inside quotes is a quote. */
static void split_args(const char *s, char ***av, int *n) {
    while (s && *(s += strspn(s, " \t"))) {
        Buf b = {0};
        int q = 0;
        put(&b, "", 0);
        while (*s && (q || (*s != ' ' && *s != '\t'))) {
            size_t k = strspn(s, "\\");
            if (k && s[k] == '"') {
                for (size_t i = 0; i < k / 2; i++) putch(&b, '\\');
                s += k;
                if (k % 2) { putch(&b, '"'); s++; }
            } else if (k) {
                put(&b, s, k);
                s += k;
            } else if (*s == '"') {
                if (q && s[1] == '"') { putch(&b, '"'); s += 2; } else { q = !q; s++; }
            } else putch(&b, *s++);
        }
        add_arg(av, n, b.s);
    }
}

/* Starts image (a device path) with the arguments in cmdline; a .NET exe ("MZ") runs under mono.
 * detach: double fork, nobody waits. Returns the pid, or 0 with the last error set. The child
 * reports a failed exec through a close-on-exec pipe. */
static pid_t spawn(const char *image_in, const char *cmdline, int detach) {
    char *image = strdup(image_in), **av = NULL, mz[2] = {0};
    int n = 0, fd, pfd[2], e = 0;
    pid_t pid = 0;
    ssize_t r;
    for (char *c = image; *c; c++) if (*c == '\\') *c = '/';
    if ((fd = open(image, O_RDONLY | O_CLOEXEC)) < 0) { set_err(2); free(image); return 0; }
    if (read(fd, mz, 2) < 2) mz[0] = 0;
    close(fd);
    if (mz[0] == 'M' && mz[1] == 'Z') add_arg(&av, &n, strdup("mono"));
    add_arg(&av, &n, image);
    split_args(cmdline, &av, &n);
    if (pipe2(pfd, O_CLOEXEC) < 0) { set_err(8); goto done; }
    if ((pid = fork()) == 0) {
        sigset_t none;
        if (detach) {
            pid_t g = fork();
            if (g < 0) { e = errno; if (write(pfd[1], &e, sizeof e)) {} }
            if (g != 0) _exit(0);
        }
        sigemptyset(&none);
        sigprocmask(SIG_SETMASK, &none, NULL);
        for (int sig = 1; sig < 32; sig++) signal(sig, SIG_DFL);
        execvp(av[0], av);
        e = errno;
        if (write(pfd[1], &e, sizeof e)) {}
        _exit(127);
    }
    close(pfd[1]);
    if (pid > 0) {
        while ((r = read(pfd[0], &e, sizeof e)) < 0 && errno == EINTR) {}
        if (detach || r > 0) while (waitpid(pid, NULL, 0) < 0 && errno == EINTR) {}
        if (r > 0) { set_err(e == ENOENT ? 2 : e == EACCES ? 5 : 193); pid = 0; }   /* 193: not an exe */
    } else { set_err(8); pid = 0; }
    close(pfd[0]);
done:
    for (int i = 0; i < n; i++) free(av[i]);
    free(av);
    return pid;
}

int CreateProcess(const char *image, const char *cmdLine, void *pa, void *ta, int inherit, int flags,
                  void *env, void *cwd, void *si, PROCESS_INFORMATION *pi) {
    pthread_mutex_lock(&kid_mu);
    reap();
    pid_t pid = image && *image ? spawn(image, cmdLine, 0) : set_err(87);
    if (pid) track(pid);
    pthread_mutex_unlock(&kid_mu);
    if (!pid) return 0;
    if (pi) {
        pi->hProcess = pi->hThread = (void *)(intptr_t)pid;
        pi->dwProcessId = pi->dwThreadId = pid;
    }
    last_error = 0;
    return 1;
}

DWORD WaitForSingleObject(void *h, DWORD ms) {   /* h: a pid from CreateProcess */
    pid_t pid = (pid_t)(intptr_t)h;
    if (!h || pid <= 0) { set_err(6); return 0xFFFFFFFFu; }   /* WAIT_FAILED */
    for (;;) {
        int i, done = 0;
        pthread_mutex_lock(&kid_mu);
        for (i = 0; i < 64 && kids[i].pid != pid; i++) {}
        if (i < 64) { done = kids[i].done; if (done) kids[i].pid = 0; }
        pthread_mutex_unlock(&kid_mu);
        if (done) return 0;
        pid_t r = waitpid(pid, NULL, ms == 0xFFFFFFFFu ? 0 : WNOHANG);
        if (r < 0 && errno == EINTR) continue;
        if (r == pid || (r < 0 && kill(pid, 0) < 0 && errno == ESRCH)) {   /* ended (or reaped elsewhere) */
            pthread_mutex_lock(&kid_mu);
            if (i < 64 && kids[i].pid == pid) kids[i].pid = 0;
            pthread_mutex_unlock(&kid_mu);
            return 0;   /* WAIT_OBJECT_0 */
        }
        if (ms != 0xFFFFFFFFu && ms-- == 0) return 0x102;   /* WAIT_TIMEOUT (ms counted in 1 ms naps) */
        usleep(1000);
    }
}

int CloseHandle(void *h) { return h ? 1 : set_err(6); }   /* a pid: nothing to release */

static char *wide(const unsigned char *w) {   /* NUL-terminated UTF-16LE -> UTF-8 */
    size_t n = 0;
    if (!w) return NULL;
    while (w[n] || w[n + 1]) n += 2;
    return utf16_to_utf8(w, n, 0);
}

int ShellExecuteEx(SHELLEXECUTEINFO *info) {   /* starts lpFile (with lpParameters, if any); no wait */
    char *file = info ? wide(info->lpFile) : NULL, *params = info ? wide(info->lpParameters) : NULL;
    pid_t pid = 0;
    if (file && *file) {
        pthread_mutex_lock(&kid_mu);
        pid = spawn(file, params, 1);
        pthread_mutex_unlock(&kid_mu);
    } else set_err(2);
    if (pid) { info->hInstApp = (void *)33; last_error = 0; }
    free(file);
    free(params);
    return pid != 0;
}

void *LocalAlloc(int flags, int size) {   /* 0x40 LMEM_ZEROINIT */
    size_t n = size > 0 ? (size_t)size : 1;
    return (flags & 0x40) ? calloc(1, n) : malloc(n);
}

void *LocalFree(void *p) { free(p); return NULL; }

/* ---------- folders and system ---------- */
int SHGetSpecialFolderPath(void *hwnd, char *buf, int csidl, int create) {
    csidl &= 0xff;
    const char *p = csidl == 5 ? "/My Documents" : csidl == 0x24 ? "/Windows" : csidl == 7 ? "/Windows/StartUp" : NULL;
    if (!p || !buf) return set_err(87);
    strcpy(buf, p);
    if (create) mkdir_p(p);
    return 1;
}

int SystemParametersInfo(DWORD action, DWORD param, void *pv, DWORD winIni) {
    const char *s = action == 258 ? getenv("COREDLL_OEMINFO") : action == 257 ? "PocketPC" : NULL;
    if ((action != 258 && !s) || !pv) return set_err(87);
    size_t n = s ? strlen(s) : 0;
    if (param > 0 && n >= param) n = param - 1;
    memcpy(pv, s ? s : "", n);
    ((char *)pv)[n] = 0;
    return 1;
}

typedef struct {
    DWORD dwLength, dwMemoryLoad, dwTotalPhys, dwAvailPhys, dwTotalPageFile, dwAvailPageFile,
          dwTotalVirtual, dwAvailVirtual;
} MEMORYSTATUS;

static DWORD clamp32(uint64_t v) { return v > 0xFFFFFFFFu ? 0xFFFFFFFFu : (DWORD)v; }

void GlobalMemoryStatus(MEMORYSTATUS *m) {
    struct sysinfo si;
    char line[256];
    unsigned long long kb;
    if (!m || sysinfo(&si) != 0) return;
    uint64_t u = si.mem_unit ? si.mem_unit : 1, total = si.totalram * u, avail = (si.freeram + si.bufferram) * u;
    FILE *f = fopen("/proc/meminfo", "r");
    while (f && fgets(line, sizeof line, f))
        if (sscanf(line, "MemAvailable: %llu kB", &kb) == 1) avail = kb * 1024;
    if (f) fclose(f);
    if (avail > total) avail = total;
    m->dwLength = sizeof *m;
    m->dwMemoryLoad = total ? (DWORD)((total - avail) * 100 / total) : 0;
    m->dwTotalPhys = clamp32(total);
    m->dwAvailPhys = clamp32(avail);
    m->dwTotalPageFile = clamp32(total + si.totalswap * u);
    m->dwAvailPageFile = clamp32(avail + si.freeswap * u);
    m->dwTotalVirtual = m->dwAvailVirtual = 0x7FFE0000u;   /* a 32-bit process's 2 GB */
}

int KernelIoControl(DWORD code, void *in, DWORD inSize, void *out, DWORD outSize, DWORD *returned) {
    if (returned) *returned = 0;
    if (code != 0x0101003C) return set_err(50);   /* only IOCTL_HAL_REBOOT; else ERROR_NOT_SUPPORTED */
    fprintf(stderr, "coredll: soft reset (IOCTL_HAL_REBOOT): the device would restart now\n");
    return 1;
}

/* ---------- windows: the top-level X11 windows of $DISPLAY ---------- */
static Display *dpy;
static int dpy_tried;
static pthread_mutex_t x_mu = PTHREAD_MUTEX_INITIALIZER;
static XErrorHandler prev_handler;

static int quiet_errors(Display *d, XErrorEvent *e) {   /* windows may vanish while we look */
    return (d != dpy && prev_handler) ? prev_handler(d, e) : 0;
}

static Display *x_begin(void) {   /* NULL (and unlocked) when there is no display */
    const char *name = getenv("DISPLAY");
    pthread_mutex_lock(&x_mu);
    if (!dpy && !dpy_tried) { dpy_tried = 1; if (name && *name) dpy = XOpenDisplay(NULL); }
    if (!dpy) { pthread_mutex_unlock(&x_mu); return NULL; }
    prev_handler = XSetErrorHandler(quiet_errors);
    return dpy;
}

static void x_end(void) {
    XSync(dpy, False);
    XSetErrorHandler(prev_handler);
    pthread_mutex_unlock(&x_mu);
}

static unsigned char *get_prop(Window w, const char *name, Atom type, unsigned long *cnt) {
    Atom a = XInternAtom(dpy, name, True), got;
    int fmt;
    unsigned long after;
    unsigned char *prop = NULL;
    *cnt = 0;
    if (a == None || XGetWindowProperty(dpy, w, a, 0, 65536, False, type, &got, &fmt, cnt, &after, &prop) != Success) return NULL;
    if (prop && got == type && *cnt > 0) return prop;
    if (prop) XFree(prop);
    *cnt = 0;
    return NULL;
}

static Window *list_windows(int *n) {   /* _NET_CLIENT_LIST, else the root's children */
    Window root = DefaultRootWindow(dpy), r, p, *kw = NULL, *w = NULL;
    unsigned long cnt;
    unsigned int nk = 0;
    unsigned char *prop = get_prop(root, "_NET_CLIENT_LIST", XA_WINDOW, &cnt);
    *n = 0;
    if (prop) {
        w = malloc(cnt * sizeof(Window));
        for (unsigned long i = 0; i < cnt; i++) w[i] = ((unsigned long *)prop)[i];
        XFree(prop);
        *n = (int)cnt;
    } else if (XQueryTree(dpy, root, &r, &p, &kw, &nk) && nk) {
        w = malloc(nk * sizeof(Window));
        memcpy(w, kw, nk * sizeof(Window));
        *n = (int)nk;
    }
    if (kw) XFree(kw);
    return w;
}

static int index_of(Window *w, int n, Window h) {
    for (int i = 0; i < n; i++) if (w[i] == h) return i;
    return -1;
}

static int copy_out(const char *s, char *buf, int n) {   /* UTF-8, NUL-terminated, not cut mid-character */
    if (!buf || n <= 0) return 0;
    size_t len = strlen(s);
    if (len > (size_t)n - 1)
        for (len = (size_t)n - 1; len > 0 && (s[len] & 0xC0) == 0x80; ) len--;
    memcpy(buf, s, len);
    buf[len] = 0;
    return (int)len;
}

void *GetActiveWindow(void) {
    unsigned long cnt;
    unsigned char *prop;
    Window h = 0, *w;
    int n;
    if (!x_begin()) return NULL;
    if ((prop = get_prop(DefaultRootWindow(dpy), "_NET_ACTIVE_WINDOW", XA_WINDOW, &cnt))) { h = *(unsigned long *)prop; XFree(prop); }
    if (!h && (w = list_windows(&n))) { h = w[0]; free(w); }
    if (!h) h = DefaultRootWindow(dpy);
    x_end();
    return (void *)(uintptr_t)h;
}

void *GetWindow(void *hwnd, int cmd) {   /* 0 GW_HWNDFIRST, 2 GW_HWNDNEXT */
    int n, i;
    if (!x_begin()) return NULL;
    Window *w = list_windows(&n), h = 0;
    if (cmd == 0 && n) h = w[0];
    if (cmd == 2 && (i = index_of(w, n, (Window)(uintptr_t)hwnd)) >= 0 && i + 1 < n) h = w[i + 1];
    free(w);
    x_end();
    return (void *)(uintptr_t)h;
}

void *GetParent(void *hwnd) {   /* 0 for the listed top-level windows */
    int n;
    unsigned int nc;
    if (!x_begin()) return NULL;
    Window *w = list_windows(&n), h = (Window)(uintptr_t)hwnd, r, p = 0, *ch = NULL;
    if (index_of(w, n, h) >= 0 || !XQueryTree(dpy, h, &r, &p, &ch, &nc) || p == r) p = 0;
    if (ch) XFree(ch);
    free(w);
    x_end();
    return (void *)(uintptr_t)p;
}

int IsWindowVisible(void *hwnd) {
    XWindowAttributes at;
    if (!x_begin()) return 0;
    int vis = XGetWindowAttributes(dpy, (Window)(uintptr_t)hwnd, &at) && at.map_state != IsUnmapped;
    x_end();
    return vis;
}

int GetClassNameW(void *hwnd, char *buf, int n) {   /* WM_CLASS res_class */
    XClassHint ch = { NULL, NULL };
    int len = copy_out("", buf, n);
    if (!x_begin()) return len;
    if (XGetClassHint(dpy, (Window)(uintptr_t)hwnd, &ch)) {
        if (ch.res_class) len = copy_out(ch.res_class, buf, n);
        if (ch.res_name) XFree(ch.res_name);
        if (ch.res_class) XFree(ch.res_class);
    }
    x_end();
    return len;
}

int GetWindowTextW(void *hwnd, char *buf, int n) {   /* _NET_WM_NAME, else WM_NAME */
    unsigned long cnt;
    unsigned char *prop;
    XTextProperty tp;
    char **list;
    int len = copy_out("", buf, n), c;
    if (!x_begin()) return len;
    Window h = (Window)(uintptr_t)hwnd;
    if ((prop = get_prop(h, "_NET_WM_NAME", XInternAtom(dpy, "UTF8_STRING", False), &cnt))) {
        len = copy_out((char *)prop, buf, n);
        XFree(prop);
    } else if (XGetWMName(dpy, h, &tp) && tp.value) {
        if (Xutf8TextPropertyToTextList(dpy, &tp, &list, &c) >= Success && c > 0) {
            len = copy_out(list[0], buf, n);
            XFreeStringList(list);
        } else len = copy_out((char *)tp.value, buf, n);
        XFree(tp.value);
    }
    x_end();
    return len;
}
