/*
 * Stand-in for the one shlwapi.dll call the shell code makes (Mono looks for DllImport
 * "shlwapi.dll" as libshlwapi.so beside DrareLio.exe): StrRetToBufW, which copies a STRRET
 * returned by IShellFolder.GetDisplayNameOf into a UTF-16 buffer and frees its string.
 */
#include <stdint.h>
#include <stdlib.h>

#define EXPORT __attribute__((visibility("default")))

typedef uint16_t WCHAR;
typedef struct { uint32_t uType; union { WCHAR *pOleStr; uint32_t uOffset; char cStr[260]; }; } STRRET;

enum { STRRET_WSTR, STRRET_OFFSET, STRRET_CSTR };

EXPORT int32_t StrRetToBufW(STRRET *pstr, const uint8_t *pidl, WCHAR *pszBuf, uint32_t cchBuf)
{
	uint32_t n = 0;
	if (!pstr || !pszBuf || cchBuf == 0) return (int32_t)0x80070057; /* E_INVALIDARG */
	if (pstr->uType == STRRET_WSTR) {
		const WCHAR *s = pstr->pOleStr;
		while (s && s[n] && n + 1 < cchBuf) { pszBuf[n] = s[n]; n++; }
		free(pstr->pOleStr);
		pstr->pOleStr = NULL;
	} else {
		/* single-byte text, in the STRRET or at an offset into the item ID */
		const char *s = pstr->uType == STRRET_CSTR ? pstr->cStr : (pidl ? (const char *)pidl + pstr->uOffset : "");
		while (s[n] && n + 1 < cchBuf) { pszBuf[n] = (uint8_t)s[n]; n++; }
	}
	pszBuf[n] = 0;
	return 0;
}
