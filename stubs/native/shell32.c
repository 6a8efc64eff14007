/*
 * Stand-in for shell32.dll, built as libshell32.so: SHGetFolderPath for CSIDL 59, the folder
 * where files wait to be burnt to a CD, which here is a folder of the user's home. The path is
 * written as UTF-16 (CharSet.Unicode) into the caller's buffer of MAX_PATH characters.
 */
#include <stdlib.h>
#include <stdint.h>
#include <stdio.h>

#define CSIDL_CDBURN_AREA	59
#define MAX_PATH			260

int SHGetFolderPath(void *hwndOwner, int nFolder, void *hToken, unsigned int dwFlags, uint16_t *pszPath)
{
	(void)hwndOwner;
	(void)hToken;
	(void)dwFlags;
	const char *sHome = getenv("HOME");
	if (nFolder != CSIDL_CDBURN_AREA || sHome == NULL)
		return (int)0x80004005;	/* E_FAIL */

	char sPath[MAX_PATH];
	int n = snprintf(sPath, sizeof sPath, "%s/CD Burning", sHome);
	if (n < 0 || n >= MAX_PATH)
		return (int)0x80004005;
	/* The home folder's name is taken byte by byte: an ASCII path comes across unchanged. */
	for (int i = 0; i <= n; i++)
		pszPath[i] = (unsigned char)sPath[i];
	return 0;
}
