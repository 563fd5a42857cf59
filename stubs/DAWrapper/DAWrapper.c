/* Stand-in for the NAV client's native DAWrapper.dll (plus kernel32's LoadLibrary and
   msvcr70's _controlfp, reached by dllmap): the NAV client's database is the folder named
   by NAVCLIENT_DIR, each NAV text export (*.txt) in it is one client. */
#include <dirent.h>
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static char client[4096];

static int is_txt(const struct dirent *e)
{
	size_t n = strlen(e->d_name);
	return n > 4 && strcmp(e->d_name + n - 4, ".txt") == 0;
}

char *GetClients(void)
{
	struct dirent **list;
	const char *dir = getenv("NAVCLIENT_DIR");
	int n = dir ? scandir(dir, &list, is_txt, alphasort) : -1;
	char *res = malloc(n > 0 ? n * 256 + 1 : 1);
	*res = 0;
	for (int i = 0; i < n; i++) {
		if (i) strcat(res, ";");
		strncat(res, list[i]->d_name, strlen(list[i]->d_name) - 4);
		free(list[i]);
	}
	if (n >= 0) free(list);
	return res;
}

int SetClient(const char *name)
{
	const char *dir = getenv("NAVCLIENT_DIR");
	snprintf(client, sizeof client, "%s/%s.txt", dir ? dir : ".", name);
	if (access(client, R_OK) == 0) return 1;
	client[0] = 0;
	return 0;
}

/* value of an OBJECT line field or OBJECT-PROPERTIES entry of one object, brackets and blanks trimmed */
static void field(const char *obj, const char *name, char *val)
{
	char type[64] = "", id[64] = "", key[128];
	const char *p = "", *end, *props = strstr(obj, "\n  OBJECT-PROPERTIES");
	sscanf(obj, "OBJECT %63s %63s", type, id);
	if (!strcmp(name, "Type")) p = type;
	else if (!strcmp(name, "ID")) p = id;
	else if (props) {
		snprintf(key, sizeof key, "\n    %s=", name);
		end = strstr(props, "\n  }");
		p = strstr(props, key);
		p = p && (!end || p < end) ? p + strlen(key) : "";
	}
	while (*p == ' ' || *p == '[') p++;
	end = p + strcspn(p, ";\r\n");
	while (end > p && (end[-1] == ' ' || end[-1] == ']')) end--;
	snprintf(val, 256, "%.*s", (int)(end - p), p);
	if (!*val && !strcmp(name, "Modified")) strcpy(val, "No"); /* NAV leaves out Modified=No */
}

/* ID, Date (d.m.y) and Time (h:m:s) compare as numbers, the rest as text */
static long cmp(const char *name, const char *a, const char *b)
{
	int x[3] = {0}, y[3] = {0};
	if (strcmp(name, "ID") && strcmp(name, "Date") && strcmp(name, "Time")) return strcmp(a, b);
	sscanf(a, "%d%*c%d%*c%d", &x[0], &x[1], &x[2]);
	sscanf(b, "%d%*c%d%*c%d", &y[0], &y[1], &y[2]);
	if (!strcmp(name, "Date")) return (x[2] - y[2]) * 10000L + (x[1] - y[1]) * 100 + x[0] - y[0];
	return (x[0] - y[0]) * 10000L + (x[1] - y[1]) * 100 + x[2] - y[2];
}

/* filter value: a|b alternatives, each a single value or a range a..b */
static int matches(const char *name, const char *val, char *filter)
{
	if (!*filter) return 1;
	for (char *alt = strtok(filter, "|"); alt; alt = strtok(NULL, "|")) {
		char *dots = strstr(alt, "..");
		if (!dots && cmp(name, val, alt) == 0) return 1;
		if (dots) {
			*dots = 0;
			if ((!*alt || cmp(name, val, alt) >= 0) && (!dots[2] || cmp(name, val, dots + 2) <= 0)) return 1;
		}
	}
	return 0;
}

/* filter: WHERE(Field=FILTER(value),...) */
static int selected(const char *obj, const char *filter)
{
	const char *p = strstr(filter, "WHERE("), *eq, *end;
	char name[128], value[1024], val[256];
	for (p = p ? p + 6 : ""; (eq = strstr(p, "=FILTER(")) && (end = strchr(eq, ')')); p = end + 1 + (end[1] == ',')) {
		snprintf(name, sizeof name, "%.*s", (int)(eq - p), p);
		snprintf(value, sizeof value, "%.*s", (int)(end - eq - 8), eq + 8);
		field(obj, name, val);
		if (!matches(name, val, value)) return 0;
	}
	return 1;
}

int ReadFObject(const char *filter, const char *file)
{
	FILE *in, *out;
	char *line = NULL, *obj = NULL;
	size_t cap = 0, len = 0;
	if (!client[0] || !(in = fopen(client, "rb"))) return 0;
	if (!(out = fopen(file, "wb"))) { fclose(in); return 0; }
	while (getline(&line, &cap, in) > 0) {
		if (!strncmp(line, "OBJECT ", 7)) len = 0;
		obj = realloc(obj, len + strlen(line) + 1);
		strcpy(obj + len, line);
		len += strlen(line);
		if ((!strcmp(line, "}\r\n") || !strcmp(line, "}\n") || !strcmp(line, "}")) && !strncmp(obj, "OBJECT ", 7)) {
			if (selected(obj, filter)) fprintf(out, "%s\r\n", obj);
			len = 0;
		}
	}
	free(line);
	free(obj);
	fclose(in);
	return fclose(out) == 0;
}

int _controlfp(int n, int mask)
{
	return 0;
}

void *LoadLibrary(const char *path)
{
	return dlopen(path, RTLD_LAZY);
}
