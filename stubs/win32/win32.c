/*
 * Stand-in for the Windows DLLs that Program calls (kernel32, user32, setupapi, hid, wininet and
 * two gdi32 entries) and for the device behind them: the USB mouse, its bootloader and its update
 * device. None of these can be had under Mono on Linux; Mono reaches this library through the
 * dllmap entries of the MONO_CONFIG file that test.sh and start.sh write.
 *
 * The window calls only answer success. The HID calls emulate one plugged-in device, chosen by
 * WIN32STUB_DEVICE: "mouse" (default, 1a81:222b interface mi_02), "bootloader" (1a81:2226),
 * "update" (04b4:e006) or "none". The mouse answers the report protocol from its own state
 * (macros, name list, the 15 and 16 settings reports); the bootloader answers every packet with
 * one status report and counts the records it was sent. Every report written and read, and each
 * SystemParametersInfo call, is logged to the file named by WIN32STUB_LOG.
 */
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef int BOOL;
#define REPORT 65
#define FILE_BASE 0x5EED0000
#define EVENT_BASE 0x7E500000
#define MAX_EVENTS 256
#define MAX_QUEUE 4096
#define FLASH_SIZE 0x8000
#define MAX_MACROS 64
#define ERROR_IO_PENDING 997
#define ERROR_NO_MORE_ITEMS 259

enum { DEV_NONE, DEV_MOUSE, DEV_BOOT, DEV_UPDATE };

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t changed = PTHREAD_COND_INITIALIZER;
static int last_error;

/* OVERLAPPED as Windows and NativeOverlapped lay it out. */
typedef struct { intptr_t Internal, InternalHigh; uint32_t Offset, OffsetHigh; intptr_t hEvent; } OVERLAPPED;

static struct { int used, manual, signalled; } events[MAX_EVENTS];
static unsigned char queue[MAX_QUEUE][REPORT];
static int q_head, q_count;
static struct { int active; unsigned char *buf; OVERLAPPED *ovl; int ev; } pending;
/* The last reply copied into a read buffer whose event nobody has waited for yet: CancelIo puts
 * it back, so a reply that arrives as the reader gives up waiting is not lost. */
static struct { int valid, ev; unsigned char data[REPORT]; } undo;

typedef struct { int id, type, length, base, complete; unsigned char *data; } macro_t;
static macro_t macros[MAX_MACROS];
/* The settings the mouse leaves the factory with: DPI levels, report rate, steady light, seven colours. */
static unsigned char report15[REPORT] = { 0, 0x15, 1, 0xA5, 4, 8, 16, 24, 32, 48, 64, 1, 1, 0xA5, 0, 30, 30, 30, 0, 255, 0x7F,
                                          255, 0, 0, 0, 255, 0, 0, 0, 255, 255, 255, 0, 0, 255, 255, 255, 0, 255, 255, 255, 255 };
static unsigned char report16[REPORT] = { 0, 0x16, 1 };
static unsigned char boot_header[12];
static int boot_low, boot_records;

static const char *paths[] = {
    "",
    "\\\\?\\hid#vid_1a81&pid_222b&mi_02#7&1&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}",
    "\\\\?\\hid#vid_1a81&pid_2226#7&2&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}",
    "\\\\?\\hid#vid_04b4&pid_e006#7&3&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}",
};
static const uint16_t ids[][2] = { { 0, 0 }, { 0x1a81, 0x222b }, { 0x1a81, 0x2226 }, { 0x04b4, 0xe006 } };

static int plugged(void)
{
    const char *d = getenv("WIN32STUB_DEVICE");
    return !d || !*d || !strcmp(d, "mouse") ? DEV_MOUSE : !strcmp(d, "bootloader") ? DEV_BOOT
           : !strcmp(d, "update") ? DEV_UPDATE : DEV_NONE;
}

static void logline(const char *fmt, ...)
{
    const char *name = getenv("WIN32STUB_LOG");
    FILE *f;
    va_list ap;
    if (!name || !*name || !(f = fopen(name, "a")))
        return;
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}

static void logreport(const char *dir, const unsigned char *r)
{
    char hex[REPORT * 3 + 1];
    for (int i = 0; i < REPORT; i++)
        sprintf(hex + i * 3, "%02x ", r[i]);
    hex[REPORT * 3 - 1] = 0;
    logline("%s %s", dir, hex);
}

static void signal_event(int ev)
{
    if (ev >= 0 && ev < MAX_EVENTS) {
        events[ev].signalled = 1;
        pthread_cond_broadcast(&changed);
    }
}

static int event_index(intptr_t h)
{
    intptr_t i = h - EVENT_BASE;
    return i >= 0 && i < MAX_EVENTS && events[i].used ? (int)i : -1;
}

/* Takes the oldest reply off the queue into buf (len bytes of it) and logs it. Lock held. */
static void take(unsigned char *buf, uint32_t len)
{
    memcpy(buf, queue[q_head], len < REPORT ? len : REPORT);
    logreport("R", queue[q_head]);
    q_head = (q_head + 1) % MAX_QUEUE;
    q_count--;
}

/* Copies the oldest reply into a waiting overlapped read. Called with the lock held. */
static void deliver(void)
{
    if (!pending.active || !q_count)
        return;
    memcpy(undo.data, queue[q_head], REPORT);
    undo.valid = 1;
    undo.ev = pending.ev;
    take(pending.buf, REPORT);
    pending.ovl->Internal = 0;
    pending.ovl->InternalHigh = REPORT;
    pending.active = 0;
    signal_event(pending.ev);
}

static unsigned char *reply(void)
{
    unsigned char *r;
    if (q_count == MAX_QUEUE)
        return NULL;
    r = queue[(q_head + q_count++) % MAX_QUEUE];
    memset(r, 0, REPORT);
    pthread_cond_broadcast(&changed);
    return r;
}

static void put(const unsigned char *data)
{
    unsigned char *r = reply();
    if (r)
        memcpy(r, data, REPORT);
}

static macro_t *find_macro(int id)
{
    for (int i = 0; i < MAX_MACROS; i++)
        if (macros[i].data && macros[i].id == id)
            return &macros[i];
    return NULL;
}

static void delete_macro(macro_t *m)
{
    free(m->data);
    memset(m, 0, sizeof *m);
}

/* The next free address: the macros are laid one after another from address 0x100. */
static int next_address(void)
{
    int end = 0x100;
    for (int i = 0; i < MAX_MACROS; i++)
        if (macros[i].data && macros[i].base + macros[i].length > end)
            end = macros[i].base + macros[i].length;
    return end;
}

static void mouse_command(const unsigned char *w)
{
    unsigned char *r;
    macro_t *m;
    switch (w[1]) {
    case 0x01: { /* reserve room for macro w[3], w[4..5] bytes long */
        int length = (w[4] << 8) | w[5], base = next_address(), slot = -1;
        if ((m = find_macro(w[3])))
            delete_macro(m), base = next_address();
        for (int i = 0; i < MAX_MACROS && slot < 0; i++)
            if (!macros[i].data)
                slot = i;
        if (slot < 0 || base + length > FLASH_SIZE)
            base = 0xFFFF;
        else {
            m = &macros[slot];
            m->id = w[3];
            m->type = w[2];
            m->length = length;
            m->base = base;
            m->complete = 0;
            m->data = calloc(length + REPORT, 1);
        }
        if ((r = reply())) {
            r[1] = 0x01; r[3] = w[3]; r[4] = base >> 8; r[5] = base & 0xFF;
        }
        break;
    }
    case 0x02: { /* w[5] bytes for macro w[2] at address w[3..4]; none ends the macro */
        int address = (w[3] << 8) | w[4], n = w[5];
        if ((m = find_macro(w[2])) && address >= m->base && address - m->base + n <= m->length + REPORT) {
            memcpy(m->data + (address - m->base), w + 6, n);
            if (n == 0)
                m->complete = 1;
        }
        if ((r = reply())) {
            r[1] = 0x02; r[2] = w[2]; r[3] = (address + n) >> 8; r[4] = (address + n) & 0xFF;
        }
        break;
    }
    case 0x03:
        if ((m = find_macro(w[2])))
            delete_macro(m);
        if ((r = reply())) {
            r[1] = 0x03; r[2] = 1;
        }
        break;
    case 0x05:
        if ((r = reply())) {
            r[1] = 0x05; r[2] = FLASH_SIZE >> 8; r[3] = FLASH_SIZE & 0xFF;
        }
        break;
    case 0x07:
        if (w[2] == 0x01) { /* the entries of macro w[3]: its stream after the name block */
            int from = 31, to = 0;
            if ((m = find_macro(w[3])) && m->complete)
                to = m->length - 5;
            while (from < to) {
                int n = to - from > 60 ? 60 : to - from;
                if (!(r = reply()))
                    break;
                r[1] = 0x07; r[2] = 0x01; r[3] = w[3]; r[4] = n;
                memcpy(r + 5, m->data + from, n);
                from += n;
            }
            if ((r = reply())) {
                r[1] = 0x07; r[2] = 0x01; r[3] = w[3];
            }
        } else if (w[2] == 0x02) { /* the name list */
            for (int i = 0; i < MAX_MACROS; i++)
                if (macros[i].data && macros[i].complete && (r = reply())) {
                    r[1] = 0x07; r[2] = 0x02; r[3] = macros[i].id; r[4] = macros[i].type;
                    memcpy(r + 5, macros[i].data + 1, 30);
                    r[35] = macros[i].length >> 8; r[36] = macros[i].length & 0xFF;
                }
            if ((r = reply())) {
                r[1] = 0x07; r[2] = 0x02;
            }
        }
        break;
    case 0x08:
        if (w[2] == 0x02)
            for (int i = 0; i < MAX_MACROS; i++)
                if (macros[i].data)
                    delete_macro(&macros[i]);
        break;
    case 0x15:
    case 0x16: {
        unsigned char *kept = w[1] == 0x15 ? report15 : report16;
        if (w[2] == 0x02)
            memcpy(kept, w, REPORT);
        else if (w[2] == 0x01)
            put(kept);
        break;
    }
    }
}

/* The bootloader answers each packet with a status report; a record is programmed as a low half
 * (byte 12 of the packet 0) followed by a high half (1) with the same 12-byte header. */
static void boot_command(const unsigned char *w)
{
    unsigned char *r;
    const unsigned char *packet = w + 1;
    if (packet[12] == 0) {
        memcpy(boot_header, packet, 12);
        boot_low = 1;
    } else if (packet[12] == 1 && boot_low && !memcmp(boot_header, packet, 12)) {
        boot_low = 0;
        logline("bootloader record %d", ++boot_records);
    } else
        boot_low = 0;
    if ((r = reply())) {
        r[1] = 0x20; r[2] = 0x20;
    }
}

/* ---- kernel32 ---- */

int GetLastError(void) { return last_error; }

intptr_t CreateFile(const char *name, uint32_t access, uint32_t share, void *security, uint32_t disposition,
                    uint32_t flags, intptr_t template_file)
{
    int dev = plugged();
    if (!name || dev == DEV_NONE || strcmp(name, paths[dev])) {
        last_error = 2;
        return -1;
    }
    return FILE_BASE + ((flags & 0x40000000) ? 1 : 0);
}

intptr_t CreateEvent(void *security, BOOL manual, BOOL initial, const char *name)
{
    intptr_t h = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_EVENTS && !h; i++)
        if (!events[i].used) {
            events[i].used = 1;
            events[i].manual = manual;
            events[i].signalled = initial;
            h = EVENT_BASE + i;
        }
    pthread_mutex_unlock(&lock);
    return h;
}

BOOL CloseHandle(intptr_t h)
{
    int ev;
    pthread_mutex_lock(&lock);
    if ((ev = event_index(h)) >= 0)
        events[ev].used = 0;
    pthread_mutex_unlock(&lock);
    return h != 0 && h != -1;
}

BOOL WriteFile(intptr_t h, const unsigned char *buf, uint32_t len, uint32_t *written, OVERLAPPED *ovl)
{
    unsigned char w[REPORT] = { 0 };
    if (h != FILE_BASE && h != FILE_BASE + 1) {
        last_error = 6;
        return 0;
    }
    memcpy(w, buf, len < REPORT ? len : REPORT);
    pthread_mutex_lock(&lock);
    logreport("W", w);
    if (plugged() == DEV_MOUSE)
        mouse_command(w);
    else if (plugged() == DEV_BOOT)
        boot_command(w);
    deliver();
    pthread_mutex_unlock(&lock);
    if (written)
        *written = len;
    if (ovl) {
        ovl->InternalHigh = len;
        signal_event(event_index(ovl->hEvent));
    }
    return 1;
}

BOOL ReadFile(intptr_t h, unsigned char *buf, uint32_t len, uint32_t *read, OVERLAPPED *ovl)
{
    BOOL done = 0;
    if (h != FILE_BASE && h != FILE_BASE + 1) {
        last_error = 6;
        return 0;
    }
    pthread_mutex_lock(&lock);
    if (h == FILE_BASE + 1 && ovl) {
        /* overlapped: complete now when a reply waits, else leave the read pending */
        pending.active = 1;
        pending.buf = buf;
        pending.ovl = ovl;
        pending.ev = event_index(ovl->hEvent);
        deliver();
        if (pending.active)
            last_error = ERROR_IO_PENDING;
        else {
            done = 1;
            if (read)
                *read = REPORT;
        }
    } else {
        struct timespec until;
        clock_gettime(CLOCK_REALTIME, &until);
        until.tv_sec += 2;
        while (!q_count && pthread_cond_timedwait(&changed, &lock, &until) == 0)
            ;
        if (q_count) {
            take(buf, len);
            if (read)
                *read = len < REPORT ? len : REPORT;
            done = 1;
        }
    }
    pthread_mutex_unlock(&lock);
    return done;
}

int WaitForSingleObject(intptr_t h, int ms)
{
    int ev, result = 258; /* WAIT_TIMEOUT */
    struct timespec until;
    clock_gettime(CLOCK_REALTIME, &until);
    until.tv_sec += ms / 1000;
    until.tv_nsec += (long)(ms % 1000) * 1000000;
    if (until.tv_nsec >= 1000000000) {
        until.tv_sec++;
        until.tv_nsec -= 1000000000;
    }
    pthread_mutex_lock(&lock);
    if ((ev = event_index(h)) >= 0) {
        while (!events[ev].signalled && pthread_cond_timedwait(&changed, &lock, &until) == 0)
            ;
        if (events[ev].signalled) {
            result = 0;
            if (!events[ev].manual)
                events[ev].signalled = 0;
            if (undo.ev == ev)
                undo.valid = 0;
        }
    }
    pthread_mutex_unlock(&lock);
    return result;
}

BOOL GetOverlappedResult(intptr_t h, OVERLAPPED *ovl, uint32_t *bytes, BOOL wait)
{
    if (bytes)
        *bytes = (uint32_t)ovl->InternalHigh;
    return 1;
}

int CancelIo(intptr_t h)
{
    pthread_mutex_lock(&lock);
    pending.active = 0;
    if (undo.valid && undo.ev >= 0 && events[undo.ev].signalled && q_count < MAX_QUEUE) {
        q_head = (q_head + MAX_QUEUE - 1) % MAX_QUEUE;
        memcpy(queue[q_head], undo.data, REPORT);
        q_count++;
        events[undo.ev].signalled = 0;
        logline("unread reply put back");
    }
    undo.valid = 0;
    pthread_mutex_unlock(&lock);
    return 1;
}

BOOL SetCommTimeouts(intptr_t h, void *timeouts) { return 1; }

/* ---- setupapi ---- */

typedef struct { uint32_t cbSize; unsigned char guid[16]; uint32_t Flags; intptr_t Reserved; } SP_DEVICE_INTERFACE_DATA;

static const unsigned char hid_guid[16] = { 0xb2, 0x55, 0x1e, 0x4d, 0x6f, 0xf1, 0xcf, 0x11,
                                            0x88, 0xcb, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30 };

intptr_t SetupDiGetClassDevs(void *guid, void *enumerator, intptr_t parent, int flags) { return 0x5E7D0001; }

BOOL SetupDiEnumDeviceInterfaces(intptr_t set, void *info, void *guid, int index, SP_DEVICE_INTERFACE_DATA *data)
{
    if (index != 0 || plugged() == DEV_NONE) {
        last_error = ERROR_NO_MORE_ITEMS;
        return 0;
    }
    memcpy(data->guid, hid_guid, 16);
    data->Flags = 1;
    data->Reserved = plugged();
    return 1;
}

BOOL SetupDiGetDeviceInterfaceDetail(intptr_t set, SP_DEVICE_INTERFACE_DATA *data, unsigned char *detail, int size,
                                     int *required, void *info)
{
    const char *path = paths[data->Reserved];
    int need = 4 + (int)strlen(path) + 1;
    if (required)
        *required = need;
    if (!detail || size < need) {
        last_error = 122; /* ERROR_INSUFFICIENT_BUFFER */
        return 0;
    }
    strcpy((char *)detail + 4, path);
    return 1;
}

int SetupDiDestroyDeviceInfoList(intptr_t set) { return 1; }

/* ---- hid ---- */

void HidD_GetHidGuid(unsigned char *guid) { memcpy(guid, hid_guid, 16); }

typedef struct { int Size; uint16_t VendorID, ProductID, VersionNumber; } HIDD_ATTRIBUTES;

BOOL HidD_GetAttributes(intptr_t h, HIDD_ATTRIBUTES *a)
{
    int dev = plugged();
    if (dev == DEV_NONE)
        return 0;
    a->VendorID = ids[dev][0];
    a->ProductID = ids[dev][1];
    a->VersionNumber = 0x0102;
    return 1;
}

BOOL HidD_GetPreparsedData(intptr_t h, intptr_t *data)
{
    *data = 0x5E7D0003;
    return plugged() != DEV_NONE;
}

BOOL HidD_FreePreparsedData(intptr_t data) { return 1; }

int HidP_GetCaps(intptr_t data, uint16_t *caps)
{
    memset(caps, 0, 64);
    caps[0] = 1;      /* Usage */
    caps[1] = 0xFF00; /* UsagePage: vendor defined */
    caps[2] = REPORT; /* InputReportByteLength */
    caps[3] = REPORT; /* OutputReportByteLength */
    return 0x110000;  /* HIDP_STATUS_SUCCESS */
}

BOOL HidD_GetNumInputBuffers(intptr_t h, int *n)
{
    *n = 32;
    return 1;
}

BOOL HidD_FlushQueue(intptr_t h)
{
    pthread_mutex_lock(&lock);
    q_count = 0;
    pthread_mutex_unlock(&lock);
    return 1;
}

/* ---- user32, gdi32, wininet: windows and system settings ---- */

BOOL ReleaseCapture(void) { return 1; }
intptr_t SendMessage(intptr_t hwnd, int msg, intptr_t w, intptr_t l) { return 0; }
BOOL PostMessage(intptr_t hwnd, int msg, intptr_t w, intptr_t l) { return 1; }
BOOL AnimateWindow(intptr_t hwnd, int time, int flags) { return 1; }
intptr_t RegisterDeviceNotification(intptr_t hwnd, void *filter, int flags) { return 0x5E7D0002; }
int SetWindowRgn(intptr_t hwnd, intptr_t rgn, BOOL redraw) { return 1; }
intptr_t CreateRoundRectRgn(int x1, int y1, int x2, int y2, int w, int h) { return 0x5E7D0004; }
BOOL InternetGetConnectedState(int *flags, int reserved)
{
    if (flags)
        *flags = 0x40; /* INTERNET_CONNECTION_CONFIGURED */
    return 1;
}

int SystemParametersInfo(int action, int param, intptr_t value, int winini)
{
    logline("SystemParametersInfo %d %d %d", action, param, winini);
    return 1;
}
