/*
 * kernel32ini.c - stands in for the Windows kernel32 INI functions under Mono.
 *
 * IniFileCtrl declares GetPrivateProfileString and WritePrivateProfileString from
 * KERNEL32.DLL. Mono maps kernel32 to its own internals, so on non-Windows systems
 * App.config maps KERNEL32.DLL to this library (libkernel32ini.so in the output folder).
 * Strings arrive as UTF-8 char* (Mono's ANSI marshalling on Linux); the result buffer is
 * the caller's StringBuilder, nSize bytes long.
 *
 * Windows semantics kept: section and key names match without regard to (ASCII) case, the
 * first matching section and key win, names and values are trimmed and a value in matching
 * quotes loses them, a missing file/section/key yields the default (trailing blanks
 * removed), at most nSize-1 bytes are copied and terminated and the count is returned.
 * A write replaces the value in place or adds the key at the end of its section, appending
 * the section (and creating the file) when missing. '\' in the file path is a path separator. Lines end as in
 * the existing file, CRLF for a new one. Not supported: NULL section or key on read (the
 * Windows name lists); they give an empty result.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

struct hit {
    const char *sec;      /* start of the section's header line, NULL if not found */
    const char *ins;      /* just past the section's last non-blank line */
    const char *key;      /* start of the key's line, NULL if not found */
    const char *val;      /* trimmed value, raw (quotes kept) */
    const char *val_end;
};

static char *fix_path(const char *p)
{
    char *s = strdup(p), *c;
    if (s)
        for (c = s; *c; c++)
            if (*c == '\\')
                *c = '/';
    return s;
}

/* Whole file, NUL-terminated; NULL when it cannot be read. */
static char *load(const char *file, size_t *len)
{
    char *path = fix_path(file), *buf = NULL;
    FILE *f = path ? fopen(path, "rb") : NULL;
    size_t cap = 0, n = 0, r;
    if (f) {
        do {
            if (n + 4096 + 1 > cap) {
                char *nb = realloc(buf, cap = n + 4096 + 1 + cap);
                if (!nb) { free(buf); buf = NULL; break; }
                buf = nb;
            }
            r = fread(buf + n, 1, cap - n - 1, f);
            n += r;
        } while (r > 0);
        if (buf) buf[n] = '\0';
        fclose(f);
    }
    free(path);
    *len = n;
    return buf;
}

static void trim(const char **b, const char **e)
{
    while (*b < *e && isspace((unsigned char)**b)) (*b)++;
    while (*e > *b && isspace((unsigned char)(*e)[-1])) (*e)--;
}

static int same(const char *b, const char *e, const char *name)
{
    const char *ne = name + strlen(name);
    trim(&name, &ne);
    return (size_t)(e - b) == (size_t)(ne - name) && strncasecmp(b, name, e - b) == 0;
}

static void scan(const char *buf, size_t len, const char *app, const char *key, struct hit *h)
{
    const char *p = buf, *end = buf + len;
    int in = 0;
    memset(h, 0, sizeof *h);
    while (p < end) {
        const char *e = memchr(p, '\n', end - p), *next, *b = p, *eq;
        next = e ? e + 1 : end;
        if (!e) e = end;
        trim(&b, &e);
        if (b < e && *b == '[') {
            const char *nb = b + 1, *ne = memchr(nb, ']', e - nb);
            if (!ne) ne = e;
            if (in) return;
            trim(&nb, &ne);
            if (same(nb, ne, app)) { in = 1; h->sec = p; h->ins = next; }
        } else if (in && b < e) {
            h->ins = next;
            if (key && !h->key && *b != ';' && (eq = memchr(b, '=', e - b)) != NULL) {
                const char *kb = b, *ke = eq, *vb = eq + 1, *ve = e;
                trim(&kb, &ke);
                trim(&vb, &ve);
                if (same(kb, ke, key)) {
                    h->key = p; h->val = vb; h->val_end = ve;
                }
            }
        }
        p = next;
    }
}

uint32_t GetPrivateProfileString(const char *app, const char *key, const char *def,
                                 char *ret, uint32_t size, const char *file)
{
    const char *src = def ? def : "";
    size_t n = strlen(src), blen;
    char *buf = NULL;
    struct hit h;

    if (!ret || size == 0) return 0;
    while (n > 0 && isspace((unsigned char)src[n - 1])) n--;
    if (!app || !key) n = 0;
    else if (file && (buf = load(file, &blen)) != NULL) {
        scan(buf, blen, app, key, &h);
        if (h.key) {
            src = h.val;
            n = h.val_end - h.val;
            if (n >= 2 && (*src == '"' || *src == '\'') && src[n - 1] == *src) { src++; n -= 2; }
        }
    }
    if (n > size - 1) {
        n = size - 1;
        while (n > 0 && ((unsigned char)src[n] & 0xC0) == 0x80) n--;  /* keep UTF-8 whole */
    }
    memmove(ret, src, n);
    ret[n] = '\0';
    free(buf);
    return (uint32_t)n;
}

uint32_t WritePrivateProfileString(const char *app, const char *key, const char *value,
                                   const char *file)
{
    size_t len = 0;
    char *buf, *path;
    const char *eol, *cut = NULL, *resume = NULL;
    struct hit h;
    FILE *f;
    int ok;

    if (!app || !key || !value || !file) return 0;
    buf = load(file, &len);
    if (!buf && (buf = calloc(1, 1)) == NULL) return 0;
    eol = strstr(buf, "\r\n") ? "\r\n" : (strchr(buf, '\n') ? "\n" : "\r\n");
    scan(buf, len, app, key, &h);

    if (h.key) {                         /* replace the value */
        cut = h.val; resume = h.val_end;
    } else if (h.sec) {                         /* add the key to its section */
        cut = resume = h.ins;
    } else {                                    /* append section and key */
        cut = resume = buf + len;
    }

    path = fix_path(file);
    f = path ? fopen(path, "wb") : NULL;
    free(path);
    if (!f) { free(buf); return 0; }
    fwrite(buf, 1, cut - buf, f);
    if (!h.key && cut > buf && cut[-1] != '\n') fputs(eol, f);
    if (!h.key && !h.sec) fprintf(f, "%s[%s]%s", len ? eol : "", app, eol);
    if (h.key) fputs(value, f);
    else fprintf(f, "%s=%s%s", key, value, eol);
    fwrite(resume, 1, buf + len - resume, f);
    ok = !ferror(f);
    ok = (fclose(f) == 0) && ok;
    free(buf);
    return ok ? 1 : 0;
}
