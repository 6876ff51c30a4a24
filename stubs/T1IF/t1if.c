/*
 * Stand-in for the instrument and its USB driver (T1IF.dll), which are not available here.
 *
 * It exports every entry point that Tiger/T1Dll.cs imports, with the same signatures
 * and return conventions (reads: bytes placed, negative on failure; writes and commands: >= 0 on
 * success, negative on failure), and simulates ONE instrument whose file store is the folder
 * named by the environment variable T1IF_DEVICE. The instrument is attached while that folder
 * exists. Reads return the folder's files, writes store what the program sends, and the delete
 * and format commands act on the folder. The callbacks given to T1_InitWithCallback are called
 * synchronously on the calling thread as the work goes on.
 *
 * Files in the instrument folder: status.txt (status, T1_ReadCommand 3), config.ini, gastable.isg,
 * logo.bmp, feature.isu, firmware.isf, datalog.csv, flow.dat, errorlog.txt, and the files the
 * program names itself (alarms.ini, AddGas.asg, Factory.isc, user.isc, select.isc, Flow.isc,
 * HAND.CSV, HANDLOG*, SETGAS.TXT). In the status text, DatalogSize, HandSSize and FileSystemFree
 * are taken from the folder as it is now (free = FileSystemCapacity less the bytes stored).
 */
#include <dirent.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define T1_CMD_STATUS_READ 3
#define CHUNK 4096

typedef int (*text_cb)(const char *msg);
typedef int (*status_cb)(const char *msg, int code);
typedef int (*progress_cb)(int total, int sofar);

static text_cb log_command_cb;
static text_cb log_append_cb;
static status_cb status_cb_fn;
static progress_cb progress_cb_fn;
static char log_file[1024];

static const char *device_dir(void)
{
    const char *dir = getenv("T1IF_DEVICE");
    struct stat st;
    if (dir == NULL || *dir == 0 || stat(dir, &st) != 0 || !S_ISDIR(st.st_mode))
        return NULL;
    return dir;
}

static void log_line(const char *fmt, ...)
{
    char line[1024];
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(line, sizeof line, fmt, ap);
    va_end(ap);
    if (log_file[0])
    {
        FILE *f = fopen(log_file, "a");
        if (f)
        {
            fprintf(f, "%s\n", line);
            fclose(f);
        }
    }
    if (log_append_cb)
        log_append_cb(line);
}

static void begin(const char *what)
{
    if (log_command_cb)
        log_command_cb(what);
    log_line("%s", what);
}

static int end(const char *what, int result)
{
    char msg[256];
    if (result < 0)
        snprintf(msg, sizeof msg, "%s failed (%d)", what, result);
    else
        snprintf(msg, sizeof msg, "%s done (%d)", what, result);
    log_line("%s", msg);
    if (status_cb_fn)
        status_cb_fn(msg, result);
    return result;
}

static void progress(int total, int sofar)
{
    if (progress_cb_fn)
        progress_cb_fn(total, sofar);
}

/* Builds dir/name; names with a path separator are refused. */
static int device_path(const char *name, char *path, size_t size)
{
    const char *dir = device_dir();
    if (dir == NULL || name == NULL || *name == 0 || strchr(name, '/') != NULL
        || strcmp(name, ".") == 0 || strcmp(name, "..") == 0)
        return -1;
    snprintf(path, size, "%s/%s", dir, name);
    return 0;
}

static long file_size(const char *name)
{
    char path[4096];
    struct stat st;
    if (device_path(name, path, sizeof path) < 0 || stat(path, &st) != 0)
        return 0;
    return (long)st.st_size;
}

static int is_regular(const char *dir, const char *name)
{
    char path[4096];
    struct stat st;
    snprintf(path, sizeof path, "%s/%s", dir, name);
    return stat(path, &st) == 0 && S_ISREG(st.st_mode);
}

/* Copies the file into buf (at most nbytes), reporting progress; -1 when absent or detached. */
static int read_raw(const char *name, unsigned char *buf, int nbytes)
{
    char path[4096];
    FILE *f;
    int total, got = 0;
    if (device_path(name, path, sizeof path) < 0 || buf == NULL || nbytes < 0)
        return -1;
    f = fopen(path, "rb");
    if (f == NULL)
        return -1;
    fseek(f, 0, SEEK_END);
    total = (int)ftell(f);
    fseek(f, 0, SEEK_SET);
    if (total > nbytes)
        total = nbytes;
    progress(total, 0);
    while (got < total)
    {
        int want = total - got < CHUNK ? total - got : CHUNK;
        int n = (int)fread(buf + got, 1, want, f);
        if (n <= 0)
            break;
        got += n;
        progress(total, got);
    }
    fclose(f);
    return got;
}

/* Stores data as the named file, reporting progress; -1 when detached or on an error. */
static int write_raw(const char *name, const unsigned char *data, int nbytes)
{
    char path[4096];
    FILE *f;
    int put = 0;
    if (device_path(name, path, sizeof path) < 0 || nbytes < 0 || (data == NULL && nbytes > 0))
        return -1;
    f = fopen(path, "wb");
    if (f == NULL)
        return -1;
    progress(nbytes, 0);
    while (put < nbytes)
    {
        int want = nbytes - put < CHUNK ? nbytes - put : CHUNK;
        if ((int)fwrite(data + put, 1, want, f) != want)
            break;
        put += want;
        progress(nbytes, put);
    }
    if (fclose(f) != 0 || put != nbytes)
        return -1;
    return 0;
}

static int read_file(const char *what, const char *name, unsigned char *buf, int nbytes)
{
    begin(what);
    return end(what, read_raw(name, buf, nbytes));
}

static int write_file(const char *what, const char *name, const unsigned char *data, int nbytes)
{
    begin(what);
    return end(what, write_raw(name, data, nbytes));
}

static int remove_file(const char *name)
{
    char path[4096];
    if (device_path(name, path, sizeof path) < 0)
        return -1;
    if (unlink(path) != 0)
        return -1;
    return 0;
}

static long used_bytes(const char *dir)
{
    long used = 0;
    struct dirent *e;
    DIR *d = opendir(dir);
    if (d == NULL)
        return 0;
    while ((e = readdir(d)) != NULL)
        if (is_regular(dir, e->d_name) && strcmp(e->d_name, "status.txt") != 0)
            used += file_size(e->d_name);
    closedir(d);
    return used;
}

static long hands_bytes(const char *dir)
{
    long used = file_size("HAND.CSV");
    struct dirent *e;
    DIR *d = opendir(dir);
    if (d == NULL)
        return used;
    while ((e = readdir(d)) != NULL)
        if (strncmp(e->d_name, "HANDLOG", 7) == 0 && is_regular(dir, e->d_name))
            used += file_size(e->d_name);
    closedir(d);
    return used;
}

/* The status text with the store figures taken from the folder. */
static int read_status(unsigned char *buf, int nbytes)
{
    static const char *sep = "\r\n";
    const char *dir = device_dir();
    unsigned char *raw;
    char *line, *next, *cap;
    long capacity = -1;
    int len, out = 0;
    if (dir == NULL || buf == NULL || nbytes < 0)
        return -1;
    raw = malloc(65536 + 1);
    if (raw == NULL)
        return -1;
    len = read_raw("status.txt", raw, 65536);
    if (len < 0)
    {
        free(raw);
        return -1;
    }
    raw[len] = 0;
    cap = strstr((char *)raw, "FileSystemCapacity=");
    if (cap != NULL)
        capacity = atol(cap + strlen("FileSystemCapacity="));
    for (line = (char *)raw; line != NULL && *line; line = next)
    {
        char row[1024];
        int n;
        next = strstr(line, sep);
        if (next != NULL)
        {
            *next = 0;
            next += 2;
        }
        if (strncmp(line, "DatalogSize=", 12) == 0)
            snprintf(row, sizeof row, "DatalogSize=%ld%s", file_size("datalog.csv"), next ? sep : "");
        else if (strncmp(line, "HandSSize=", 10) == 0)
            snprintf(row, sizeof row, "HandSSize=%ld%s", hands_bytes(dir), next ? sep : "");
        else if (strncmp(line, "FileSystemFree=", 15) == 0 && capacity >= 0)
            snprintf(row, sizeof row, "FileSystemFree=%ld%s", capacity - used_bytes(dir), next ? sep : "");
        else
            snprintf(row, sizeof row, "%s%s", line, next ? sep : "");
        n = (int)strlen(row);
        if (out + n > nbytes)
            n = nbytes - out;
        memcpy(buf + out, row, n);
        out += n;
    }
    free(raw);
    return out;
}

/* Removes every stored file; the status is the instrument's own answer and stays. */
static int format_store(void)
{
    const char *dir = device_dir();
    struct dirent *e;
    DIR *d;
    int result = 0;
    if (dir == NULL)
        return -1;
    d = opendir(dir);
    if (d == NULL)
        return -1;
    while ((e = readdir(d)) != NULL)
        if (is_regular(dir, e->d_name) && strcmp(e->d_name, "status.txt") != 0)
            if (remove_file(e->d_name) < 0)
                result = -1;
    closedir(d);
    return result;
}

int HelloWorld(const char *msg)
{
    log_line("HelloWorld: %s", msg ? msg : "");
    return 0;
}

int T1_Init(const char *logFileName)
{
    snprintf(log_file, sizeof log_file, "%s", logFileName ? logFileName : "");
    log_line("T1_Init");
    return 0;
}

int T1_InitWithCallback(const char *logFileName, text_cb pfnLogCommand, text_cb pfnLogAppend,
                        status_cb pfnStatus, progress_cb pfnProgress)
{
    log_command_cb = pfnLogCommand;
    log_append_cb = pfnLogAppend;
    status_cb_fn = pfnStatus;
    progress_cb_fn = pfnProgress;
    return T1_Init(logFileName);
}

int T1_Connect(int cdc_tiger)
{
    (void)cdc_tiger;
    return device_dir() != NULL ? 0 : -1;
}

int T1_Disconnect(void)
{
    return 0;
}

int T1_Ping(void)
{
    return device_dir() != NULL ? 0 : -1;
}

int T1_Flush(void)
{
    return device_dir() != NULL ? 0 : -1;
}

/* Raw link traffic has no meaning for the simulated instrument; the caller's text is left as is. */
int T1_Write(char **buf, int nbytes)
{
    (void)buf;
    return device_dir() != NULL ? nbytes : -1;
}

int T1_Read(char **buf, int nbytes)
{
    (void)buf;
    (void)nbytes;
    return device_dir() != NULL ? 0 : -1;
}

void T1_SetTimeout(int timeout)
{
    log_line("T1_SetTimeout %d", timeout);
}

int T1_FileRead(const char *fname, unsigned char *buf, int nbytes) { return read_file("T1_FileRead", fname, buf, nbytes); }
int T1_FileWrite(const char *fname, const unsigned char *data, int maxbytes) { return write_file("T1_FileWrite", fname, data, maxbytes); }

int T1_FileDelete(const char *fname)
{
    begin("T1_FileDelete");
    return end("T1_FileDelete", remove_file(fname));
}

int T1_StatusRead(unsigned char *buf, int nbytes)
{
    begin("T1_StatusRead");
    return end("T1_StatusRead", read_status(buf, nbytes));
}

int T1_ReadCommand(unsigned int cmd, const unsigned char *sendbuf, unsigned int sendbufsz,
                   unsigned char *readbuf, unsigned int readbufsz)
{
    (void)sendbuf;
    (void)sendbufsz;
    begin("T1_ReadCommand");
    if (cmd != T1_CMD_STATUS_READ)
        return end("T1_ReadCommand", -1);
    return end("T1_ReadCommand", read_status(readbuf, (int)readbufsz));
}

int T1_WriteCommand(unsigned int cmd, const unsigned char *sendbuf, unsigned int sendbufsz)
{
    (void)cmd;
    (void)sendbuf;
    (void)sendbufsz;
    begin("T1_WriteCommand");
    return end("T1_WriteCommand", -1);
}

int T1_DatalogRead(unsigned char *buf, int nbytes) { return read_file("T1_DatalogRead", "datalog.csv", buf, nbytes); }

int T1_DatalogDelete(void)
{
    begin("T1_DatalogDelete");
    return end("T1_DatalogDelete", write_raw("datalog.csv", NULL, 0));
}

int T1_ConfigRead(unsigned char *buf, int nbytes) { return read_file("T1_ConfigRead", "config.ini", buf, nbytes); }
int T1_ConfigWrite(const unsigned char *data, int maxbytes) { return write_file("T1_ConfigWrite", "config.ini", data, maxbytes); }
int T1_GasTableRead(unsigned char *buf, int nbytes) { return read_file("T1_GasTableRead", "gastable.isg", buf, nbytes); }
int T1_GasTableWrite(const unsigned char *data, int maxbytes) { return write_file("T1_GasTableWrite", "gastable.isg", data, maxbytes); }
int T1_CalFactRead(unsigned char *buf, int nbytes) { return read_file("T1_CalFactRead", "Factory.isc", buf, nbytes); }
int T1_CalFactWrite(const unsigned char *data, int maxbytes) { return write_file("T1_CalFactWrite", "Factory.isc", data, maxbytes); }
int T1_CalUserRead(unsigned char *buf, int nbytes) { return read_file("T1_CalUserRead", "user.isc", buf, nbytes); }
int T1_CalUserWrite(const unsigned char *data, int maxbytes) { return write_file("T1_CalUserWrite", "user.isc", data, maxbytes); }
int T1_LogoRead(unsigned char *buf, int nbytes) { return read_file("T1_LogoRead", "logo.bmp", buf, nbytes); }
int T1_LogoWrite(const unsigned char *data, int maxbytes) { return write_file("T1_LogoWrite", "logo.bmp", data, maxbytes); }
int T1_FirmwareRead(unsigned char *buf, int nbytes) { return read_file("T1_FirmwareRead", "firmware.isf", buf, nbytes); }
int T1_FirmwareWrite(const unsigned char *data, int maxbytes) { return write_file("T1_FirmwareWrite", "firmware.isf", data, maxbytes); }
int T1_FeatureRead(unsigned char *buf, int nbytes) { return read_file("T1_FeatureRead", "feature.isu", buf, nbytes); }
int T1_FeatureWrite(const unsigned char *data, int maxbytes) { return write_file("T1_FeatureWrite", "feature.isu", data, maxbytes); }
int T1_FlowRead(unsigned char *buf, int nbytes) { return read_file("T1_FlowRead", "flow.dat", buf, nbytes); }
int T1_FlowWrite(const unsigned char *data, int maxbytes) { return write_file("T1_FlowWrite", "flow.dat", data, maxbytes); }
int T1_ErrorlogRead(unsigned char *buf, int nbytes) { return read_file("T1_ErrorlogRead", "errorlog.txt", buf, nbytes); }

int T1_ErrorlogDelete(void)
{
    begin("T1_ErrorlogDelete");
    return end("T1_ErrorlogDelete", write_raw("errorlog.txt", NULL, 0));
}

/* The stored image is the instrument's firmware; updating applies it, so it must be there. */
int T1_FirmwareUpdate(unsigned char *buf, int nbytes)
{
    int r;
    begin("T1_FirmwareUpdate");
    r = read_raw("firmware.isf", buf, nbytes);
    return end("T1_FirmwareUpdate", r > 0 ? 0 : -1);
}

int T1_DirectoryRead(unsigned char *buf, int nbytes)
{
    const char *dir = device_dir();
    struct dirent **names;
    int i, count, out = 0;
    begin("T1_DirectoryRead");
    if (buf == NULL || nbytes < 0)
        return end("T1_DirectoryRead", -1);
    memset(buf, 0, nbytes);
    if (dir == NULL || (count = scandir(dir, &names, NULL, alphasort)) < 0)
        return end("T1_DirectoryRead", -1);
    for (i = 0; i < count; i++)
    {
        int n = (int)strlen(names[i]->d_name);
        if (is_regular(dir, names[i]->d_name) && strcmp(names[i]->d_name, "status.txt") != 0
            && out + n + 2 < nbytes)
        {
            memcpy(buf + out, names[i]->d_name, n);
            memcpy(buf + out + n, "\r\n", 2);
            out += n + 2;
        }
        free(names[i]);
    }
    free(names);
    return end("T1_DirectoryRead", out);
}

int T1_LowLevelFormat(void)
{
    begin("T1_LowLevelFormat");
    return end("T1_LowLevelFormat", format_store());
}

int T1_HighLevelFormat(void)
{
    begin("T1_HighLevelFormat");
    return end("T1_HighLevelFormat", format_store());
}

int T1_Restart(void)
{
    begin("T1_Restart");
    return end("T1_Restart", device_dir() != NULL ? 0 : -1);
}

/* Checks that every stored file can be opened. */
int T1_CheckDisk(void)
{
    const char *dir = device_dir();
    struct dirent *e;
    DIR *d;
    int result = 0;
    begin("T1_CheckDisk");
    if (dir == NULL || (d = opendir(dir)) == NULL)
        return end("T1_CheckDisk", -1);
    while ((e = readdir(d)) != NULL)
    {
        char path[4096];
        FILE *f;
        if (!is_regular(dir, e->d_name))
            continue;
        snprintf(path, sizeof path, "%s/%s", dir, e->d_name);
        f = fopen(path, "rb");
        if (f == NULL)
            result = -1;
        else
            fclose(f);
    }
    closedir(d);
    return end("T1_CheckDisk", result);
}

int T1_AllowFactoryCalibration(void)
{
    begin("T1_AllowFactoryCalibration");
    return end("T1_AllowFactoryCalibration", device_dir() != NULL ? 0 : -1);
}
