/*
 * Stand-in for the Windows shell namespace (shell32.dll) on Linux, built with the other files of
 * this folder into libshell32.so beside DrareLio.exe, where Mono finds it for
 * DllImport("shell32.dll"). It is not the Windows shell: it serves only the exports and COM
 * interfaces that the folder manager, Shell/Tools, MonitorConfig and IconReader call, over the
 * real file system:
 *  - the desktop is the root of the namespace (empty PIDL); its children are the user's profile
 *    folder ($HOME), "Computer" and the sub-folders of the desktop folder;
 *  - "Computer" (CSIDL_DRIVES, parsing name ::{20D04FE0-...}) holds one drive, the root "/";
 *  - a PIDL is a list of item IDs, one per path segment: cb (2 bytes), a kind byte
 *    ('U' profile, 'C' computer, 'F' file-system name) and the UTF-8 name with its NUL;
 *    a parsed path is Computer, "/", then its segments;
 *  - the CSIDL folders are the user's XDG folders, found as Mono finds them
 *    (XDG_*_DIR variable, then user-dirs.dirs, then $HOME/<name>);
 *  - enumeration lists the sub-folders that are not hidden (no leading dot);
 *  - attributes: FILESYSTEM/FILESYSANCESTOR/STORAGE/FOLDER for directories, READONLY when the
 *    mode has no write bit, LINK for symbolic links, CANMOVE when the parent can be written,
 *    HASSUBFOLDER when a visible sub-folder exists;
 *  - icons are plain drawn folder and drive pictures. On Mono an HICON is a libgdiplus image
 *    (Icon.FromHandle clones it), so they are made with libgdiplus, once, and shared: like the
 *    shell's shared icons they are never destroyed (DestroyIcon frees nothing). The icon file of IExtractIcon is
 *    "shell32.dll" itself, read back by ExtractIconEx.
 * Memory handed out (PIDLs, strings) comes from malloc, which is what Mono's
 * Marshal.FreeCoTaskMem and IMalloc.Free release.
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <stdio.h>
#include <dirent.h>
#include <unistd.h>
#include <pwd.h>
#include <dlfcn.h>
#include <pthread.h>
#include <malloc.h>
#include <sys/stat.h>
#include <sys/types.h>

#define EXPORT __attribute__((visibility("default")))

typedef int32_t HRESULT;
typedef uint16_t WCHAR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

#define S_OK            ((HRESULT)0)
#define S_FALSE         ((HRESULT)1)
#define E_NOTIMPL       ((HRESULT)0x80004001)
#define E_NOINTERFACE   ((HRESULT)0x80004002)
#define E_FAIL          ((HRESULT)0x80004005)
#define E_OUTOFMEMORY   ((HRESULT)0x8007000E)
#define E_INVALIDARG    ((HRESULT)0x80070057)
#define E_FILENOTFOUND  ((HRESULT)0x80070002)

#define CSIDL_DESKTOP   0x0000
#define CSIDL_MYVIDEO   0x000e
#define CSIDL_DRIVES    0x0011
#define CSIDL_PROFILE   0x0028

#define SHCONTF_FOLDERS 0x0020
#define SHCONTF_STORAGE 0x0800

#define SHGDN_INFOLDER   0x0001
#define SHGDN_FORPARSING 0x8000

#define SFGAO_CANCOPY         0x00000001u
#define SFGAO_CANMOVE         0x00000002u
#define SFGAO_STORAGE         0x00000008u
#define SFGAO_CANRENAME       0x00000010u
#define SFGAO_CANDELETE       0x00000020u
#define SFGAO_LINK            0x00010000u
#define SFGAO_READONLY        0x00040000u
#define SFGAO_STORAGEANCESTOR 0x00800000u
#define SFGAO_FILESYSANCESTOR 0x10000000u
#define SFGAO_FOLDER          0x20000000u
#define SFGAO_FILESYSTEM      0x40000000u
#define SFGAO_HASSUBFOLDER    0x80000000u

#define SHGFI_SMALLICON    0x0001
#define SHGFI_OPENICON     0x0002
#define SHGFI_PIDL         0x0008
#define SHGFI_ICON         0x0100
#define SHGFI_SYSICONINDEX 0x4000

#define GIL_OPENICON 0x0001
#define GIL_PERCLASS 0x0004

#define COMPUTER_PARSING "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}"

static const GUID IID_IUnknown      = {0x00000000, 0x0000, 0x0000, {0xC0,0,0,0,0,0,0,0x46}};
static const GUID IID_IMalloc       = {0x00000002, 0x0000, 0x0000, {0xC0,0,0,0,0,0,0,0x46}};
static const GUID IID_IShellFolder  = {0x000214E6, 0x0000, 0x0000, {0xC0,0,0,0,0,0,0,0x46}};
static const GUID IID_IEnumIDList   = {0x000214F2, 0x0000, 0x0000, {0xC0,0,0,0,0,0,0,0x46}};
static const GUID IID_IExtractIconW = {0x000214FA, 0x0000, 0x0000, {0xC0,0,0,0,0,0,0,0x46}};

static int same_iid(const GUID *a, const GUID *b) { return a && memcmp(a, b, sizeof(GUID)) == 0; }

/* ---------- strings ---------- */

static WCHAR *utf8_to_utf16(const char *s, WCHAR *out, size_t cap)
{
	size_t n = 0;
	const unsigned char *p = (const unsigned char *)s;
	while (*p && n + 1 < cap) {
		uint32_t c = *p++;
		if (c >= 0xF0 && p[0] && p[1] && p[2]) { c = ((c & 7) << 18) | ((p[0] & 63) << 12) | ((p[1] & 63) << 6) | (p[2] & 63); p += 3; }
		else if (c >= 0xE0 && p[0] && p[1]) { c = ((c & 15) << 12) | ((p[0] & 63) << 6) | (p[1] & 63); p += 2; }
		else if (c >= 0xC0 && p[0]) { c = ((c & 31) << 6) | (p[0] & 63); p += 1; }
		if (c >= 0x10000) {
			if (n + 2 >= cap) break;
			c -= 0x10000;
			out[n++] = (WCHAR)(0xD800 | (c >> 10));
			out[n++] = (WCHAR)(0xDC00 | (c & 0x3FF));
		} else
			out[n++] = (WCHAR)c;
	}
	out[n] = 0;
	return out;
}

static char *utf16_to_utf8(const WCHAR *s, char *out, size_t cap)
{
	size_t n = 0;
	while (*s && n + 4 < cap) {
		uint32_t c = *s++;
		if (c >= 0xD800 && c < 0xDC00 && *s >= 0xDC00 && *s < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*s++ - 0xDC00);
		if (c < 0x80) out[n++] = (char)c;
		else if (c < 0x800) { out[n++] = (char)(0xC0 | (c >> 6)); out[n++] = (char)(0x80 | (c & 63)); }
		else if (c < 0x10000) { out[n++] = (char)(0xE0 | (c >> 12)); out[n++] = (char)(0x80 | ((c >> 6) & 63)); out[n++] = (char)(0x80 | (c & 63)); }
		else { out[n++] = (char)(0xF0 | (c >> 18)); out[n++] = (char)(0x80 | ((c >> 12) & 63)); out[n++] = (char)(0x80 | ((c >> 6) & 63)); out[n++] = (char)(0x80 | (c & 63)); }
	}
	out[n] = 0;
	return out;
}

/* ---------- special folders ---------- */

static void home_dir(char *out)
{
	const char *h = getenv("HOME");
	if (!h || !*h) {
		struct passwd *pw = getpwuid(getuid());
		h = pw ? pw->pw_dir : "/";
	}
	snprintf(out, PATH_MAX, "%s", h);
}

/* The XDG user folder named by key, as Mono's Environment.GetFolderPath finds it. */
static void xdg_dir(const char *key, const char *fallback, char *out)
{
	char home[PATH_MAX], conf[PATH_MAX], line[PATH_MAX + 64];
	const char *env = getenv(key);
	home_dir(home);
	if (env && *env) { snprintf(out, PATH_MAX, "%s", env); return; }
	const char *xch = getenv("XDG_CONFIG_HOME");
	if (xch && *xch) snprintf(conf, sizeof conf, "%s/user-dirs.dirs", xch);
	else snprintf(conf, sizeof conf, "%s/.config/user-dirs.dirs", home);
	snprintf(out, PATH_MAX, "%s/%s", home, fallback);
	FILE *f = fopen(conf, "r");
	if (!f) return;
	size_t klen = strlen(key);
	while (fgets(line, sizeof line, f)) {
		char *l = line;
		while (*l == ' ' || *l == '\t') l++;
		if (strncmp(l, key, klen) != 0 || l[klen] != '=') continue;
		char *v = l + klen + 1;
		v[strcspn(v, "\r\n")] = 0;
		size_t vl = strlen(v);
		if (vl >= 2 && v[0] == '"' && v[vl - 1] == '"') { v[vl - 1] = 0; v++; }
		if (strncmp(v, "$HOME", 5) == 0) snprintf(out, PATH_MAX, "%s%s", home, v + 5);
		else if (v[0] == '/') snprintf(out, PATH_MAX, "%s", v);
		else snprintf(out, PATH_MAX, "%s/%s", home, v);
		break;
	}
	fclose(f);
}

static void desktop_dir(char *out) { xdg_dir("XDG_DESKTOP_DIR", "Desktop", out); }

/* ---------- PIDLs ---------- */

static size_t item_size(const uint8_t *p) { return p ? (size_t)(p[0] | (p[1] << 8)) : 0; }

static size_t pidl_size(const uint8_t *p)
{
	size_t n = 0;
	if (!p) return 0;
	while (item_size(p + n)) n += item_size(p + n);
	return n + 2;
}

/* Appends the item (kind, name) to the list being built in buf (of len bytes, without terminator). */
static uint8_t *pidl_append(uint8_t *buf, size_t *len, char kind, const char *name)
{
	size_t nl = strlen(name), cb = 2 + 1 + nl + 1;
	uint8_t *nb = realloc(buf, *len + cb + 2);
	if (!nb) { free(buf); return NULL; }
	nb[*len] = (uint8_t)(cb & 0xFF);
	nb[*len + 1] = (uint8_t)(cb >> 8);
	nb[*len + 2] = (uint8_t)kind;
	memcpy(nb + *len + 3, name, nl + 1);
	*len += cb;
	nb[*len] = nb[*len + 1] = 0;
	return nb;
}

static uint8_t *pidl_empty(void) { return calloc(1, 2); }

/* ---------- locations ---------- */

enum { LOC_DESKTOP, LOC_COMPUTER, LOC_FS };
typedef struct { int kind; char path[PATH_MAX]; } Loc;

static void join(const char *dir, const char *name, char *out)
{
	if (strcmp(dir, "/") == 0) snprintf(out, PATH_MAX, "/%s", name);
	else snprintf(out, PATH_MAX, "%s/%s", dir, name);
}

/* The location of one item ID under parent; -1 when the item does not belong there. */
static int resolve_item(const Loc *parent, const uint8_t *item, Loc *out)
{
	size_t cb = item_size(item);
	if (cb < 4) return -1;
	char kind = (char)item[2];
	const char *name = (const char *)item + 3;
	if (item[cb - 1] != 0) return -1;
	if (kind == 'C' && parent->kind == LOC_DESKTOP) { out->kind = LOC_COMPUTER; out->path[0] = 0; return 0; }
	if (kind == 'U' && parent->kind == LOC_DESKTOP) { out->kind = LOC_FS; home_dir(out->path); return 0; }
	if (kind != 'F' || !*name) return -1;
	if (parent->kind == LOC_COMPUTER) {
		if (strcmp(name, "/") != 0) return -1;
		out->kind = LOC_FS; strcpy(out->path, "/");
		return 0;
	}
	if (strchr(name, '/')) return -1;
	char dir[PATH_MAX];
	if (parent->kind == LOC_DESKTOP) desktop_dir(dir); else strcpy(dir, parent->path);
	out->kind = LOC_FS;
	join(dir, name, out->path);
	return 0;
}

/* The location of a whole (relative) ID list under parent. */
static int resolve(const Loc *parent, const uint8_t *pidl, Loc *out)
{
	Loc cur = *parent;
	if (!pidl) return -1;
	while (item_size(pidl)) {
		Loc next;
		if (resolve_item(&cur, pidl, &next) != 0) return -1;
		cur = next;
		pidl += item_size(pidl);
	}
	*out = cur;
	return 0;
}

static int is_dir(const char *path) { struct stat st; return stat(path, &st) == 0 && S_ISDIR(st.st_mode); }

static int visible_subdir_filter(const struct dirent *d) { return d->d_name[0] != '.'; }

/* Sorted names of the visible sub-folders of path; returns the count (names freed by the caller). */
static int list_subfolders(const char *path, char ***names)
{
	struct dirent **ents;
	int n = scandir(path, &ents, visible_subdir_filter, alphasort), k = 0;
	*names = NULL;
	if (n < 0) return 0;
	*names = calloc(n ? n : 1, sizeof(char *));
	for (int i = 0; i < n; i++) {
		char full[PATH_MAX];
		join(path, ents[i]->d_name, full);
		if (is_dir(full)) (*names)[k++] = strdup(ents[i]->d_name);
		free(ents[i]);
	}
	free(ents);
	return k;
}

static int has_subfolder(const char *path)
{
	DIR *d = opendir(path);
	struct dirent *e;
	int found = 0;
	if (!d) return 0;
	while (!found && (e = readdir(d))) {
		if (e->d_name[0] == '.') continue;
		if (e->d_type == DT_DIR) found = 1;
		else if (e->d_type == DT_LNK || e->d_type == DT_UNKNOWN) {
			char full[PATH_MAX];
			join(path, e->d_name, full);
			found = is_dir(full);
		}
	}
	closedir(d);
	return found;
}

static uint32_t attributes_of(const Loc *loc)
{
	if (loc->kind == LOC_DESKTOP || loc->kind == LOC_COMPUTER)
		return SFGAO_FOLDER | SFGAO_FILESYSANCESTOR | SFGAO_STORAGEANCESTOR | SFGAO_HASSUBFOLDER;
	struct stat st, lst;
	if (stat(loc->path, &st) != 0) return 0;
	uint32_t a = SFGAO_FILESYSTEM | SFGAO_CANCOPY;
	if (lstat(loc->path, &lst) == 0 && S_ISLNK(lst.st_mode)) a |= SFGAO_LINK;
	if ((st.st_mode & 0222) == 0) a |= SFGAO_READONLY;
	if (strcmp(loc->path, "/") != 0) {
		char parent[PATH_MAX];
		snprintf(parent, sizeof parent, "%s", loc->path);
		char *slash = strrchr(parent, '/');
		if (slash == parent) slash[1] = 0; else if (slash) *slash = 0;
		if (access(parent, W_OK) == 0) a |= SFGAO_CANMOVE | SFGAO_CANRENAME | SFGAO_CANDELETE;
	}
	if (S_ISDIR(st.st_mode)) {
		a |= SFGAO_FOLDER | SFGAO_STORAGE | SFGAO_FILESYSANCESTOR | SFGAO_STORAGEANCESTOR;
		if (has_subfolder(loc->path)) a |= SFGAO_HASSUBFOLDER;
	}
	return a;
}

static void display_name(const Loc *loc, int flags, char *out)
{
	int parsing = flags & SHGDN_FORPARSING;
	if (loc->kind == LOC_COMPUTER) strcpy(out, parsing ? COMPUTER_PARSING : "Computer");
	else if (loc->kind == LOC_DESKTOP) { if (parsing) desktop_dir(out); else strcpy(out, "Desktop"); }
	else if (parsing && !(flags & SHGDN_INFOLDER)) snprintf(out, PATH_MAX, "%s", loc->path);
	else if (strcmp(loc->path, "/") == 0) strcpy(out, parsing ? "/" : "File System");
	else snprintf(out, PATH_MAX, "%s", strrchr(loc->path, '/') + 1);
}

/* Normalizes an absolute path and turns it into Computer, "/", segments. */
static uint8_t *parse_path(const char *path)
{
	size_t len = 0;
	uint8_t *pidl;
	char segs[PATH_MAX], full[PATH_MAX] = "/";
	if (strcmp(path, COMPUTER_PARSING) == 0) return pidl_append(NULL, &len, 'C', "");
	if (path[0] != '/') return NULL;
	/* collapse "//", "." and ".." */
	snprintf(segs, sizeof segs, "%s", path);
	char *save = NULL;
	for (char *s = strtok_r(segs, "/", &save); s; s = strtok_r(NULL, "/", &save)) {
		if (strcmp(s, ".") == 0) continue;
		if (strcmp(s, "..") == 0) {
			char *slash = strrchr(full, '/');
			if (slash == full) full[1] = 0; else *slash = 0;
			continue;
		}
		char tmp[PATH_MAX];
		join(full, s, tmp);
		strcpy(full, tmp);
	}
	struct stat st;
	if (stat(full, &st) != 0) return NULL;
	pidl = pidl_append(NULL, &len, 'C', "");
	if (pidl) pidl = pidl_append(pidl, &len, 'F', "/");
	snprintf(segs, sizeof segs, "%s", full);
	save = NULL;
	for (char *s = strtok_r(segs, "/", &save); s && pidl; s = strtok_r(NULL, "/", &save))
		pidl = pidl_append(pidl, &len, 'F', s);
	return pidl;
}

/* ---------- icons ---------- */

enum { ICON_FOLDER, ICON_FOLDER_OPEN, ICON_DRIVE, ICON_COUNT };
static void *icons[ICON_COUNT][2]; /* [kind][0 large, 1 small] */
static pthread_once_t icons_once = PTHREAD_ONCE_INIT;

static uint32_t icon_pixel(int kind, int x, int y) /* on a 16x16 grid */
{
	const uint32_t none = 0, edge = 0xFF9A7A2A, body = 0xFFF0C850, light = 0xFFF8E08A;
	if (kind == ICON_DRIVE) {
		if (y < 5 || y > 11 || x < 1 || x > 14) return none;
		if (y == 5 || y == 11 || x == 1 || x == 14) return 0xFF505860;
		if (y == 9 && x >= 11 && x <= 12) return 0xFF30C040;
		return 0xFFB8C0C8;
	}
	if (y >= 2 && y <= 3 && x >= 1 && x <= 6) return (y == 2 || x == 1 || x == 6) ? edge : body;
	if (y < 4 || y > 13 || x < 1 || x > 14) return none;
	if (y == 4 || y == 13 || x == 1 || x == 14) return edge;
	if (kind == ICON_FOLDER_OPEN && y >= 7) return light;
	return body;
}

typedef int (*GdipCreateBitmapFromScan0_t)(int, int, int, int, void *, void **);
typedef int (*GdipBitmapSetPixel_t)(void *, int, int, uint32_t);
typedef int (*GdipCreateHICONFromBitmap_t)(void *, void **);
typedef int (*GdipDisposeImage_t)(void *);
typedef struct { uint32_t version; void *debug; int noThread, noCodecs; } GdiplusStartupInput;
typedef int (*GdiplusStartup_t)(uintptr_t *, const GdiplusStartupInput *, void *);

static void make_icons(void)
{
	void *gdip = dlopen("libgdiplus.so.0", RTLD_LAZY);
	if (!gdip) gdip = dlopen("libgdiplus.so", RTLD_LAZY);
	if (!gdip) return;
	GdipCreateBitmapFromScan0_t create = (GdipCreateBitmapFromScan0_t)dlsym(gdip, "GdipCreateBitmapFromScan0");
	GdipBitmapSetPixel_t setpixel = (GdipBitmapSetPixel_t)dlsym(gdip, "GdipBitmapSetPixel");
	GdipCreateHICONFromBitmap_t tohicon = (GdipCreateHICONFromBitmap_t)dlsym(gdip, "GdipCreateHICONFromBitmap");
	GdipDisposeImage_t dispose = (GdipDisposeImage_t)dlsym(gdip, "GdipDisposeImage");
	GdiplusStartup_t startup = (GdiplusStartup_t)dlsym(gdip, "GdiplusStartup");
	GdiplusStartupInput input = { 1, NULL, 0, 0 };
	uintptr_t token;
	if (!create || !setpixel || !tohicon || !dispose || !startup) return;
	startup(&token, &input, NULL); /* no-op when System.Drawing has started GDI+ already */
	for (int k = 0; k < ICON_COUNT; k++)
		for (int s = 0; s < 2; s++) {
			int size = s ? 16 : 32;
			void *bmp = NULL, *hicon = NULL;
			if (create(size, size, 0, 0x26200A /* 32bpp ARGB */, NULL, &bmp) != 0) continue;
			for (int y = 0; y < size; y++)
				for (int x = 0; x < size; x++)
					setpixel(bmp, x, y, icon_pixel(k, x * 16 / size, y * 16 / size));
			if (tohicon(bmp, &hicon) == 0) { icons[k][s] = hicon; dispose(bmp); }
			else icons[k][s] = bmp;
		}
}

static void *stock_icon(int kind, int small)
{
	pthread_once(&icons_once, make_icons);
	return icons[kind][small ? 1 : 0];
}

static int icon_kind(const Loc *loc, int open)
{
	if (loc->kind == LOC_COMPUTER || (loc->kind == LOC_FS && strcmp(loc->path, "/") == 0)) return ICON_DRIVE;
	return open ? ICON_FOLDER_OPEN : ICON_FOLDER;
}

/* ---------- IMalloc ---------- */

typedef struct Malloc Malloc;
typedef struct {
	HRESULT (*QueryInterface)(Malloc *, const GUID *, void **);
	uint32_t (*AddRef)(Malloc *);
	uint32_t (*Release)(Malloc *);
	void *(*Alloc)(Malloc *, size_t);
	void *(*Realloc)(Malloc *, void *, size_t);
	void (*Free)(Malloc *, void *);
	size_t (*GetSize)(Malloc *, void *);
	int (*DidAlloc)(Malloc *, void *);
	void (*HeapMinimize)(Malloc *);
} MallocVtbl;
struct Malloc { const MallocVtbl *vtbl; };

static HRESULT malloc_qi(Malloc *m, const GUID *iid, void **ppv)
{
	if (!ppv) return E_INVALIDARG;
	if (same_iid(iid, &IID_IUnknown) || same_iid(iid, &IID_IMalloc)) { *ppv = m; return S_OK; }
	*ppv = NULL;
	return E_NOINTERFACE;
}
static uint32_t malloc_addref(Malloc *m) { return 1; }
static uint32_t malloc_release(Malloc *m) { return 1; }
static void *malloc_alloc(Malloc *m, size_t n) { return malloc(n); }
static void *malloc_realloc(Malloc *m, void *p, size_t n) { return realloc(p, n); }
static void malloc_free(Malloc *m, void *p) { free(p); }
static size_t malloc_getsize(Malloc *m, void *p) { return p ? malloc_usable_size(p) : (size_t)-1; }
static int malloc_didalloc(Malloc *m, void *p) { return -1; }
static void malloc_heapminimize(Malloc *m) { }

static const MallocVtbl malloc_vtbl = { malloc_qi, malloc_addref, malloc_release, malloc_alloc,
	malloc_realloc, malloc_free, malloc_getsize, malloc_didalloc, malloc_heapminimize };
static Malloc the_malloc = { &malloc_vtbl };

/* ---------- IEnumIDList ---------- */

typedef struct EnumIDList EnumIDList;
typedef struct {
	HRESULT (*QueryInterface)(EnumIDList *, const GUID *, void **);
	uint32_t (*AddRef)(EnumIDList *);
	uint32_t (*Release)(EnumIDList *);
	HRESULT (*Next)(EnumIDList *, uint32_t, uint8_t **, uint32_t *);
	HRESULT (*Skip)(EnumIDList *, uint32_t);
	HRESULT (*Reset)(EnumIDList *);
	HRESULT (*Clone)(EnumIDList *, EnumIDList **);
} EnumIDListVtbl;
struct EnumIDList { const EnumIDListVtbl *vtbl; int refs; int count, pos; uint8_t **items; };

static HRESULT enum_qi(EnumIDList *e, const GUID *iid, void **ppv)
{
	if (!ppv) return E_INVALIDARG;
	if (same_iid(iid, &IID_IUnknown) || same_iid(iid, &IID_IEnumIDList)) { e->vtbl->AddRef(e); *ppv = e; return S_OK; }
	*ppv = NULL;
	return E_NOINTERFACE;
}
static uint32_t enum_addref(EnumIDList *e) { return (uint32_t)__atomic_add_fetch(&e->refs, 1, __ATOMIC_SEQ_CST); }
static uint32_t enum_release(EnumIDList *e)
{
	int r = __atomic_sub_fetch(&e->refs, 1, __ATOMIC_SEQ_CST);
	if (r == 0) {
		for (int i = 0; i < e->count; i++) free(e->items[i]);
		free(e->items);
		free(e);
	}
	return (uint32_t)r;
}
static HRESULT enum_next(EnumIDList *e, uint32_t celt, uint8_t **rgelt, uint32_t *fetched)
{
	uint32_t n = 0;
	if (!rgelt) return E_INVALIDARG;
	while (n < celt && e->pos < e->count) {
		size_t sz = pidl_size(e->items[e->pos]);
		rgelt[n] = malloc(sz);
		if (!rgelt[n]) break;
		memcpy(rgelt[n], e->items[e->pos], sz);
		n++; e->pos++;
	}
	if (fetched) *fetched = n;
	return n == celt ? S_OK : S_FALSE;
}
static HRESULT enum_skip(EnumIDList *e, uint32_t celt)
{
	e->pos += (int)celt;
	if (e->pos > e->count) { e->pos = e->count; return S_FALSE; }
	return S_OK;
}
static HRESULT enum_reset(EnumIDList *e) { e->pos = 0; return S_OK; }
static HRESULT enum_clone(EnumIDList *e, EnumIDList **out) { if (out) *out = NULL; return E_NOTIMPL; }

static const EnumIDListVtbl enum_vtbl = { enum_qi, enum_addref, enum_release, enum_next, enum_skip, enum_reset, enum_clone };

static void enum_add(EnumIDList *e, char kind, const char *name)
{
	size_t len = 0;
	uint8_t *item = pidl_append(NULL, &len, kind, name);
	if (!item) return;
	uint8_t **ni = realloc(e->items, (e->count + 1) * sizeof(uint8_t *));
	if (!ni) { free(item); return; }
	e->items = ni;
	e->items[e->count++] = item;
}

/* ---------- IExtractIconW ---------- */

typedef struct ExtractIcon ExtractIcon;
typedef struct {
	HRESULT (*QueryInterface)(ExtractIcon *, const GUID *, void **);
	uint32_t (*AddRef)(ExtractIcon *);
	uint32_t (*Release)(ExtractIcon *);
	HRESULT (*GetIconLocation)(ExtractIcon *, uint32_t, WCHAR *, uint32_t, int *, uint32_t *);
	HRESULT (*Extract)(ExtractIcon *, const WCHAR *, uint32_t, void **, void **, uint32_t);
} ExtractIconVtbl;
struct ExtractIcon { const ExtractIconVtbl *vtbl; int refs; int drive; };

static HRESULT xi_qi(ExtractIcon *x, const GUID *iid, void **ppv)
{
	if (!ppv) return E_INVALIDARG;
	if (same_iid(iid, &IID_IUnknown) || same_iid(iid, &IID_IExtractIconW)) { x->vtbl->AddRef(x); *ppv = x; return S_OK; }
	*ppv = NULL;
	return E_NOINTERFACE;
}
static uint32_t xi_addref(ExtractIcon *x) { return (uint32_t)__atomic_add_fetch(&x->refs, 1, __ATOMIC_SEQ_CST); }
static uint32_t xi_release(ExtractIcon *x)
{
	int r = __atomic_sub_fetch(&x->refs, 1, __ATOMIC_SEQ_CST);
	if (r == 0) free(x);
	return (uint32_t)r;
}
static HRESULT xi_location(ExtractIcon *x, uint32_t flags, WCHAR *file, uint32_t cch, int *index, uint32_t *outFlags)
{
	if (!file || cch == 0 || !index) return E_INVALIDARG;
	utf8_to_utf16("shell32.dll", file, cch);
	*index = x->drive ? ICON_DRIVE : ((flags & GIL_OPENICON) ? ICON_FOLDER_OPEN : ICON_FOLDER);
	if (outFlags) *outFlags = GIL_PERCLASS;
	return S_OK;
}
/* S_FALSE: the caller extracts the icon from the location itself (ExtractIconEx). */
static HRESULT xi_extract(ExtractIcon *x, const WCHAR *file, uint32_t index, void **large, void **small, uint32_t sizes) { return S_FALSE; }

static const ExtractIconVtbl xi_vtbl = { xi_qi, xi_addref, xi_release, xi_location, xi_extract };

/* ---------- IShellFolder ---------- */

typedef struct ShellFolder ShellFolder;
typedef struct {
	HRESULT (*QueryInterface)(ShellFolder *, const GUID *, void **);
	uint32_t (*AddRef)(ShellFolder *);
	uint32_t (*Release)(ShellFolder *);
	HRESULT (*ParseDisplayName)(ShellFolder *, void *, void *, const WCHAR *, uint32_t *, uint8_t **, uint32_t *);
	HRESULT (*EnumObjects)(ShellFolder *, void *, uint32_t, EnumIDList **);
	HRESULT (*BindToObject)(ShellFolder *, const uint8_t *, void *, const GUID *, void **);
	HRESULT (*BindToStorage)(ShellFolder *, const uint8_t *, void *, const GUID *, void **);
	HRESULT (*CompareIDs)(ShellFolder *, intptr_t, const uint8_t *, const uint8_t *);
	HRESULT (*CreateViewObject)(ShellFolder *, void *, const GUID *, void **);
	HRESULT (*GetAttributesOf)(ShellFolder *, uint32_t, const uint8_t **, uint32_t *);
	HRESULT (*GetUIObjectOf)(ShellFolder *, void *, uint32_t, const uint8_t **, const GUID *, uint32_t *, void **);
	HRESULT (*GetDisplayNameOf)(ShellFolder *, const uint8_t *, uint32_t, void *);
	HRESULT (*SetNameOf)(ShellFolder *, void *, const uint8_t *, const WCHAR *, uint32_t, uint8_t **);
} ShellFolderVtbl;
struct ShellFolder { const ShellFolderVtbl *vtbl; int refs; int is_static; Loc loc; };

typedef struct { uint32_t uType; union { WCHAR *pOleStr; uint32_t uOffset; char cStr[260]; }; } STRRET;

static ShellFolder *folder_new(const Loc *loc);

static HRESULT sf_qi(ShellFolder *f, const GUID *iid, void **ppv)
{
	if (!ppv) return E_INVALIDARG;
	if (same_iid(iid, &IID_IUnknown) || same_iid(iid, &IID_IShellFolder)) { f->vtbl->AddRef(f); *ppv = f; return S_OK; }
	*ppv = NULL;
	return E_NOINTERFACE;
}
static uint32_t sf_addref(ShellFolder *f)
{
	if (f->is_static) return 1;
	return (uint32_t)__atomic_add_fetch(&f->refs, 1, __ATOMIC_SEQ_CST);
}
static uint32_t sf_release(ShellFolder *f)
{
	if (f->is_static) return 1;
	int r = __atomic_sub_fetch(&f->refs, 1, __ATOMIC_SEQ_CST);
	if (r == 0) free(f);
	return (uint32_t)r;
}

static HRESULT parse_display_name(const WCHAR *name, uint8_t **ppidl, uint32_t in, uint32_t *out)
{
	char path[PATH_MAX];
	if (!ppidl) return E_INVALIDARG;
	*ppidl = NULL;
	if (out) *out = 0;
	if (!name) return E_INVALIDARG;
	utf16_to_utf8(name, path, sizeof path);
	*ppidl = parse_path(path);
	if (!*ppidl) return E_FILENOTFOUND;
	if (out && in) {
		Loc root = { LOC_DESKTOP, "" }, loc;
		*out = resolve(&root, *ppidl, &loc) == 0 ? (attributes_of(&loc) & in) : 0;
	}
	return S_OK;
}

static HRESULT sf_parse(ShellFolder *f, void *hwnd, void *pbc, const WCHAR *name, uint32_t *eaten, uint8_t **ppidl, uint32_t *attrs)
{
	if (f->loc.kind != LOC_DESKTOP) { if (ppidl) *ppidl = NULL; return E_NOTIMPL; }
	HRESULT hr = parse_display_name(name, ppidl, attrs ? *attrs : 0, attrs);
	if (eaten && name) { uint32_t n = 0; while (name[n]) n++; *eaten = n; }
	return hr;
}

static HRESULT sf_enum(ShellFolder *f, void *hwnd, uint32_t flags, EnumIDList **out)
{
	if (!out) return E_INVALIDARG;
	*out = NULL;
	EnumIDList *e = calloc(1, sizeof *e);
	if (!e) return E_OUTOFMEMORY;
	e->vtbl = &enum_vtbl;
	e->refs = 1;
	if (flags & (SHCONTF_FOLDERS | SHCONTF_STORAGE)) {
		char dir[PATH_MAX], **names;
		int n = 0;
		if (f->loc.kind == LOC_COMPUTER) enum_add(e, 'F', "/");
		else {
			if (f->loc.kind == LOC_DESKTOP) {
				enum_add(e, 'U', "");
				enum_add(e, 'C', "");
				desktop_dir(dir);
			} else strcpy(dir, f->loc.path);
			n = list_subfolders(dir, &names);
			for (int i = 0; i < n; i++) { enum_add(e, 'F', names[i]); free(names[i]); }
			free(names);
		}
	}
	*out = e;
	return S_OK;
}

static HRESULT sf_bind(ShellFolder *f, const uint8_t *pidl, void *pbc, const GUID *iid, void **ppv)
{
	Loc loc;
	if (!ppv) return E_INVALIDARG;
	*ppv = NULL;
	if (!pidl || !item_size(pidl) || resolve(&f->loc, pidl, &loc) != 0) return E_INVALIDARG;
	if (loc.kind == LOC_FS && !is_dir(loc.path)) return E_FILENOTFOUND;
	if (!same_iid(iid, &IID_IShellFolder) && !same_iid(iid, &IID_IUnknown)) return E_NOINTERFACE;
	ShellFolder *child = folder_new(&loc);
	if (!child) return E_OUTOFMEMORY;
	*ppv = child;
	return S_OK;
}

static HRESULT sf_bindstorage(ShellFolder *f, const uint8_t *pidl, void *pbc, const GUID *iid, void **ppv) { if (ppv) *ppv = NULL; return E_NOTIMPL; }

static HRESULT sf_compare(ShellFolder *f, intptr_t lparam, const uint8_t *p1, const uint8_t *p2)
{
	Loc a, b;
	char na[PATH_MAX], nb[PATH_MAX];
	if (resolve(&f->loc, p1, &a) != 0 || resolve(&f->loc, p2, &b) != 0) return E_INVALIDARG;
	display_name(&a, SHGDN_FORPARSING, na);
	display_name(&b, SHGDN_FORPARSING, nb);
	int c = strcmp(na, nb);
	return (HRESULT)(uint16_t)(c < 0 ? -1 : c > 0 ? 1 : 0);
}

static HRESULT sf_createview(ShellFolder *f, void *hwnd, const GUID *iid, void **ppv) { if (ppv) *ppv = NULL; return E_NOTIMPL; }

static HRESULT sf_attributes(ShellFolder *f, uint32_t cidl, const uint8_t **apidl, uint32_t *inout)
{
	uint32_t all = 0xFFFFFFFFu;
	if (!inout) return E_INVALIDARG;
	if (cidl == 0) all = attributes_of(&f->loc);
	for (uint32_t i = 0; i < cidl; i++) {
		Loc loc;
		if (!apidl || resolve(&f->loc, apidl[i], &loc) != 0) return E_INVALIDARG;
		all &= attributes_of(&loc);
	}
	*inout &= all;
	return S_OK;
}

static HRESULT sf_uiobject(ShellFolder *f, void *hwnd, uint32_t cidl, const uint8_t **apidl, const GUID *iid, uint32_t *reserved, void **ppv)
{
	Loc loc;
	if (!ppv) return E_INVALIDARG;
	*ppv = NULL;
	if (!same_iid(iid, &IID_IExtractIconW)) return E_NOINTERFACE;
	if (cidl != 1 || !apidl || resolve(&f->loc, apidl[0], &loc) != 0) return E_INVALIDARG;
	ExtractIcon *x = calloc(1, sizeof *x);
	if (!x) return E_OUTOFMEMORY;
	x->vtbl = &xi_vtbl;
	x->refs = 1;
	x->drive = icon_kind(&loc, 0) == ICON_DRIVE;
	*ppv = x;
	return S_OK;
}

static HRESULT sf_displayname(ShellFolder *f, const uint8_t *pidl, uint32_t flags, void *strret)
{
	Loc loc;
	char name[PATH_MAX];
	WCHAR wname[PATH_MAX];
	STRRET *sr = strret;
	if (!sr) return E_INVALIDARG;
	if (resolve(&f->loc, pidl, &loc) != 0) return E_INVALIDARG;
	display_name(&loc, (int)flags, name);
	utf8_to_utf16(name, wname, PATH_MAX);
	size_t n = 0;
	while (wname[n]) n++;
	sr->uType = 0; /* STRRET_WSTR */
	sr->pOleStr = malloc((n + 1) * sizeof(WCHAR));
	if (!sr->pOleStr) return E_OUTOFMEMORY;
	memcpy(sr->pOleStr, wname, (n + 1) * sizeof(WCHAR));
	return S_OK;
}

static HRESULT sf_setname(ShellFolder *f, void *hwnd, const uint8_t *pidl, const WCHAR *name, uint32_t flags, uint8_t **out) { if (out) *out = NULL; return E_NOTIMPL; }

static const ShellFolderVtbl sf_vtbl = { sf_qi, sf_addref, sf_release, sf_parse, sf_enum, sf_bind, sf_bindstorage,
	sf_compare, sf_createview, sf_attributes, sf_uiobject, sf_displayname, sf_setname };

static ShellFolder the_desktop = { &sf_vtbl, 1, 1, { LOC_DESKTOP, "" } };

static ShellFolder *folder_new(const Loc *loc)
{
	ShellFolder *f = calloc(1, sizeof *f);
	if (!f) return NULL;
	f->vtbl = &sf_vtbl;
	f->refs = 1;
	f->loc = *loc;
	return f;
}

/* ---------- exports ---------- */

EXPORT HRESULT SHGetDesktopFolder(ShellFolder **ppshf)
{
	if (!ppshf) return E_INVALIDARG;
	*ppshf = &the_desktop;
	return S_OK;
}

EXPORT HRESULT SHGetMalloc(Malloc **ppMalloc)
{
	if (!ppMalloc) return E_INVALIDARG;
	*ppMalloc = &the_malloc;
	return S_OK;
}

static int special_path(int csidl, char *out)
{
	switch (csidl & 0xFF) {
	case CSIDL_DESKTOP: desktop_dir(out); return 0;
	case CSIDL_MYVIDEO: xdg_dir("XDG_VIDEOS_DIR", "Videos", out); return 0;
	case CSIDL_PROFILE: home_dir(out); return 0;
	default: return -1;
	}
}

EXPORT int SHGetSpecialFolderPathW(void *hwnd, WCHAR *pszPath, int csidl, int fCreate)
{
	char path[PATH_MAX];
	if (!pszPath || special_path(csidl, path) != 0) return 0;
	if (fCreate && !is_dir(path)) {
		for (char *p = path + 1; *p; p++)
			if (*p == '/') { *p = 0; mkdir(path, 0777); *p = '/'; }
		mkdir(path, 0777);
	}
	utf8_to_utf16(path, pszPath, 260);
	return 1;
}

EXPORT HRESULT SHGetSpecialFolderLocation(void *hwnd, int csidl, uint8_t **ppidl)
{
	char path[PATH_MAX];
	size_t len = 0;
	if (!ppidl) return E_INVALIDARG;
	*ppidl = NULL;
	if ((csidl & 0xFF) == CSIDL_DESKTOP) *ppidl = pidl_empty();
	else if ((csidl & 0xFF) == CSIDL_DRIVES) *ppidl = pidl_append(NULL, &len, 'C', "");
	else if (special_path(csidl, path) == 0) *ppidl = parse_path(path);
	else return E_INVALIDARG;
	return *ppidl ? S_OK : E_FILENOTFOUND;
}

EXPORT HRESULT SHParseDisplayName(const WCHAR *name, void *pbc, uint8_t **ppidl, uint32_t sfgaoIn, uint32_t *psfgaoOut)
{
	return parse_display_name(name, ppidl, sfgaoIn, psfgaoOut);
}

EXPORT HRESULT SHBindToParent(const uint8_t *pidl, const GUID *riid, void **ppv, const uint8_t **ppidlLast)
{
	Loc root = { LOC_DESKTOP, "" }, loc;
	const uint8_t *last = pidl, *p = pidl;
	if (!ppv) return E_INVALIDARG;
	*ppv = NULL;
	if (!pidl) return E_INVALIDARG;
	while (item_size(p)) { last = p; p += item_size(p); }
	if (ppidlLast) *ppidlLast = last;
	if (last == pidl) return the_desktop.vtbl->QueryInterface(&the_desktop, riid, ppv);
	/* the parent is the list without its last item */
	size_t n = (size_t)(last - pidl);
	uint8_t *parent = malloc(n + 2);
	if (!parent) return E_OUTOFMEMORY;
	memcpy(parent, pidl, n);
	parent[n] = parent[n + 1] = 0;
	int bad = resolve(&root, parent, &loc);
	free(parent);
	if (bad) return E_INVALIDARG;
	if (!same_iid(riid, &IID_IShellFolder) && !same_iid(riid, &IID_IUnknown)) return E_NOINTERFACE;
	*ppv = folder_new(&loc);
	return *ppv ? S_OK : E_OUTOFMEMORY;
}

typedef struct { void *hIcon; int iIcon; uint32_t dwAttributes; WCHAR szDisplayName[260]; WCHAR szTypeName[80]; } SHFILEINFOW;
static int image_list; /* stands for the system image list */

EXPORT uintptr_t SHGetFileInfoW(const void *pszPath, uint32_t dwFileAttributes, SHFILEINFOW *psfi, uint32_t cbFileInfo, uint32_t uFlags)
{
	Loc root = { LOC_DESKTOP, "" }, loc = { LOC_FS, "" };
	if (uFlags & SHGFI_PIDL) {
		if (resolve(&root, pszPath, &loc) != 0) return 0; /* names nothing: fails, as the shell's does */
	} else if (pszPath)
		utf16_to_utf8(pszPath, loc.path, sizeof loc.path);
	int kind = icon_kind(&loc, uFlags & SHGFI_OPENICON);
	if (psfi && cbFileInfo >= sizeof(SHFILEINFOW)) {
		if (uFlags & SHGFI_ICON) psfi->hIcon = stock_icon(kind, uFlags & SHGFI_SMALLICON);
		if (uFlags & (SHGFI_ICON | SHGFI_SYSICONINDEX)) psfi->iIcon = kind;
	}
	return (uFlags & SHGFI_SYSICONINDEX) ? (uintptr_t)&image_list : 1;
}

EXPORT uint32_t ExtractIconExW(const WCHAR *lpszFile, int nIconIndex, void **phiconLarge, void **phiconSmall, uint32_t nIcons)
{
	char file[PATH_MAX];
	if (!lpszFile) return 0;
	utf16_to_utf8(lpszFile, file, sizeof file);
	const char *base = strrchr(file, '/');
	base = base ? base + 1 : file;
	if (strcasecmp(base, "shell32.dll") != 0) return 0;
	if (nIconIndex == -1 && !phiconLarge && !phiconSmall) return ICON_COUNT;
	uint32_t n = 0;
	for (int i = nIconIndex; i >= 0 && i < ICON_COUNT && n < nIcons; i++, n++) {
		if (phiconLarge) phiconLarge[n] = stock_icon(i, 0);
		if (phiconSmall) phiconSmall[n] = stock_icon(i, 1);
	}
	return n;
}

EXPORT int ILIsEqual(const uint8_t *p1, const uint8_t *p2)
{
	if (!p1 || !p2) return 0;
	size_t s1 = pidl_size(p1), s2 = pidl_size(p2);
	return s1 == s2 && memcmp(p1, p2, s1) == 0;
}
