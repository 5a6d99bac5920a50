/*
 * Stand-in for kernel32's INI file functions on Linux: GetPrivateProfileString and
 * WritePrivateProfileString, as CIniFile calls them through [DllImport("kernel32")].
 * Mono loads it as libkernel32.so from beside the assembly. Sections and keys match
 * without regard to case; Windows paths are read with '/' for '\'.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define MAX_LINES 65536

static char *lines[MAX_LINES];
static int count;

static void load(const char *path)
{
	FILE *f = fopen(path, "rb");
	char buffer[4096];

	count = 0;
	if (f == NULL)
		return;
	while (count < MAX_LINES && fgets(buffer, sizeof(buffer), f) != NULL) {
		buffer[strcspn(buffer, "\r\n")] = '\0';
		lines[count++] = strdup(buffer);
	}
	fclose(f);
}

static void release(void)
{
	while (count > 0)
		free(lines[--count]);
}

static void map_path(const char *path, char *mapped, size_t size)
{
	size_t i;

	for (i = 0; path[i] != '\0' && i + 1 < size; i++)
		mapped[i] = path[i] == '\\' ? '/' : path[i];
	mapped[i] = '\0';
}

/* Copies text without its leading and trailing blanks; returns the copied length. */
static size_t trimmed(const char *text, size_t length, char *out, size_t size)
{
	while (length > 0 && isspace((unsigned char)*text)) {
		text++;
		length--;
	}
	while (length > 0 && isspace((unsigned char)text[length - 1]))
		length--;
	if (size == 0)
		return 0;
	if (length > size - 1)
		length = size - 1;
	memcpy(out, text, length);
	out[length] = '\0';
	return length;
}

/* Returns 1 when line is the header of section. */
static int is_section(const char *line, const char *section)
{
	char name[1024];
	const char *end;

	while (isspace((unsigned char)*line))
		line++;
	if (*line != '[' || (end = strchr(line, ']')) == NULL)
		return 0;
	trimmed(line + 1, end - line - 1, name, sizeof(name));
	return section != NULL && strcasecmp(name, section) == 0;
}

static int is_header(const char *line)
{
	while (isspace((unsigned char)*line))
		line++;
	return *line == '[';
}

/* Returns the value of line when it holds key, or NULL. */
static const char *key_value(const char *line, const char *key)
{
	char name[1024];
	const char *equal = strchr(line, '=');

	if (equal == NULL || is_header(line))
		return NULL;
	trimmed(line, equal - line, name, sizeof(name));
	return strcasecmp(name, key) == 0 ? equal + 1 : NULL;
}

/* Finds section: returns its header line, its end (first line after it) in *end; -1 when missing. */
static int find_section(const char *section, int *end)
{
	int i, start = -1;

	for (i = 0; i < count && start < 0; i++)
		if (is_section(lines[i], section))
			start = i;
	if (start < 0)
		return -1;
	for (i = start + 1; i < count && !is_header(lines[i]); i++)
		;
	*end = i;
	return start;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *path)
{
	char mapped[4096];
	const char *value = NULL;
	size_t length;
	int i, start, end;

	map_path(path, mapped, sizeof(mapped));
	load(mapped);
	start = find_section(section, &end);
	for (i = start + 1; start >= 0 && i < end && value == NULL; i++)
		value = key_value(lines[i], key);
	if (value == NULL)
		value = def != NULL ? def : "";
	length = trimmed(value, strlen(value), ret, size > 0 ? (size_t)size : 0);
	release();
	return (int)length;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
	char mapped[4096];
	FILE *f;
	int i, start, end = 0, last, found = -1;

	map_path(path, mapped, sizeof(mapped));
	load(mapped);
	start = find_section(section, &end);
	for (i = start + 1; start >= 0 && i < end && found < 0; i++)
		if (key_value(lines[i], key) != NULL)
			found = i;

	f = fopen(mapped, "wb");
	if (f == NULL) {
		release();
		return 0;
	}
	last = end - 1;
	while (start >= 0 && last > start && lines[last][0] == '\0')
		last--;
	for (i = 0; i < count; i++) {
		if (i != found)
			fprintf(f, "%s\r\n", lines[i]);
		else if (val != NULL)
			fprintf(f, "%s=%s\r\n", key, val);
		if (i == last && found < 0 && val != NULL)
			fprintf(f, "%s=%s\r\n", key, val);
	}
	if (start < 0 && val != NULL)
		fprintf(f, "[%s]\r\n%s=%s\r\n", section, key, val);
	fclose(f);
	release();
	return 1;
}
