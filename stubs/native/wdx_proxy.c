/* Stand-in for wdx_proxy.dll, the proxy through which the programs read content plugins (.wdx).
 * It keeps a list of plugin files, loads them with dlopen and talks to each through the content
 * plugin C interface (ContentGetSupportedField, ContentGetValue, ContentGetDetectString,
 * ContentSetDefaultParams), giving fields and values back as text. Plugin numbers count from 1.
 * Every string handed back is malloc'd, because mono frees it. With setDEBUG on, each call is
 * reported to syslog at LOG_DEBUG. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <syslog.h>

#define MAXLEN 1024

typedef int (*get_field_t)(int index, char *name, char *units, int maxlen);
typedef int (*get_value_t)(char *file, int index, int unit, void *value, int maxlen, int flags);
typedef void (*get_detect_t)(char *detect, int maxlen);

typedef struct {
    int size;
    unsigned int versionLow;
    unsigned int versionHigh;
    char iniPath[260];
} default_params_t;

typedef void (*set_params_t)(default_params_t *params);

typedef struct {
    char *path;
    void *handle;
    get_field_t get_field;
    get_value_t get_value;
    get_detect_t get_detect;
} plugin_t;

static plugin_t *plugins = NULL;
static int plugins_count = 0;
static int debug = 0;

static void report(const char *format, ...)
{
    char message[MAXLEN];
    va_list args;
    if (!debug)
        return;
    va_start(args, format);
    vsnprintf(message, sizeof message, format, args);
    va_end(args);
    syslog(LOG_DEBUG, "wdx_proxy: %s", message);
}

static void unload(plugin_t *plugin)
{
    if (plugin->handle != NULL)
        dlclose(plugin->handle);
    plugin->handle = NULL;
    plugin->get_field = NULL;
    plugin->get_value = NULL;
    plugin->get_detect = NULL;
}

/* The plugin numbered n, when it is loaded; NULL otherwise. */
static plugin_t *loaded(int n)
{
    if (n < 1 || n > plugins_count || plugins[n - 1].handle == NULL)
        return NULL;
    return &plugins[n - 1];
}

int setDEBUG(int on)
{
    debug = on;
    report("setDEBUG(%d)", on);
    return 1;
}

void freeWdx(int n)
{
    report("freeWdx(%d)", n);
    for (int i = 0; i < plugins_count; i++)
        if (n == -1 || i == n - 1)
            unload(&plugins[i]);
}

void createDll(int count)
{
    report("createDll(%d)", count);
    freeWdx(-1);
    for (int i = 0; i < plugins_count; i++)
        free(plugins[i].path);
    free(plugins);
    plugins_count = count > 0 ? count : 0;
    plugins = calloc(plugins_count > 0 ? plugins_count : 1, sizeof(plugin_t));
}

/* The list holds the plugin paths separated by '?'. */
int SetPluginList(const char *list)
{
    const char *start = list;
    report("SetPluginList(%s)", list ? list : "");
    for (int i = 0; i < plugins_count && start != NULL; i++) {
        const char *end = strchr(start, '?');
        size_t len = end ? (size_t)(end - start) : strlen(start);
        free(plugins[i].path);
        plugins[i].path = strndup(start, len);
        for (char *c = plugins[i].path; *c; c++)
            if (*c == '\\')
                *c = '/';
        start = end ? end + 1 : NULL;
    }
    return 1;
}

int loadWDX(int n, const char *ini)
{
    plugin_t *plugin;
    set_params_t set_params;

    report("loadWDX(%d, %s)", n, ini ? ini : "");
    if (n < 1 || n > plugins_count || plugins[n - 1].path == NULL)
        return 0;
    plugin = &plugins[n - 1];
    if (plugin->handle == NULL) {
        plugin->handle = dlopen(plugin->path, RTLD_NOW | RTLD_LOCAL);
        if (plugin->handle == NULL) {
            report("cannot load %s: %s", plugin->path, dlerror());
            return 0;
        }
        plugin->get_field = (get_field_t)dlsym(plugin->handle, "ContentGetSupportedField");
        plugin->get_value = (get_value_t)dlsym(plugin->handle, "ContentGetValue");
        plugin->get_detect = (get_detect_t)dlsym(plugin->handle, "ContentGetDetectString");
        set_params = (set_params_t)dlsym(plugin->handle, "ContentSetDefaultParams");
        if (set_params != NULL) {
            default_params_t params;
            memset(&params, 0, sizeof(params));
            params.size = sizeof(params);
            params.versionLow = 0;
            params.versionHigh = 1;
            if (ini != NULL)
                strncpy(params.iniPath, ini, sizeof(params.iniPath) - 1);
            set_params(&params);
        }
    }
    return 1;
}

char *getDetect(int n)
{
    plugin_t *plugin = loaded(n);
    char detect[MAXLEN] = "";
    report("getDetect(%d)", n);
    if (plugin != NULL && plugin->get_detect != NULL)
        plugin->get_detect(detect, MAXLEN - 1);
    return strdup(detect);
}

/* The field names, or with types set their type codes, joined with ';'. */
static char *field_list(int n, int types)
{
    plugin_t *plugin = loaded(n);
    size_t size = 1;
    char *list = calloc(1, 1);
    char name[MAXLEN], units[MAXLEN], text[MAXLEN];
    int type;

    if (plugin == NULL || plugin->get_field == NULL)
        return list;
    for (int i = 0; (type = plugin->get_field(i, name, units, MAXLEN - 1)) > 0; i++) {
        if (types)
            snprintf(text, sizeof(text), "%d", type);
        else
            snprintf(text, sizeof(text), "%s", name);
        size += strlen(text) + 1;
        list = realloc(list, size);
        if (i > 0)
            strcat(list, ";");
        strcat(list, text);
    }
    return list;
}

char *getFieldList(int n)
{
    report("getFieldList(%d)", n);
    return field_list(n, 0);
}

char *getFieldListType(int n)
{
    report("getFieldListType(%d)", n);
    return field_list(n, 1);
}

/* The value of field index (from 0) as text; "" where the plugin gives none. */
static char *value_text(plugin_t *plugin, const char *file, int index, int unit)
{
    unsigned char value[MAXLEN * 2];
    char text[MAXLEN * 2] = "";
    char *path;
    int type;

    if (plugin == NULL || plugin->get_value == NULL || file == NULL || index < 0)
        return strdup("");
    memset(value, 0, sizeof(value));
    path = strdup(file);
    type = plugin->get_value(path, index, unit, value, MAXLEN, 0);
    free(path);
    switch (type) {
    case 1:
        snprintf(text, sizeof(text), "%d", *(int *)value);
        break;
    case 2:
        snprintf(text, sizeof(text), "%lld", *(long long *)value);
        break;
    case 3:
        snprintf(text, sizeof(text), "%g", *(double *)value);
        break;
    case 4: {
        unsigned short *date = (unsigned short *)value;
        snprintf(text, sizeof(text), "%04u-%02u-%02u", date[0], date[1], date[2]);
        break;
    }
    case 5: {
        unsigned short *time = (unsigned short *)value;
        snprintf(text, sizeof(text), "%02u:%02u:%02u", time[0], time[1], time[2]);
        break;
    }
    case 6:
        snprintf(text, sizeof(text), "%s", *(int *)value ? "true" : "false");
        break;
    case 7:
    case 8:
    case 9:
        snprintf(text, sizeof(text), "%s", (char *)value);
        break;
    default:
        break;
    }
    return strdup(text);
}

char *getWdxInfo(int n, const char *file, const char *fieldName)
{
    plugin_t *plugin = loaded(n);
    char name[MAXLEN], units[MAXLEN];
    report("getWdxInfo(%d, %s, %s)", n, file ? file : "", fieldName ? fieldName : "");
    if (plugin != NULL && plugin->get_field != NULL && fieldName != NULL)
        for (int i = 0; plugin->get_field(i, name, units, MAXLEN - 1) > 0; i++)
            if (strcmp(name, fieldName) == 0)
                return value_text(plugin, file, i, 0);
    return strdup("");
}

char *getWdxInfoExtended(int n, const char *file, int field, int unit)
{
    report("getWdxInfoExtended(%d, %s, %d, %d)", n, file ? file : "", field, unit);
    return value_text(loaded(n), file, field - 1, unit);
}
