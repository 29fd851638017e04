/*
 * Stand-in for the Windows API functions that the code P/Invokes from user32, kernel32, shell32
 * and GetMailPaths.dll, which Mono on Linux lacks. Built by build.sh into out/libwin32.so; the
 * <dllmap> entries that win32.targets writes into each calling assembly's config send those
 * imports here. Each function does the plain thing on Linux:
 *  - files: GetFileAttributes from stat, FindFirstFile/FindNextFile/FindClose over a directory,
 *    CreateFile/CloseHandle with open/close, Get/WritePrivateProfileString on an INI file;
 *  - windows: FindWindow finds none; SetParent, ReleaseCapture, SetForegroundWindow, ShowWindow,
 *    ShowWindowAsync and BringWindowToTop return as if done; SetWindowLong(GWL_WNDPROC) records a
 *    window procedure per handle, which SendMessage calls in this process;
 *  - this machine's locale, kernel version and folders (the folders as Mono's
 *    Environment.GetFolderPath gives them); none of the mail programs exists here.
 * Paths arrive with '\' and maybe a \\?\ prefix, as the callers build them. Strings are UTF-8,
 * except for the W entry points, which take UTF-16 (CharSet.Unicode imports bind to them).
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <fcntl.h>
#include <fnmatch.h>
#include <iconv.h>
#include <langinfo.h>
#include <locale.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/utsname.h>
#include <unistd.h>

#define MAX_PATH 260
#define INVALID_HANDLE ((void *)(intptr_t)-1)

/* ---- paths and strings ---- */

static size_t conv(const char *to, const char *from, const char *in, size_t inlen, char *out, size_t outlen)
{
    iconv_t cd = iconv_open(to, from);
    char *i = (char *)in, *o = out;
    size_t left = outlen;
    iconv(cd, &i, &inlen, &o, &left);
    iconv_close(cd);
    return outlen - left;
}

/* A UTF-16 string as a malloc'd UTF-8 one. */
static char *from16(const uint16_t *s)
{
    size_t n = 0;
    while (s[n]) n++;
    char *r = calloc(n * 3 + 1, 1);
    conv("UTF-8", "UTF-16LE", (const char *)s, n * 2, r, n * 3);
    return r;
}

/* A path as the callers build it, in this machine's form: no \\?\ prefix, '/' for '\'. Malloc'd. */
static char *unix_path(const char *p)
{
    if (!strncmp(p, "\\\\?\\", 4)) p += 4;
    char *r = strdup(p);
    for (char *c = r; *c; c++)
        if (*c == '\\') *c = '/';
    return r;
}

/* ---- kernel32: files ---- */

#define FILE_ATTRIBUTE_DIRECTORY 0x10
#define FILE_ATTRIBUTE_NORMAL 0x80

static unsigned attributes(const struct stat *st)
{
    return S_ISDIR(st->st_mode) ? FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_NORMAL;
}

int GetFileAttributes(const char *name)
{
    struct stat st;
    char *p = unix_path(name);
    int r = stat(p, &st) ? -1 : (int)attributes(&st);
    free(p);
    return r;
}

int GetFileAttributesW(const uint16_t *name)
{
    char *p = from16(name);
    int r = GetFileAttributes(p);
    free(p);
    return r;
}

typedef struct { uint32_t low, high; } FILETIME;

typedef struct {
    uint32_t dwFileAttributes;
    FILETIME ftCreationTime, ftLastAccessTime, ftLastWriteTime;
    uint32_t nFileSizeHigh, nFileSizeLow, dwReserved0, dwReserved1;
    uint16_t cFileName[MAX_PATH];
    uint16_t cAlternateFileName[14];
} WIN32_FIND_DATAW;

typedef struct {
    DIR *dir;        /* NULL when the search named one file */
    char *folder;
    char *pattern;
} FIND;

static FILETIME filetime(struct timespec t)
{
    uint64_t v = ((uint64_t)t.tv_sec + 11644473600ULL) * 10000000ULL + t.tv_nsec / 100;
    return (FILETIME){ (uint32_t)v, (uint32_t)(v >> 32) };
}

/* Fills fd for the entry name in folder; the name array is sized for MAX_PATH, which holds every
   Linux file name, so callers whose struct has a longer name array read it the same. */
static int fill(const char *folder, const char *name, WIN32_FIND_DATAW *fd)
{
    struct stat st;
    char *full;
    if (asprintf(&full, "%s/%s", folder, name) < 0) return 0;
    int ok = !stat(full, &st) || !lstat(full, &st);
    free(full);
    if (!ok) return 0;
    fd->dwFileAttributes = attributes(&st);
    fd->ftCreationTime = filetime(st.st_ctim);
    fd->ftLastAccessTime = filetime(st.st_atim);
    fd->ftLastWriteTime = filetime(st.st_mtim);
    fd->nFileSizeHigh = (uint32_t)((uint64_t)st.st_size >> 32);
    fd->nFileSizeLow = (uint32_t)st.st_size;
    fd->dwReserved0 = fd->dwReserved1 = 0;
    size_t n = conv("UTF-16LE", "UTF-8", name, strlen(name), (char *)fd->cFileName, (MAX_PATH - 1) * 2);
    fd->cFileName[n / 2] = 0;
    fd->cAlternateFileName[0] = 0;
    return 1;
}

int FindNextFileW(FIND *h, WIN32_FIND_DATAW *fd)
{
    struct dirent *e;
    if (!h || h == INVALID_HANDLE || !h->dir) return 0;
    while ((e = readdir(h->dir)))
        if (!fnmatch(h->pattern, e->d_name, FNM_CASEFOLD) && fill(h->folder, e->d_name, fd)) return 1;
    return 0;
}

int FindClose(FIND *h)
{
    if (!h || h == INVALID_HANDLE) return 0;
    if (h->dir) closedir(h->dir);
    free(h->folder);
    free(h->pattern);
    free(h);
    return 1;
}

/* lpFileName is a folder and a pattern ("dir\*.*") or one file's path. */
void *FindFirstFileW(const uint16_t *lpFileName, WIN32_FIND_DATAW *fd)
{
    char *u = from16(lpFileName), *p = unix_path(u);
    free(u);
    char *slash = strrchr(p, '/');
    FIND *h = calloc(1, sizeof *h);
    h->folder = slash ? strndup(p, slash > p ? (size_t)(slash - p) : 1) : strdup(".");
    h->pattern = strdup(slash ? slash + 1 : p);
    free(p);
    if (strpbrk(h->pattern, "*?")) {
        if (!strcmp(h->pattern, "*.*")) h->pattern[1] = 0;   /* "*.*" names every entry */
        if ((h->dir = opendir(h->folder)) && FindNextFileW(h, fd)) return h;
    } else if (fill(h->folder, h->pattern, fd)) {
        return h;
    }
    FindClose(h);
    return INVALID_HANDLE;
}

#define GENERIC_READ 0x80000000u
#define GENERIC_WRITE 0x40000000u

/* access may be GENERIC_* rights or FileAccess values (1 read, 2 write); disposition 1-5 is
   CREATE_NEW, CREATE_ALWAYS, OPEN_EXISTING, OPEN_ALWAYS, TRUNCATE_EXISTING. */
void *CreateFile(const char *name, unsigned access, unsigned share, void *sa, unsigned disposition,
                 int flags, void *tmpl)
{
    static const int how[] = { 0, O_CREAT | O_EXCL, O_CREAT | O_TRUNC, 0, O_CREAT, O_TRUNC };
    int r = access & (GENERIC_READ | 1), w = access & (GENERIC_WRITE | 2);
    char *p = unix_path(name);
    int fd = open(p, (r && w ? O_RDWR : w ? O_WRONLY : O_RDONLY) | (disposition <= 5 ? how[disposition] : 0), 0666);
    free(p);
    return fd < 0 ? INVALID_HANDLE : (void *)(intptr_t)fd;
}

int CloseHandle(void *h)
{
    return close((int)(intptr_t)h) == 0;
}

/* ---- kernel32: INI files ---- */

static char *trim(char *s)
{
    while (*s == ' ' || *s == '\t') s++;
    char *e = s + strlen(s);
    while (e > s && strchr(" \t\r\n", e[-1])) *--e = 0;
    return s;
}

/* If line is "[name]", the trimmed name (in place); else NULL. */
static char *section_of(char *line)
{
    char *s = trim(line), *e = strchr(s, ']');
    if (*s != '[' || !e) return NULL;
    *e = 0;
    return trim(s + 1);
}

/* If line is "key=value" for this key (any letter case), the value (in place); else NULL. */
static char *value_of(char *line, const char *key)
{
    char *eq = strchr(line, '=');
    if (!eq) return NULL;
    *eq = 0;
    int same = !strcasecmp(trim(line), key);
    *eq = '=';
    return same ? trim(eq + 1) : NULL;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buf, int size,
                            const char *file)
{
    char *p = unix_path(file), *line = NULL, *found = NULL;
    size_t cap = 0;
    int in = 0;
    FILE *f = fopen(p, "r");
    free(p);
    while (f && !found && getline(&line, &cap, f) >= 0) {
        char *copy = strdup(line), *name = section_of(copy);
        if (name) in = !strcasecmp(name, section);
        else if (in && (found = value_of(line, key))) {
            size_t n = strlen(found);
            if (n >= 2 && (*found == '"' || *found == '\'') && found[n - 1] == *found) {
                found[n - 1] = 0;
                found++;
            }
        }
        free(copy);
    }
    if (f) fclose(f);
    if (size <= 0) {
        free(line);
        return 0;
    }
    const char *v = found ? found : def ? def : "";
    size_t n = strlen(v) < (size_t)size ? strlen(v) : (size_t)size - 1;
    while (n && (v[n] & 0xC0) == 0x80) n--;     /* a cut keeps whole UTF-8 characters */
    memcpy(buf, v, n);
    buf[n] = 0;
    free(line);
    return (int)n;
}

/* Sets key=value in section, adding the key at the end of its section or the section at the end
   of the file, and writes the file back with Windows line ends. */
int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    if (!section || !key || !value) return 0;
    char *p = unix_path(file), *line = NULL, *out = NULL;
    size_t cap = 0, outlen = 0;
    int in = 0, done = 0;
    FILE *f = fopen(p, "r"), *o = open_memstream(&out, &outlen);
    while (f && getline(&line, &cap, f) >= 0) {
        char *copy = strdup(line), *name = section_of(copy);
        if (name) {
            if (in && !done) done = fprintf(o, "%s=%s\r\n", key, value);
            in = !strcasecmp(name, section);
        } else if (in && !done && value_of(line, key)) {
            done = fprintf(o, "%s=%s\r\n", key, value);
            free(copy);
            continue;
        }
        free(copy);
        fputs(line, o);
        if (!strchr(line, '\n')) fputs("\r\n", o);
    }
    if (!done) {
        if (!in) fprintf(o, "[%s]\r\n", section);
        fprintf(o, "%s=%s\r\n", key, value);
    }
    fclose(o);
    if (f) fclose(f);
    free(line);
    FILE *w = fopen(p, "w");
    int ok = w && fwrite(out, 1, outlen, w) == outlen;
    if (w) fclose(w);
    free(out);
    free(p);
    return ok;
}

/* ---- kernel32: locale and version ---- */

static locale_t machine_locale(void)
{
    static locale_t l;
    if (!l) l = newlocale(LC_ALL_MASK, "", 0);
    if (!l) l = newlocale(LC_ALL_MASK, "C", 0);
    return l;
}

/* The LCID of this machine's language with its default sublanguage; LOCALE_INVARIANT for the C
   locale, LOCALE_CUSTOM_UNSPECIFIED for a language that has no LCID here. */
uint16_t GetUserDefaultLCID(void)
{
    static const char ids[] = "ar bg ca zh cs da de el en es fi fr he hu is it ja ko nl no pl pt rm ro ru hr sk sq sv th tr";
    const char *lang = nl_langinfo_l(_NL_ADDRESS_LANG_AB, machine_locale()), *at;
    if (!*lang) return 0x007F;
    at = strstr(ids, lang);
    return at && strlen(lang) == 2 ? 0x0400 | ((at - ids) / 3 + 1) : 0x1000;
}

uint16_t GetSystemDefaultLangID(void)
{
    return GetUserDefaultLCID();
}

/* Returns the characters written with the NUL, 0 when the locale has no such value. */
int GetLocaleInfo(unsigned lcid, unsigned type, char *buf, int cch)
{
    locale_t l = machine_locale();
    char id[8];
    const char *v;
    switch (type) {
    case 0x01: snprintf(id, sizeof id, "%04x", lcid); v = id; break;      /* LOCALE_ILANGUAGE */
    case 0x02: v = nl_langinfo_l(_NL_ADDRESS_LANG_NAME, l); break;        /* LOCALE_SLANGUAGE */
    case 0x06: v = nl_langinfo_l(_NL_ADDRESS_COUNTRY_NAME, l); break;     /* LOCALE_SCOUNTRY */
    case 0x07: v = nl_langinfo_l(_NL_ADDRESS_COUNTRY_AB3, l); break;      /* LOCALE_SABBREVCTRYNAME */
    case 0x0E: v = nl_langinfo_l(RADIXCHAR, l); break;                    /* LOCALE_SDECIMAL */
    case 0x0F: v = nl_langinfo_l(THOUSEP, l); break;                      /* LOCALE_STHOUSAND */
    case 0x1F: v = nl_langinfo_l(D_FMT, l); break;                        /* LOCALE_SSHORTDATE */
    case 0x1003: v = nl_langinfo_l(T_FMT, l); break;                      /* LOCALE_STIMEFORMAT */
    default: v = "";
    }
    int chars = 1;
    for (const char *c = v; *c; c++)
        chars += (*c & 0xC0) != 0x80;
    if (!*v || (cch && (int)strlen(v) >= cch)) return 0;
    if (cch) strcpy(buf, v);
    return chars;
}

typedef struct {
    uint32_t dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
    char szCSDVersion[128];
    uint16_t wServicePackMajor, wServicePackMinor, wSuiteMask;
    uint8_t wProductType, wReserved;
} OSVERSIONINFOEX;

/* The kernel's version; platform 4 is Unix, as Environment.OSVersion has it; a workstation. */
int GetVersionEx(OSVERSIONINFOEX *v)
{
    struct utsname u;
    if (v->dwOSVersionInfoSize < offsetof(OSVERSIONINFOEX, wServicePackMajor) || uname(&u)) return 0;
    v->dwMajorVersion = v->dwMinorVersion = v->dwBuildNumber = 0;
    sscanf(u.release, "%u.%u.%u", &v->dwMajorVersion, &v->dwMinorVersion, &v->dwBuildNumber);
    v->dwPlatformId = 4;
    v->szCSDVersion[0] = 0;
    if (v->dwOSVersionInfoSize >= sizeof *v) {
        v->wServicePackMajor = v->wServicePackMinor = v->wSuiteMask = 0;
        v->wProductType = 1;   /* VER_NT_WORKSTATION */
        v->wReserved = 0;
    }
    return 1;
}

/* No Windows directory here. */
unsigned GetWindowsDirectory(char *buf, unsigned size)
{
    return 0;
}

/* ---- shell32 and GetMailPaths: folders ---- */

/* An XDG user folder: the environment, then user-dirs.dirs, then $HOME/fallback. */
static void xdg_user_dir(char *out, const char *key, const char *fallback)
{
    const char *home = getenv("HOME") ? getenv("HOME") : "", *cfg = getenv("XDG_CONFIG_HOME");
    char *path, *line = NULL;
    size_t cap = 0, k = strlen(key);
    snprintf(out, MAX_PATH, "%s/%s", home, fallback);
    if (getenv(key) && *getenv(key)) {
        snprintf(out, MAX_PATH, "%s", getenv(key));
        return;
    }
    if (asprintf(&path, cfg && *cfg ? "%s/user-dirs.dirs" : "%s/.config/user-dirs.dirs", cfg && *cfg ? cfg : home) < 0) return;
    FILE *f = fopen(path, "r");
    free(path);
    while (f && getline(&line, &cap, f) >= 0) {
        char *v = trim(line);
        if (strncmp(v, key, k) || v[k] != '=') continue;
        v += k + 1;
        if (*v == '"') v++;
        v[strcspn(v, "\"")] = 0;
        if (!strncmp(v, "$HOME/", 6)) snprintf(out, MAX_PATH, "%s/%s", home, v + 6);
        else if (*v == '/') snprintf(out, MAX_PATH, "%s", v);
    }
    free(line);
    if (f) fclose(f);
}

/* The folders of Environment.GetFolderPath under Mono, by CSIDL; FALSE for those it has none of
   (favorites among them). */
int SHGetSpecialFolderPath(void *owner, char *path, int folder, int create)
{
    const char *home = getenv("HOME") ? getenv("HOME") : "", *x;
    switch (folder) {
    case 0x00: case 0x10: xdg_user_dir(path, "XDG_DESKTOP_DIR", "Desktop"); break;
    case 0x05: snprintf(path, MAX_PATH, "%s", home); break;
    case 0x0d: xdg_user_dir(path, "XDG_MUSIC_DIR", "Music"); break;
    case 0x0e: xdg_user_dir(path, "XDG_VIDEOS_DIR", "Videos"); break;
    case 0x27: xdg_user_dir(path, "XDG_PICTURES_DIR", "Pictures"); break;
    case 0x1a: x = getenv("XDG_CONFIG_HOME");
        if (x && *x) snprintf(path, MAX_PATH, "%s", x); else snprintf(path, MAX_PATH, "%s/.config", home); break;
    case 0x1c: x = getenv("XDG_DATA_HOME");
        if (x && *x) snprintf(path, MAX_PATH, "%s", x); else snprintf(path, MAX_PATH, "%s/.local/share", home); break;
    case 0x23: snprintf(path, MAX_PATH, "/usr/share"); break;
    default: path[0] = 0; return 0;
    }
    if (create) mkdir(path, 0755);
    return 1;
}

int GetDesktopPath(char *path)
{
    return SHGetSpecialFolderPath(NULL, path, 0x10, 0);
}

int GetOutlkExpPath(char *path) { return 0; }
int GetWindowsMailPath(char *path) { return 0; }
int GetMSOutlkPath(char *path, char *winPath) { return 0; }
int GetAutoMSOutlkPath(char *path, char *winPath) { return 0; }

/* ---- user32: windows ---- */

/* No other program's window is reachable from here. */
int FindWindow(const char *cls, const char *title) { return 0; }
int SetParent(int child, int parent) { return 1; }
int ReleaseCapture(void) { return 1; }
int SetForegroundWindow(int hwnd) { return 1; }
int BringWindowToTop(int hwnd) { return 1; }
int ShowWindow(int hwnd, int cmd) { return 1; }
int ShowWindowAsync(int hwnd, int cmd) { return 1; }

#define GWL_WNDPROC -4

typedef int (*WNDPROC)(int hwnd, int msg, intptr_t wParam, intptr_t lParam);

/* Window procedures recorded by SetWindowLong, by handle. Handles are compared on their low 32
   bits, as callers pass them both as int and as IntPtr. A procedure comes as an int: in a 64-bit
   process that is the low 32 bits of its address, and the whole address is kept beside it. */
static struct { unsigned hwnd; int proc; intptr_t addr; } procs[64];

/* The address in executable memory of this process whose low 32 bits are p; 0 when there is none,
   or more than one. The search of a mapping stops where the next candidate would wrap past the
   top of the address space, as after [vsyscall]. */
static intptr_t code_address(int p)
{
    FILE *f = fopen("/proc/self/maps", "r");
    unsigned long lo, hi, a;
    char perm[5];
    intptr_t found = 0;
    int count = 0;
    while (f && fscanf(f, "%lx-%lx %4s%*[^\n]", &lo, &hi, perm) == 3)
        for (a = (lo & ~0xFFFFFFFFul) | (unsigned)p; perm[2] == 'x' && a < hi && a >= (lo & ~0xFFFFFFFFul); a += 0x100000000ul)
            if (a >= lo) { found = (intptr_t)a; count++; }
    if (f) fclose(f);
    return count == 1 ? found : 0;
}

static int find_proc(unsigned hwnd)
{
    for (int i = 0; i < 64; i++)
        if (procs[i].proc && procs[i].hwnd == hwnd) return i;
    return -1;
}

/* Records proc as hwnd's window procedure and returns the one it had (0 for none); refuses (0)
   any other index, and a proc that is no procedure of this process. */
int SetWindowLong(int hwnd, int index, int proc)
{
    int i = find_proc((unsigned)hwnd), prev = i < 0 ? 0 : procs[i].proc;
    intptr_t addr = proc ? code_address(proc) : 0;
    if (index != GWL_WNDPROC || (proc && !addr)) return 0;
    if (i < 0)
        for (i = 0; i < 63 && procs[i].proc; i++);   /* a free slot */
    procs[i].hwnd = (unsigned)hwnd;
    procs[i].proc = proc;
    procs[i].addr = addr;
    return prev;
}

/* prev is a procedure that SetWindowLong returned; 0 is the default one, which does nothing. */
intptr_t CallWindowProc(int prev, int hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    intptr_t addr = prev ? code_address(prev) : 0;
    return addr ? ((WNDPROC)addr)(hwnd, msg, wParam, lParam) : 0;
}

/* Calls the recorded procedure of hwnd on this thread; 0 when it has none. */
intptr_t SendMessage(int hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    int i = find_proc((unsigned)hwnd);
    return i < 0 ? 0 : ((WNDPROC)procs[i].addr)(hwnd, msg, wParam, lParam);
}
