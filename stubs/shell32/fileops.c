/*
 * Stand-in for the shell32.dll calls of the gallery (DrareLio.Tools.Win32API), where Windows'
 * shell can't be had. Mono maps "shell32.dll" to libshell32.so beside the exe.
 * - SHFileOperationW (FO_DELETE with FOF_ALLOWUNDO) moves each file to the desktop's trash as
 *   freedesktop.org describes it ($XDG_DATA_HOME/Trash, else ~/.local/share/Trash): the file
 *   goes to files/, and info/<name>.trashinfo records where it came from and when.
 * - ShellExecuteExW opens a file with the desktop's handler (xdg-open) for "open" and "openas";
 *   other verbs (such as "properties") have no counterpart here and fail.
 */
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <spawn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

typedef int BOOL;
typedef unsigned short WCHAR;

#define FO_DELETE 0x0003
#define FOF_ALLOWUNDO 0x0040

typedef struct {
	void *hwnd;
	unsigned int wFunc;
	const WCHAR *pFrom;
	const WCHAR *pTo;
	unsigned short fFlags;
	BOOL fAnyOperationsAborted;
	void *hNameMappings;
	const WCHAR *lpszProgressTitle;
} SHFILEOPSTRUCTW;

/* As DrareLio.Tools.Win32API.SHELLEXECUTEINFO lays it out (hwnd and hInstApp are ints there). */
typedef struct {
	int cbSize;
	int fMask;
	int hwnd;
	const WCHAR *lpVerb;
	const WCHAR *lpFile;
	const WCHAR *lpParameters;
	const WCHAR *lpDirectory;
	int nShow;
	int hInstApp;
	void *lpIDList;
	const WCHAR *lpClass;
	void *hkeyClass;
	int dwHotKey;
	void *hIcon;
	void *hProcess;
} SHELLEXECUTEINFOW;

extern char **environ;

/* UTF-16 to UTF-8 (at most 3 bytes a unit); returns a malloc'd string, NULL for NULL. */
static char *to_utf8(const WCHAR *s)
{
	size_t n = 0, i, o = 0;
	char *r;
	if (s == NULL)
		return NULL;
	while (s[n])
		n++;
	r = malloc(n * 3 + 1);
	for (i = 0; i < n; i++) {
		unsigned int c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) {
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		}
		if (c < 0x80) {
			r[o++] = c;
		} else if (c < 0x800) {
			r[o++] = 0xC0 | (c >> 6);
			r[o++] = 0x80 | (c & 0x3F);
		} else if (c < 0x10000) {
			r[o++] = 0xE0 | (c >> 12);
			r[o++] = 0x80 | ((c >> 6) & 0x3F);
			r[o++] = 0x80 | (c & 0x3F);
		} else {
			r[o++] = 0xF0 | (c >> 18);
			r[o++] = 0x80 | ((c >> 12) & 0x3F);
			r[o++] = 0x80 | ((c >> 6) & 0x3F);
			r[o++] = 0x80 | (c & 0x3F);
		}
	}
	r[o] = 0;
	return r;
}

static int make_dirs(const char *path)
{
	char buf[PATH_MAX];
	char *p;
	snprintf(buf, sizeof(buf), "%s", path);
	for (p = buf + 1; *p; p++) {
		if (*p == '/') {
			*p = 0;
			mkdir(buf, 0700);
			*p = '/';
		}
	}
	return (mkdir(buf, 0700) == 0 || errno == EEXIST) ? 0 : -1;
}

static int copy_then_unlink(const char *from, const char *to)
{
	char buf[65536];
	ssize_t n;
	int in = open(from, O_RDONLY), out;
	if (in < 0)
		return -1;
	out = open(to, O_WRONLY | O_CREAT | O_EXCL, 0600);
	if (out < 0) {
		close(in);
		return -1;
	}
	while ((n = read(in, buf, sizeof(buf))) > 0) {
		if (write(out, buf, n) != n) {
			n = -1;
			break;
		}
	}
	close(in);
	if (close(out) != 0 || n < 0) {
		unlink(to);
		return -1;
	}
	return unlink(from);
}

/* Path= of a .trashinfo: the absolute path, with bytes outside the URL-safe set as %XX. */
static void write_escaped(FILE *f, const char *path)
{
	const unsigned char *p;
	for (p = (const unsigned char *)path; *p; p++) {
		if ((*p >= 'a' && *p <= 'z') || (*p >= 'A' && *p <= 'Z') || (*p >= '0' && *p <= '9') ||
		    strchr("/-_.~", *p))
			fputc(*p, f);
		else
			fprintf(f, "%%%02X", *p);
	}
}

static int move_to_trash(const char *file)
{
	char trash[PATH_MAX], abspath[PATH_MAX], target[PATH_MAX], info[PATH_MAX], name[NAME_MAX + 1];
	const char *base, *home = getenv("HOME"), *data = getenv("XDG_DATA_HOME");
	struct stat st;
	time_t now = time(NULL);
	char date[32];
	FILE *f = NULL;
	int i, fd;

	if (lstat(file, &st) != 0)
		return -1;
	if (file[0] == '/')
		snprintf(abspath, sizeof(abspath), "%s", file);
	else if (getcwd(abspath, sizeof(abspath)) != NULL)
		snprintf(abspath + strlen(abspath), sizeof(abspath) - strlen(abspath), "/%s", file);
	if (data != NULL && data[0] == '/')
		snprintf(trash, sizeof(trash), "%s/Trash", data);
	else
		snprintf(trash, sizeof(trash), "%s/.local/share/Trash", home ? home : "");
	snprintf(target, sizeof(target), "%s/files", trash);
	snprintf(info, sizeof(info), "%s/info", trash);
	if (make_dirs(target) != 0 || make_dirs(info) != 0)
		return -1;

	/* The .trashinfo is made first with O_EXCL, which reserves a name nobody else uses. */
	base = strrchr(abspath, '/') ? strrchr(abspath, '/') + 1 : abspath;
	for (i = 1; i < 10000; i++) {
		if (i == 1)
			snprintf(name, sizeof(name), "%s", base);
		else
			snprintf(name, sizeof(name), "%s.%d", base, i);
		snprintf(info, sizeof(info), "%s/info/%s.trashinfo", trash, name);
		fd = open(info, O_WRONLY | O_CREAT | O_EXCL, 0600);
		if (fd >= 0) {
			f = fdopen(fd, "w");
			break;
		}
		if (errno != EEXIST)
			return -1;
	}
	if (f == NULL)
		return -1;
	strftime(date, sizeof(date), "%Y-%m-%dT%H:%M:%S", localtime(&now));
	fputs("[Trash Info]\nPath=", f);
	write_escaped(f, abspath);
	fprintf(f, "\nDeletionDate=%s\n", date);
	fclose(f);

	snprintf(target, sizeof(target), "%s/files/%s", trash, name);
	if (rename(abspath, target) == 0)
		return 0;
	if (errno == EXDEV && S_ISREG(st.st_mode) && copy_then_unlink(abspath, target) == 0)
		return 0;
	unlink(info);
	return -1;
}

/* Returns 0 on success, else an error code. Only deleting to the trash is done here. */
int SHFileOperationW(SHFILEOPSTRUCTW *lpFileOp)
{
	const WCHAR *p = lpFileOp->pFrom;
	int result = 0;
	if (lpFileOp->wFunc != FO_DELETE || !(lpFileOp->fFlags & FOF_ALLOWUNDO))
		return 0x78; /* refused: no other operation is offered here */
	/* pFrom is a list of names, each ended by a null, the list by a second null. */
	while (*p) {
		char *file = to_utf8(p);
		if (move_to_trash(file) != 0)
			result = errno ? errno : 1;
		free(file);
		while (*p)
			p++;
		p++;
	}
	lpFileOp->fAnyOperationsAborted = 0;
	return result;
}

BOOL ShellExecuteExW(SHELLEXECUTEINFOW *pExecInfo)
{
	char *verb = to_utf8(pExecInfo->lpVerb), *file = to_utf8(pExecInfo->lpFile);
	char *argv[3];
	pid_t pid;
	BOOL ok = 0;
	if (file != NULL && (verb == NULL || strcmp(verb, "open") == 0 || strcmp(verb, "openas") == 0)) {
		argv[0] = "xdg-open";
		argv[1] = file;
		argv[2] = NULL;
		ok = posix_spawnp(&pid, "xdg-open", NULL, NULL, argv, environ) == 0;
	}
	pExecInfo->hInstApp = ok ? 33 : 31; /* > 32 is success; 31 is SE_ERR_NOASSOC */
	free(verb);
	free(file);
	return ok;
}
