/*
 * Stand-in for the few user32.dll calls that the program reaches on Linux, where Windows' user32
 * can't be had. Mono maps "user32.dll" to libuser32.so beside the exe. There is no other
 * program's window to bring forward or to post to here, so these do nothing and say so in their
 * result; a window's placement always reads as shown normally (not minimized).
 */
#include <string.h>

typedef int BOOL;
typedef void *HWND;

typedef struct { int x, y; } POINT;
typedef struct { int left, top, right, bottom; } RECT;

typedef struct {
	unsigned int length;
	unsigned int flags;
	unsigned int showCmd;
	POINT ptMinPosition;
	POINT ptMaxPosition;
	RECT rcNormalPosition;
} WINDOWPLACEMENT;

#define SW_SHOWNORMAL 1

BOOL SetForegroundWindow(HWND hWnd)
{
	return 1;
}

BOOL IsIconic(HWND hWnd)
{
	return 0;
}

/* Returns whether the window was visible before; nothing changes here. */
BOOL ShowWindowAsync(HWND hWnd, int nCmdShow)
{
	return 1;
}

/* No message can reach another process's window: the post fails. */
BOOL PostMessage(HWND hWnd, int msg, int wParam, int lParam)
{
	return 0;
}

BOOL GetWindowPlacement(HWND hWnd, WINDOWPLACEMENT *lpwndpl)
{
	unsigned int length = lpwndpl->length;
	memset(lpwndpl, 0, sizeof(WINDOWPLACEMENT));
	lpwndpl->length = length;
	lpwndpl->showCmd = SW_SHOWNORMAL;
	return 1;
}

/* Icons here are not user32 objects: there is nothing of user32's to free. */
int DestroyIcon(void *hIcon)
{
	return 1;
}
