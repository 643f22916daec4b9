/* Stand-in for kernel32's GetPrivateProfileStringA, which Linux lacks (IniReader reads the fax
 * printer's group file through it). Windows' reading rules: section and key names are matched without
 * regard to case, a missing file, section or key gives the default, and the value is cut to fit the
 * buffer with its terminating zero. Returns the number of characters copied. Only lookups of one key
 * are supported, as IniReader makes. */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

static int copy_out(const char *value, char *buffer, int size)
{
    int n;
    if (buffer == NULL || size <= 0)
        return 0;
    n = (int)strlen(value);
    if (n > size - 1)
        n = size - 1;
    memcpy(buffer, value, (size_t)n);
    buffer[n] = '\0';
    return n;
}

int GetPrivateProfileStringA(const char *section, const char *key, const char *def,
                             char *buffer, int size, const char *fileName)
{
    char line[4096];
    int inSection = 0;
    FILE *f;

    if (def == NULL)
        def = "";
    if (section == NULL || key == NULL || fileName == NULL || (f = fopen(fileName, "r")) == NULL)
        return copy_out(def, buffer, size);

    while (fgets(line, sizeof line, f) != NULL) {
        char *s = trim(line);
        char *eq;
        if (*s == '[') {
            char *close = strchr(s, ']');
            if (close != NULL) {
                *close = '\0';
                inSection = strcasecmp(trim(s + 1), section) == 0;
            }
            continue;
        }
        if (!inSection || *s == ';' || (eq = strchr(s, '=')) == NULL)
            continue;
        *eq = '\0';
        if (strcasecmp(trim(s), key) == 0) {
            int n = copy_out(trim(eq + 1), buffer, size);
            fclose(f);
            return n;
        }
    }
    fclose(f);
    return copy_out(def, buffer, size);
}
