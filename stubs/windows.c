/*
 * Stand-in for the few Windows calls that RalvaTo makes (OleAut32, USER32, kernel32), so the
 * library runs on Mono here. It is not Windows: BSTRs are plain heap blocks, there is no string
 * table and no sound.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <uchar.h>

#define EXPORT __attribute__((visibility("default")))

/* A BSTR: a 4-byte byte length, then the UTF-16 characters and a terminating NUL. */
EXPORT char16_t *SysAllocStringLen(const char16_t *chars, uint32_t len)
{
	uint32_t *block = malloc(4 + (size_t)len * 2 + 2);
	char16_t *bstr;

	if (block == NULL)
		return NULL;
	block[0] = len * 2;
	bstr = (char16_t *)(block + 1);
	if (chars != NULL)
		memcpy(bstr, chars, (size_t)len * 2);
	else
		memset(bstr, 0, (size_t)len * 2);
	bstr[len] = 0;
	return bstr;
}

EXPORT void SysFreeString(char16_t *bstr)
{
	if (bstr != NULL)
		free((uint32_t *)bstr - 1);
}

EXPORT int32_t MessageBeep(uint32_t type)
{
	(void)type;
	return 1;
}

/* No string table here: every resource string is missing. */
EXPORT int32_t LoadStringW(void *instance, uint32_t id, char16_t *buffer, int32_t max)
{
	(void)instance;
	(void)id;
	if (buffer != NULL && max > 0)
		buffer[0] = 0;
	return 0;
}

EXPORT void *GetModuleHandleA(const char *name)
{
	static int module;

	return name == NULL ? &module : NULL;
}
