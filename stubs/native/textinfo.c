/* Sample content plugin (textinfo.wdx), standing in for the content plugins users install: for a
 * text file it gives the number of lines, the number of words and the first line. */
#include <ctype.h>
#include <stdio.h>
#include <string.h>

#define FT_NOSUCHFIELD -1
#define FT_FILEERROR -2

static const char *names[] = { "Lines", "Words", "First line" };
static const int types[] = { 1, 1, 8 };

void ContentGetDetectString(char *detect, int maxlen)
{
    snprintf(detect, maxlen, "EXT=\"TXT\" | EXT=\"LOG\"");
}

int ContentGetSupportedField(int index, char *name, char *units, int maxlen)
{
    if (index < 0 || index > 2)
        return 0;
    snprintf(name, maxlen, "%s", names[index]);
    units[0] = '\0';
    return types[index];
}

int ContentGetValue(char *file, int index, int unit, void *value, int maxlen, int flags)
{
    FILE *in;
    int c, last = '\n', lines = 0, words = 0, inword = 0, firstdone = 0;
    size_t firstlen = 0;
    char *first = (char *)value;

    (void)unit;
    (void)flags;
    if (index < 0 || index > 2)
        return FT_NOSUCHFIELD;
    in = fopen(file, "rb");
    if (in == NULL)
        return FT_FILEERROR;
    if (index == 2)
        first[0] = '\0';
    while ((c = fgetc(in)) != EOF) {
        if (c == '\n') {
            lines++;
            firstdone = 1;
        } else if (!firstdone && c != '\r' && index == 2 && firstlen + 1 < (size_t)maxlen) {
            first[firstlen++] = (char)c;
            first[firstlen] = '\0';
        }
        if (isspace(c))
            inword = 0;
        else if (!inword) {
            inword = 1;
            words++;
        }
        last = c;
    }
    fclose(in);
    if (last != '\n')
        lines++;
    if (index == 0)
        *(int *)value = lines;
    else if (index == 1)
        *(int *)value = words;
    return types[index];
}
