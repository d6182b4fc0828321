/*
 * Stand-in for the Windows functions the program imports, for running under Mono on Linux:
 * kernel32's private profile (ini file) functions and IsDebuggerPresent, mscoree's
 * StrongNameSignatureVerificationEx (the licence check; it always refuses) and shell32's
 * SHFileOperation (delete to the desktop trash). Mono maps the DLL names to this library through
 * the dllmap entries of PackageHelper.exe.config.
 */
#include <errno.h>
#include <spawn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/wait.h>

extern char **environ;

typedef struct { char **lines; int count; } ini_t;

static void load(const char *file, ini_t *ini)
{
    char buf[32768];
    FILE *f = fopen(file, "r");
    ini->lines = NULL;
    ini->count = 0;
    if (!f) return;
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        ini->lines = realloc(ini->lines, sizeof(char *) * (ini->count + 1));
        ini->lines[ini->count++] = strdup(buf);
    }
    fclose(f);
}

static int save(const char *file, ini_t *ini)
{
    FILE *f = fopen(file, "w");
    if (!f) return 0;
    for (int i = 0; i < ini->count; i++) fprintf(f, "%s\r\n", ini->lines[i]);
    return fclose(f) == 0;
}

static void release(ini_t *ini)
{
    for (int i = 0; i < ini->count; i++) free(ini->lines[i]);
    free(ini->lines);
}

/* Copies s[0..len) trimmed of blanks into out. */
static void trimmed(const char *s, size_t len, char *out)
{
    while (len && (*s == ' ' || *s == '\t')) { s++; len--; }
    while (len && (s[len - 1] == ' ' || s[len - 1] == '\t')) len--;
    memcpy(out, s, len);
    out[len] = 0;
}

/* The section name of a "[name]" line into name; 0 for any other line. */
static int header(const char *line, char *name)
{
    char t[32768];
    trimmed(line, strlen(line), t);
    size_t n = strlen(t);
    if (n < 2 || t[0] != '[' || t[n - 1] != ']') return 0;
    trimmed(t + 1, n - 2, name);
    return 1;
}

/* The key of a "key=value" line into key and its value into value; 0 for any other line. */
static int entry(const char *line, char *key, char *value)
{
    const char *eq = strchr(line, '=');
    char name[32768];
    if (!eq || header(line, name)) return 0;
    trimmed(line, eq - line, key);
    if (value) trimmed(eq + 1, strlen(eq + 1), value);
    return 1;
}

static int find_section(ini_t *ini, const char *section)
{
    char name[32768];
    if (!section) return -1;
    for (int i = 0; i < ini->count; i++)
        if (header(ini->lines[i], name) && strcasecmp(name, section) == 0) return i;
    return -1;
}

static int section_end(ini_t *ini, int start)
{
    char name[32768];
    int i = start + 1;
    while (i < ini->count && !header(ini->lines[i], name)) i++;
    return i;
}

static int find_key(ini_t *ini, int start, const char *key)
{
    char name[32768];
    int end = section_end(ini, start);
    if (!key) return -1;
    for (int i = start + 1; i < end; i++)
        if (entry(ini->lines[i], name, NULL) && strcasecmp(name, key) == 0) return i;
    return -1;
}

static void remove_lines(ini_t *ini, int from, int to)
{
    for (int i = from; i < to; i++) free(ini->lines[i]);
    memmove(ini->lines + from, ini->lines + to, sizeof(char *) * (ini->count - to));
    ini->count -= to - from;
}

static void insert_line(ini_t *ini, int at, const char *text)
{
    ini->lines = realloc(ini->lines, sizeof(char *) * (ini->count + 1));
    memmove(ini->lines + at + 1, ini->lines + at, sizeof(char *) * (ini->count - at));
    ini->lines[at] = strdup(text);
    ini->count++;
}

/* Copies text into the buffer, cut to its size; returns the chars copied. */
static int copy_out(const char *text, char *buf, int size)
{
    int n = (int)strlen(text);
    if (size <= 0) return 0;
    if (n > size - 1) n = size - 1;
    memcpy(buf, text, n);
    buf[n] = 0;
    return n;
}

/* Reads a value into value; 0 when the section or key is missing. */
static int read_value(const char *section, const char *key, const char *file, char *value)
{
    ini_t ini;
    char name[32768];
    int found = 0;
    load(file, &ini);
    int s = find_section(&ini, section);
    int k = s < 0 ? -1 : find_key(&ini, s, key);
    if (k >= 0) found = entry(ini.lines[k], name, value);
    release(&ini);
    return found;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buf, int size, const char *file)
{
    char value[32768];
    if (!read_value(section, key, file, value)) return copy_out(def ? def : "", buf, size);
    return copy_out(value, buf, size);
}

int GetPrivateProfileInt(const char *section, const char *key, int def, const char *file)
{
    char value[32768];
    if (!read_value(section, key, file, value)) return def;
    return (int)strtol(value, NULL, 10);
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    ini_t ini;
    char line[65536];
    if (!section && !key && !value) return 1;
    if (!section) return 0;
    load(file, &ini);
    int s = find_section(&ini, section);
    if (!key) {
        if (s >= 0) remove_lines(&ini, s, section_end(&ini, s));
    } else if (!value) {
        int k = s < 0 ? -1 : find_key(&ini, s, key);
        if (k >= 0) remove_lines(&ini, k, k + 1);
    } else {
        if (s < 0) {
            snprintf(line, sizeof line, "[%s]", section);
            insert_line(&ini, ini.count, line);
            s = ini.count - 1;
        }
        snprintf(line, sizeof line, "%s=%s", key, value);
        int k = find_key(&ini, s, key);
        if (k >= 0) {
            free(ini.lines[k]);
            ini.lines[k] = strdup(line);
        } else {
            int end = section_end(&ini, s);
            while (end > s + 1 && ini.lines[end - 1][0] == 0) end--;
            insert_line(&ini, end, line);
        }
    }
    int ok = save(file, &ini);
    release(&ini);
    return ok;
}

/* Only the form the program uses: a null string deletes the section. */
int WritePrivateProfileSection(const char *section, const char *text, const char *file)
{
    if (text) return 0;
    return WritePrivateProfileString(section, NULL, NULL, file);
}

/* Fills the buffer as "a\0b\0\0"; returns the count without the last null. */
static int fill_list(ini_t *ini, int from, int to, int names, char *buf, int size)
{
    char name[32768], value[32768], text[65536];
    int used = 0;
    for (int i = from; i < to && size > 1; i++) {
        if (names ? !header(ini->lines[i], text) : !entry(ini->lines[i], name, value)) continue;
        if (!names) snprintf(text, sizeof text, "%s=%s", name, value);
        int n = (int)strlen(text);
        if (used + n + 2 > size) break;
        memcpy(buf + used, text, n + 1);
        used += n + 1;
    }
    if (size > 0) buf[used < size ? used : size - 1] = 0;
    release(ini);
    return used;
}

int GetPrivateProfileSectionNames(char *buf, int size, const char *file)
{
    ini_t ini;
    load(file, &ini);
    return fill_list(&ini, 0, ini.count, 1, buf, size);
}

int GetPrivateProfileSection(const char *section, char *buf, int size, const char *file)
{
    ini_t ini;
    load(file, &ini);
    int s = find_section(&ini, section);
    if (s < 0) return fill_list(&ini, 0, 0, 0, buf, size);
    return fill_list(&ini, s + 1, section_end(&ini, s), 0, buf, size);
}

int IsDebuggerPresent(void)
{
    return 0;
}

/* The licence check's signature verification: always refuses here. */
int StrongNameSignatureVerificationEx(const uint16_t *path, unsigned char inFlags, unsigned char *outFlags)
{
    return 0;
}

typedef struct {
    void *hwnd;
    unsigned int wFunc;
    const uint16_t *pFrom;
    const uint16_t *pTo;
    unsigned short fFlags;
    int fAnyOperationsAborted;
    void *hNameMappings;
    const uint16_t *lpszProgressTitle;
} SHFILEOPSTRUCTW;

static void to_utf8(const uint16_t *in, char *out, size_t size)
{
    size_t n = 0;
    for (; *in && n + 4 < size; in++) {
        uint32_t c = *in;
        if (c >= 0xD800 && c < 0xDC00 && in[1] >= 0xDC00 && in[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++in - 0xDC00);
        if (c < 0x80) out[n++] = c;
        else if (c < 0x800) { out[n++] = 0xC0 | c >> 6; out[n++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[n++] = 0xE0 | c >> 12; out[n++] = 0x80 | ((c >> 6) & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
        else { out[n++] = 0xF0 | c >> 18; out[n++] = 0x80 | ((c >> 12) & 0x3F); out[n++] = 0x80 | ((c >> 6) & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
    }
    out[n] = 0;
}

/* FO_DELETE (3) moves the path into ~/.local/share/Trash/files; anything else fails. */
int SHFileOperation(SHFILEOPSTRUCTW *op)
{
    char from[4096], trash[4096], target[8192];
    const char *home = getenv("HOME");
    if (!op || op->wFunc != 3 || !op->pFrom || !home) return 1;
    to_utf8(op->pFrom, from, sizeof from);
    size_t n = strlen(from);
    while (n > 1 && from[n - 1] == '/') from[--n] = 0;
    const char *base = strrchr(from, '/') ? strrchr(from, '/') + 1 : from;
    snprintf(trash, sizeof trash, "%s/.local", home); mkdir(trash, 0700);
    snprintf(trash, sizeof trash, "%s/.local/share", home); mkdir(trash, 0700);
    snprintf(trash, sizeof trash, "%s/.local/share/Trash", home); mkdir(trash, 0700);
    snprintf(trash, sizeof trash, "%s/.local/share/Trash/files", home); mkdir(trash, 0700);
    struct stat st;
    snprintf(target, sizeof target, "%s/%s", trash, base);
    for (int i = 2; lstat(target, &st) == 0; i++) snprintf(target, sizeof target, "%s/%s.%d", trash, base, i);
    if (rename(from, target) == 0) return 0;
    if (errno != EXDEV) return 1;
    /* Another file system: mv copies and deletes. */
    pid_t pid;
    int status;
    char *argv[] = { "mv", "--", from, target, NULL };
    if (posix_spawnp(&pid, "mv", NULL, NULL, argv, environ) != 0) return 1;
    if (waitpid(pid, &status, 0) < 0 || !WIFEXITED(status)) return 1;
    return WEXITSTATUS(status);
}
