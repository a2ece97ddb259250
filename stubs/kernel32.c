/* Stand-in for the two INI calls of Windows' kernel32 that Tuner.exe imports
   (GetPrivateProfileString, WritePrivateProfileString). Mono loads it as libkernel32.so
   from the folder of Tuner.exe. It reads and writes a plain INI file ([section], key=value);
   '\' in the file path is taken as '/'. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *unix_path(const char *path)
{
    char *p = strdup(path ? path : ""), *c;
    for (c = p; *c; c++)
        if (*c == '\\') *c = '/';
    return p;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Reads the whole file into lines; returns the number of lines, 0 if the file is missing. */
static int read_lines(const char *path, char ***lines)
{
    char buf[32768];
    int n = 0;
    FILE *f = fopen(path, "r");
    *lines = NULL;
    if (!f) return 0;
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        *lines = realloc(*lines, (n + 1) * sizeof(char *));
        (*lines)[n++] = strdup(buf);
    }
    fclose(f);
    return n;
}

static int is_section(const char *line, const char *section)
{
    char tmp[32768], *t;
    strncpy(tmp, line, sizeof tmp - 1);
    tmp[sizeof tmp - 1] = 0;
    t = trim(tmp);
    if (*t != '[' || t[strlen(t) - 1] != ']') return 0;
    t[strlen(t) - 1] = 0;
    return section == NULL || strcasecmp(trim(t + 1), section) == 0;
}

/* Returns the value start inside line when it holds key, else NULL. */
static char *key_value(char *line, const char *key)
{
    char *eq = strchr(line, '='), name[32768];
    if (!eq) return NULL;
    memcpy(name, line, eq - line);
    name[eq - line] = 0;
    return strcasecmp(trim(name), key) == 0 ? eq + 1 : NULL;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char **lines, *path = unix_path(file), *val;
    const char *result = def ? def : "";
    int n = read_lines(path, &lines), i, in_section = 0;
    for (i = 0; i < n; i++) {
        if (is_section(lines[i], NULL)) in_section = is_section(lines[i], section);
        else if (in_section && (val = key_value(lines[i], key)) != NULL) { result = trim(val); break; }
    }
    if (size > 0) {
        strncpy(ret, result, size - 1);
        ret[size - 1] = 0;
    }
    for (i = 0; i < n; i++) free(lines[i]);
    free(lines);
    free(path);
    return size > 0 ? (int)strlen(ret) : 0;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    char **lines, *path = unix_path(file);
    int n = read_lines(path, &lines), i, sect = -1, end = n, found = -1;
    FILE *f;
    for (i = 0; i < n; i++) {
        if (is_section(lines[i], NULL)) {
            if (sect >= 0 && end == n) end = i;
            if (sect < 0 && is_section(lines[i], section)) sect = i;
        }
        else if (sect >= 0 && end == n && found < 0 && key_value(lines[i], key)) found = i;
    }
    f = fopen(path, "w");
    for (i = 0; f && i < n; i++) {
        if (found < 0 && sect >= 0 && i == end) fprintf(f, "%s=%s\n", key, val);
        if (i == found) fprintf(f, "%s=%s\n", key, val);
        else fprintf(f, "%s\n", lines[i]);
    }
    if (f && sect < 0) fprintf(f, "[%s]\n", section);
    if (f && found < 0 && end == n) fprintf(f, "%s=%s\n", key, val);
    if (f) fclose(f);
    for (i = 0; i < n; i++) free(lines[i]);
    free(lines);
    free(path);
    return f != NULL;
}
