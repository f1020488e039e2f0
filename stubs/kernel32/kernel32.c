/*
 * Stands in for the INI functions of Windows kernel32.dll that the code calls through DllImport("kernel32"):
 * GetPrivateProfileString and WritePrivateProfileString (Callemex.Utils ConnectionInfo, Callemex.Asm SysServiceInterface,
 * Callemex.Common SetSqlPasswordSQL, Callemex.DEV_RAPI). Built as bin/libkernel32.so, which Mono finds for "kernel32".
 * The declarations use the default CharSet (Ansi), so Mono passes UTF-8 char* strings and the StringBuilder as a
 * char buffer; the returned length counts bytes. Backslashes in the file path become slashes; section and key
 * match case-insensitively, as on Windows; a missing file, section or key gives the default value. Only the
 * section+key form the callers use is read and written (no NULL section, key or value).
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *fix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\') *c = '/';
    return p;
}

/* The whole file, NUL-terminated (empty if it can't be read), with a UTF-8 BOM skipped. */
static char *slurp(const char *path, const char **text)
{
    char *fp = fix_path(path), *buf;
    FILE *f = fopen(fp, "rb");
    long n = 0;
    free(fp);
    if (f && fseek(f, 0, SEEK_END) == 0) n = ftell(f), rewind(f);
    buf = calloc(1, n + 1);
    if (f) n = fread(buf, 1, n, f), fclose(f);
    buf[n < 0 ? 0 : n] = 0;
    *text = strncmp(buf, "\xEF\xBB\xBF", 3) == 0 ? buf + 3 : buf;
    return buf;
}

static void trim(const char **s, const char **e)
{
    while (*s < *e && isspace((unsigned char)**s)) (*s)++;
    while (*e > *s && isspace((unsigned char)(*e)[-1])) (*e)--;
}

static int same(const char *s, const char *e, const char *name)
{
    return (size_t)(e - s) == strlen(name) && strncasecmp(s, name, e - s) == 0;
}

/* Locates [section] and key in text. sec_end: end of the section's last non-blank line (NULL if no section);
   line/line_end: the key's line; val/val_end: its value, trimmed. Returns 1 if the key is found. */
static int find(const char *text, const char *section, const char *key, const char **sec_end,
                const char **line, const char **line_end, const char **val, const char **val_end)
{
    const char *p = text, *nl, *s, *e;
    int in = 0;
    *sec_end = NULL;
    for (; *p; p = nl) {
        nl = strchr(p, '\n');
        nl = nl ? nl + 1 : p + strlen(p);
        s = p, e = nl;
        trim(&s, &e);
        if (s == e) continue;
        if (*s == '[') {
            const char *close = memchr(s, ']', e - s), *ns = s + 1, *ne = close ? close : e;
            trim(&ns, &ne);
            in = same(ns, ne, section);
            if (in) *sec_end = nl;
            continue;
        }
        if (!in) continue;
        *sec_end = nl;
        if (*s == ';') continue;
        const char *eq = memchr(s, '=', e - s), *ks = s, *ke = eq ? eq : e;
        trim(&ks, &ke);
        if (eq && same(ks, ke, key)) {
            *line = p, *line_end = nl, *val = eq + 1, *val_end = e;
            trim(val, val_end);
            if (*val_end - *val >= 2 && (**val == '"' || **val == '\'') && (*val_end)[-1] == **val)
                (*val)++, (*val_end)--;
            return 1;
        }
    }
    return 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size,
                            const char *file)
{
    const char *text, *sec_end, *line, *line_end, *val, *val_end;
    char *buf = slurp(file, &text);
    int n;
    if (size <= 0) { free(buf); return 0; }
    if (!find(text, section, key, &sec_end, &line, &line_end, &val, &val_end)) {
        val = def, val_end = val + strlen(val);
        while (val_end > val && val_end[-1] == ' ') val_end--;
    }
    n = val_end - val < size - 1 ? (int)(val_end - val) : size - 1;
    memcpy(ret, val, n);
    ret[n] = 0;
    free(buf);
    return n;
}

/* Sets key=val in [section], adding the key or the section when missing. Returns nonzero on success. */
long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    const char *text, *sec_end, *line = NULL, *line_end = NULL, *v, *ve, *cut, *resume;
    char *buf = slurp(file, &text), *fp;
    const char *eol = strstr(text, "\r\n") ? "\r\n" : "\n";
    FILE *f;
    if (find(text, section, key, &sec_end, &line, &line_end, &v, &ve))
        cut = line, resume = line_end;
    else
        cut = resume = sec_end ? sec_end : text + strlen(text);
    fp = fix_path(file);
    f = fopen(fp, "wb");
    free(fp);
    if (!f) { free(buf); return 0; }
    fwrite(buf, 1, cut - buf, f);
    if (cut > text && cut[-1] != '\n') fputs(eol, f);
    if (!sec_end) fprintf(f, "[%s]%s", section, eol);
    fprintf(f, "%s=%s%s", key, val, eol);
    fputs(resume, f);
    fclose(f);
    free(buf);
    return 1;
}
