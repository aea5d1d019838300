/* Stand-in for the service control manager calls of advapi32.dll (OpenSCManager, OpenService,
 * CloseServiceHandle, QueryServiceConfig2, ChangeServiceConfig2 with SERVICE_CONFIG_FAILURE_ACTIONS)
 * that 005's ServiceControlManager makes through its Interop class. A service exists when the host
 * stand-in's state ($ALVIVIA_HOST_DIR/host.json, default ~/.alvivia-host) lists it under "Services";
 * its failure actions are kept in $ALVIVIA_HOST_DIR/scm/<service name>.failure-actions, one line for the
 * reset period, then one "type delay" line per action.
 * Built by stubs/native/build.sh; 002 copies libadvapi32.so beside its exe, where Mono finds it for "advapi32.dll". */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_INVALID_LEVEL 124
#define ERROR_SERVICE_DOES_NOT_EXIST 1060
#define SERVICE_CONFIG_FAILURE_ACTIONS 2

typedef struct { int32_t type; uint32_t delay; } SC_ACTION;
typedef struct { int32_t reset_period; void *reboot_msg; void *command; int32_t actions; SC_ACTION *action_list; } SERVICE_FAILURE_ACTIONS;
typedef struct { char name[256]; } service_handle;

static const char *host_dir(char *buf, size_t size)
{
    const char *dir = getenv("ALVIVIA_HOST_DIR");
    if (dir && *dir) return dir;
    snprintf(buf, size, "%s/.alvivia-host", getenv("HOME") ? getenv("HOME") : ".");
    return buf;
}

/* UTF-16 (Mono's CharSet.Unicode) to ASCII; the service names are plain text. */
static void narrow(const uint16_t *w, char *out, size_t size)
{
    size_t i = 0;
    for (; w && w[i] && i + 1 < size; i++) out[i] = (char)w[i];
    out[i] = 0;
}

static int service_listed(const char *name)
{
    char dir[512], path[1024], key[300];
    snprintf(path, sizeof path, "%s/host.json", host_dir(dir, sizeof dir));
    FILE *f = fopen(path, "rb");
    if (!f) return 0;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(n + 1);
    text[fread(text, 1, n, f)] = 0;
    fclose(f);
    char *services = strstr(text, "\"Services\"");
    char *end = services ? strstr(services, "\"Nics\"") : NULL;
    snprintf(key, sizeof key, "\"Name\": \"%s\"", name);
    char *hit = services ? strstr(services, key) : NULL;
    int found = hit && (!end || hit < end);
    free(text);
    return found;
}

static void actions_path(const char *name, char *path, size_t size)
{
    char dir[512];
    snprintf(path, size, "%s/scm", host_dir(dir, sizeof dir));
    mkdir(path, 0755);
    snprintf(path + strlen(path), size - strlen(path), "/%s.failure-actions", name);
}

static int manager;

void *OpenSCManager(const uint16_t *machine, const uint16_t *database, int access)
{
    return &manager;
}

void *OpenService(void *manager, const uint16_t *service_name, int access)
{
    service_handle *h = calloc(1, sizeof *h);
    narrow(service_name, h->name, sizeof h->name);
    if (!service_listed(h->name)) {
        free(h);
        errno = ERROR_SERVICE_DOES_NOT_EXIST;
        return NULL;
    }
    return h;
}

int CloseServiceHandle(void *handle)
{
    if (handle != &manager) free(handle);
    return 1;
}

int QueryServiceConfig2(service_handle *h, int level, void *buffer, int size, int *needed)
{
    char path[1024];
    int32_t reset = 0, count = 0, type;
    uint32_t delay;
    SC_ACTION actions[16];
    if (level != SERVICE_CONFIG_FAILURE_ACTIONS) { errno = ERROR_INVALID_LEVEL; return 0; }
    actions_path(h->name, path, sizeof path);
    FILE *f = fopen(path, "r");
    if (f) {
        if (fscanf(f, "%d", &reset) == 1)
            while (count < 16 && fscanf(f, "%d %u", &type, &delay) == 2) { actions[count].type = type; actions[count].delay = delay; count++; }
        fclose(f);
    }
    *needed = (int)(sizeof(SERVICE_FAILURE_ACTIONS) + count * sizeof(SC_ACTION));
    if (size < *needed) { errno = ERROR_INSUFFICIENT_BUFFER; return 0; }
    SERVICE_FAILURE_ACTIONS *sfa = buffer;
    memset(sfa, 0, sizeof *sfa);
    sfa->reset_period = reset;
    sfa->actions = count;
    sfa->action_list = count ? (SC_ACTION *)(sfa + 1) : NULL;
    memcpy(sfa + 1, actions, count * sizeof(SC_ACTION));
    return 1;
}

int ChangeServiceConfig2(service_handle *h, int level, SERVICE_FAILURE_ACTIONS *info)
{
    char path[1024];
    if (level != SERVICE_CONFIG_FAILURE_ACTIONS) { errno = ERROR_INVALID_LEVEL; return 0; }
    actions_path(h->name, path, sizeof path);
    FILE *f = fopen(path, "w");
    if (!f) return 0;
    fprintf(f, "%d\n", info->reset_period);
    for (int i = 0; i < info->actions; i++) fprintf(f, "%d %u\n", info->action_list[i].type, info->action_list[i].delay);
    fclose(f);
    return 1;
}
