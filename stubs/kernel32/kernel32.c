/*
 * Stand-in for the two Windows kernel32 INI functions the Translator calls through
 * [DllImport("kernel32")]: GetPrivateProfileString and WritePrivateProfileString
 * (001 FenbeFen writes desktop.ini, 014 CSINIReadWrite reads sample_info.ini).
 * Built by the build as libkernel32.so beside the library, where Mono finds it for "kernel32".
 * Reads and writes real INI files: [section] lines, key=value lines, names compared
 * without case, lines ending in CRLF or LF, new lines written with CRLF as Windows does.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

/* Reads the whole file; returns NULL (and *len 0) when it does not exist. */
static char *read_file(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    char *buf;
    long n;
    *len = 0;
    if (f == NULL)
        return NULL;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc((size_t)n + 1);
    if (buf != NULL) {
        *len = fread(buf, 1, (size_t)n, f);
        buf[*len] = '\0';
    }
    fclose(f);
    return buf;
}

/* Trims blanks at both ends of [*s, *e). */
static void trim(const char **s, const char **e)
{
    while (*s < *e && isspace((unsigned char)**s))
        (*s)++;
    while (*e > *s && isspace((unsigned char)(*e)[-1]))
        (*e)--;
}

/* Compares the text [s, e) with name, without case. */
static int same_name(const char *s, const char *e, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(e - s) == n && strncasecmp(s, name, n) == 0;
}

/*
 * Finds section/key in buf. On return: *sec_end = offset just past the last line of the section
 * (or -1 when the section is missing), *line = offset of the key's line and *line_end = offset past it,
 * *val and *val_end = the trimmed value (or *line = -1 when the key is missing).
 */
static void find_key(const char *buf, size_t len, const char *section, const char *key,
                     long *sec_end, long *line, long *line_end, const char **val, const char **val_end)
{
    const char *p = buf, *end = buf + len;
    int in_section = 0;
    *sec_end = -1;
    *line = -1;
    while (p < end) {
        const char *nl = memchr(p, '\n', (size_t)(end - p));
        const char *le = nl ? nl + 1 : end;
        const char *s = p, *e = nl ? nl : end;
        trim(&s, &e);
        if (s < e && *s == '[') {
            const char *ns = s + 1, *ne = memchr(s, ']', (size_t)(e - s));
            if (ne != NULL) {
                trim(&ns, &ne);
                in_section = same_name(ns, ne, section);
                if (in_section)
                    *sec_end = le - buf;
            }
        }
        else if (in_section) {
            const char *eq = s < e ? memchr(s, '=', (size_t)(e - s)) : NULL;
            if (s < e)
                *sec_end = le - buf;
            if (eq != NULL) {
                const char *ks = s, *ke = eq;
                trim(&ks, &ke);
                if (*line < 0 && same_name(ks, ke, key)) {
                    *line = p - buf;
                    *line_end = le - buf;
                    *val = eq + 1;
                    *val_end = e;
                    trim(val, val_end);
                }
            }
        }
        p = le;
    }
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *def,
                                     char *ret, unsigned int size, const char *file)
{
    size_t len, n;
    char *buf;
    long sec_end, line, line_end;
    const char *v = def ? def : "", *ve = v + strlen(v);
    if (ret == NULL || size == 0)
        return 0;
    buf = (section && key && file) ? read_file(file, &len) : NULL;
    if (buf != NULL) {
        find_key(buf, len, section, key, &sec_end, &line, &line_end, &v, &ve);
        if (line < 0) {
            v = def ? def : "";
            ve = v + strlen(v);
        }
        else if (ve - v >= 2 && (*v == '"' || *v == '\'') && ve[-1] == *v) {
            v++;                                /* quotes around a value are dropped */
            ve--;
        }
    }
    n = (size_t)(ve - v);
    if (n > size - 1)
        n = size - 1;
    memcpy(ret, v, n);
    ret[n] = '\0';
    free(buf);
    return (unsigned int)n;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    size_t len;
    char *buf;
    long sec_end, line, line_end;
    const char *v, *ve;
    FILE *f;
    int ok;
    if (section == NULL || key == NULL || file == NULL)
        return 0;
    buf = read_file(file, &len);
    if (buf == NULL) {
        buf = calloc(1, 1);
        if (buf == NULL)
            return 0;
    }
    find_key(buf, len, section, key, &sec_end, &line, &line_end, &v, &ve);
    f = fopen(file, "wb");
    if (f == NULL) {
        free(buf);
        return 0;
    }
    if (line >= 0) {                            /* replace the key's line, or drop it for a NULL value */
        fwrite(buf, 1, (size_t)line, f);
        if (value != NULL)
            fprintf(f, "%s=%s\r\n", key, value);
        fwrite(buf + line_end, 1, len - (size_t)line_end, f);
    }
    else if (sec_end >= 0) {                    /* add the key at the end of its section */
        fwrite(buf, 1, (size_t)sec_end, f);
        if (sec_end > 0 && buf[sec_end - 1] != '\n')
            fputs("\r\n", f);
        if (value != NULL)
            fprintf(f, "%s=%s\r\n", key, value);
        fwrite(buf + sec_end, 1, len - (size_t)sec_end, f);
    }
    else {                                      /* add the section at the end of the file */
        fwrite(buf, 1, len, f);
        if (len > 0 && buf[len - 1] != '\n')
            fputs("\r\n", f);
        if (value != NULL)
            fprintf(f, "[%s]\r\n%s=%s\r\n", section, key, value);
    }
    ok = fclose(f) == 0;
    free(buf);
    return ok;
}
