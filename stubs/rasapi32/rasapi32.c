/* 替身：Windows 拨号接口 rasapi32.dll 的简单替身（并非 Windows 的实现），只有程序调用的函数。
 * 不拨任何号：RasDial 在自己的线程里依次报告 0、5、12、14、0x2000 状态，之后视为已连接；
 * 每次调用写入环境变量 QUADEZO_STUB_LOG 指定的替身日志。结构布局与 RasAPI.cs 的封送一致。 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

typedef void (*RasDialFunc)(unsigned int unMsg, int state, int error);

typedef struct {
    int dwSize;
    char szEntryName[257];
    char szPhoneNumber[129];
    char szCallbackNumber[129];
    char szUserName[257];
    char szPassword[257];
    char szDomain[16];
} RASDIALPARAMS;

typedef struct {
    int dwSize;
    int hRasConn;
    char szEntryName[257];
    char szDeviceType[17];
    char szDeviceName[129];
} RASCONN;

typedef struct {
    int dwSize, dwBytesXmited, dwBytesRcved, dwFramesXmited, dwFramesRcved, dwCrcErr, dwTimeoutErr,
        dwAlignmentErr, dwHardwareOverrunErr, dwFramingErr, dwBufferOverrunErr, dwCompressionRatioIn,
        dwCompressionRatioOut, dwBps, dwConnectionDuration;
} RasStats;

typedef struct {
    unsigned int dwSize;
    unsigned int dwError;
    unsigned short szIpAddress[16];
    unsigned short szServerIpAddress[16];
} RASPPPIP;

#define VPN_ADDRESS "127.0.8.2"

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int conn_handle = 0;   /* 非 0：已连接 */
static char conn_entry[257];
static struct timespec conn_start;
static int next_handle = 0;

static void stub_log(const char *fmt, const char *a, const char *b)
{
    const char *path = getenv("QUADEZO_STUB_LOG");
    if (path == NULL || *path == 0) return;
    FILE *f = fopen(path, "a");
    if (f == NULL) return;
    fprintf(f, fmt, a, b);
    fputc('\n', f);
    fclose(f);
}

struct dial { RasDialFunc notifier; int handle; };

static void *dial_thread(void *arg)
{
    struct dial *d = (struct dial *)arg;
    static const int states[] = { 0, 5, 12, 14, 0x2000 };
    for (unsigned i = 0; i < sizeof(states) / sizeof(states[0]); i++) {
        usleep(200 * 1000);
        if (states[i] == 0x2000) {
            pthread_mutex_lock(&lock);
            conn_handle = d->handle;
            clock_gettime(CLOCK_MONOTONIC, &conn_start);
            pthread_mutex_unlock(&lock);
        }
        if (d->notifier) d->notifier(0xCCCD, states[i], 0);
    }
    free(d);
    return NULL;
}

int RasDial(int ext, const char *phonebook, RASDIALPARAMS *params, int notifierType, RasDialFunc notifier, int *handle)
{
    pthread_t t;
    struct dial *d = malloc(sizeof(struct dial));
    stub_log("RasDial %s %s", params->szEntryName, params->szUserName);
    pthread_mutex_lock(&lock);
    d->handle = *handle = ++next_handle;
    strncpy(conn_entry, params->szEntryName, sizeof(conn_entry) - 1);
    pthread_mutex_unlock(&lock);
    d->notifier = notifier;
    pthread_create(&t, NULL, dial_thread, d);
    pthread_detach(t);
    return 0;
}

int RasHangUp(int handle)
{
    char h[16];
    snprintf(h, sizeof(h), "%d", handle);
    stub_log("RasHangUp %s%s", h, "");
    pthread_mutex_lock(&lock);
    if (handle != 0 && handle == conn_handle) conn_handle = 0;
    pthread_mutex_unlock(&lock);
    return 0;
}

int RasDeleteEntry(const char *phonebook, const char *entry)
{
    stub_log("RasDeleteEntry %s%s", entry ? entry : "", "");
    return 0;
}

int RasEnumConnections(RASCONN *conn, int *size, int *count)
{
    pthread_mutex_lock(&lock);
    *count = 0;
    if (conn_handle != 0) {
        if (*size < (int)sizeof(RASCONN)) { pthread_mutex_unlock(&lock); *size = sizeof(RASCONN); return 603; }
        memset(conn, 0, sizeof(RASCONN));
        conn->dwSize = sizeof(RASCONN);
        conn->hRasConn = conn_handle;
        strcpy(conn->szEntryName, conn_entry);
        strcpy(conn->szDeviceType, "vpn");
        *count = 1;
    }
    *size = *count * sizeof(RASCONN);
    pthread_mutex_unlock(&lock);
    return 0;
}

int RasGetConnectionStatistics(int handle, RasStats *stats)
{
    struct timespec now;
    pthread_mutex_lock(&lock);
    if (handle == 0 || handle != conn_handle) { pthread_mutex_unlock(&lock); return 6; }
    clock_gettime(CLOCK_MONOTONIC, &now);
    stats->dwConnectionDuration = (int)((now.tv_sec - conn_start.tv_sec) * 1000 + (now.tv_nsec - conn_start.tv_nsec) / 1000000);
    pthread_mutex_unlock(&lock);
    return 0;
}

int RasGetProjectionInfo(int handle, int projection, RASPPPIP *info, int *size)
{
    const char *ip = VPN_ADDRESS;
    if (handle == 0 || handle != conn_handle) return 6;
    memset(info->szIpAddress, 0, sizeof(info->szIpAddress));
    for (int i = 0; ip[i] && i < 15; i++) info->szIpAddress[i] = (unsigned short)ip[i];
    info->dwError = 0;
    return 0;
}
