/*
 * Stand-in for the one user32.dll call of IconReader (DllImport "User32.dll", which Mono looks
 * for as libUser32.so beside DrareLio.dll): DestroyIcon. The only icons the program gets are the
 * shell stand-in's shared ones (libshell32.so), which, like the shell's shared icons, are never
 * freed; destroying one succeeds and leaves it in place.
 */
#define EXPORT __attribute__((visibility("default")))

EXPORT int DestroyIcon(void *hIcon)
{
	return hIcon != 0;
}
