/*
 * Stand-in for rapi.dll, the Windows CE Remote API. Each Ce* call that M8Device's RAPI wrapper makes is
 * forwarded over TCP to the stand-in phone (stubs/M8Phone, Rapi.cs), which does the work on its folder and
 * keeps the open file handles. The phone's endpoint is the environment variable M8DEVICE_ENDPOINT
 * ("host:port"; the wrapper sets it from the appSetting M8Device.Endpoint before CeRapiInit), else
 * 127.0.0.1:7700. Frames as on the agent socket: [i32 n][i32 seq][i32 code][payload], codes from 0x1000 on;
 * the reply's status is the call's return value. Strings go as the protocol's str (i32 byte count, UTF-16LE).
 * Built with gcc by M8Device.csproj into librapi.so; mono finds it through the dllmap in M8Device.dll.config.
 */
#include <netdb.h>
#include <netinet/in.h>
#include <netinet/tcp.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

typedef uint16_t WCHAR;
typedef int32_t HRESULT;

#define E_FAIL ((HRESULT)0x80004005)
#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)

/* Request codes; the same numbers as in stubs/M8Phone/Rapi.cs. */
enum
{
    CREATE_FILE = 0x1000, READ_FILE, WRITE_FILE, GET_FILE_SIZE, SET_FILE_TIME, CLOSE_HANDLE, COPY_FILE,
    MOVE_FILE, DELETE_FILE, CREATE_DIRECTORY, GET_FILE_ATTRIBUTES, GET_SHORTCUT_TARGET, RAPI_INVOKE
};

static pthread_mutex_t link_lock = PTHREAD_MUTEX_INITIALIZER;
static int link_socket = -1;
static int initialised = 0;
static int32_t sequence = 0;

/* One payload being built or read. */
typedef struct
{
    unsigned char *data;
    size_t length, capacity;
} buffer_t;

static void put(buffer_t *b, const void *bytes, size_t count)
{
    if (b->length + count > b->capacity)
    {
        b->capacity = (b->length + count) * 2 + 64;
        b->data = realloc(b->data, b->capacity);
    }
    if (bytes && count > 0)
        memcpy(b->data + b->length, bytes, count);
    b->length += count;
}

static void put_i32(buffer_t *b, uint32_t value)
{
    unsigned char bytes[4] = { value, value >> 8, value >> 16, value >> 24 };
    put(b, bytes, 4);
}

static void put_i64(buffer_t *b, const int64_t *value)
{
    uint64_t v = value ? (uint64_t)*value : 0;
    put_i32(b, (uint32_t)v);
    put_i32(b, (uint32_t)(v >> 32));
}

static void put_str(buffer_t *b, const WCHAR *s)
{
    size_t n = 0;
    while (s && s[n])
        n++;
    put_i32(b, (uint32_t)(n * 2));
    for (size_t i = 0; i < n; i++)
    {
        unsigned char bytes[2] = { s[i], s[i] >> 8 };
        put(b, bytes, 2);
    }
}

static uint32_t get_i32(const unsigned char *p)
{
    return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24;
}

static int open_link(void)
{
    const char *endpoint = getenv("M8DEVICE_ENDPOINT");
    char host[256] = "127.0.0.1", port[16] = "7700";
    const char *colon = endpoint ? strrchr(endpoint, ':') : NULL;
    if (colon && colon - endpoint < (long)sizeof(host) && strlen(colon + 1) < sizeof(port))
    {
        memcpy(host, endpoint, colon - endpoint);
        host[colon - endpoint] = 0;
        strcpy(port, colon + 1);
    }
    struct addrinfo hints = { 0 }, *found;
    hints.ai_family = AF_INET;
    hints.ai_socktype = SOCK_STREAM;
    if (getaddrinfo(host, port, &hints, &found) != 0)
        return -1;
    int s = socket(found->ai_family, found->ai_socktype, found->ai_protocol);
    if (s >= 0 && connect(s, found->ai_addr, found->ai_addrlen) != 0)
    {
        close(s);
        s = -1;
    }
    freeaddrinfo(found);
    int on = 1;
    if (s >= 0)
        setsockopt(s, IPPROTO_TCP, TCP_NODELAY, &on, sizeof(on));
    return s;
}

static void close_link(void)
{
    if (link_socket >= 0)
        close(link_socket);
    link_socket = -1;
}

static int send_all(const unsigned char *p, size_t count)
{
    while (count > 0)
    {
        ssize_t sent = send(link_socket, p, count, MSG_NOSIGNAL);
        if (sent <= 0)
            return -1;
        p += sent;
        count -= sent;
    }
    return 0;
}

static int receive_all(unsigned char *p, size_t count)
{
    while (count > 0)
    {
        ssize_t got = recv(link_socket, p, count, 0);
        if (got <= 0)
            return -1;
        p += got;
        count -= got;
    }
    return 0;
}

/* Sends one request on the open link and waits for its reply, skipping pushes (seq 0, such as AgentConnect). */
static int exchange(int code, buffer_t *request, int32_t *status, buffer_t *reply)
{
    int result = -1;
    int32_t seq = sequence = sequence == INT32_MAX ? 1 : sequence + 1;
    buffer_t frame = { 0 };
    put_i32(&frame, (uint32_t)(8 + request->length));
    put_i32(&frame, (uint32_t)seq);
    put_i32(&frame, (uint32_t)code);
    put(&frame, request->data, request->length);
    if (send_all(frame.data, frame.length) == 0)
    {
        unsigned char head[12];
        while (receive_all(head, 12) == 0 && get_i32(head) >= 8)
        {
            size_t length = get_i32(head) - 8;
            reply->length = 0;
            put(reply, NULL, length);
            if (receive_all(reply->data, length) != 0)
                break;
            if ((int32_t)get_i32(head + 4) == seq)
            {
                *status = (int32_t)get_i32(head + 8);
                result = 0;
                break;
            }
        }
    }
    free(frame.data);
    return result;
}

/*
 * One call: returns 0 with *status and reply (payload) filled, or -1 when there is no link. While the session
 * is initialised, a link the phone has closed (it hangs up on reboot) is opened again and the request sent
 * once more. Frees the request.
 */
static int call(int code, buffer_t *request, int32_t *status, buffer_t *reply)
{
    int result = -1;
    memset(reply, 0, sizeof(*reply));
    pthread_mutex_lock(&link_lock);
    for (int attempt = 0; result != 0 && attempt < 2 && initialised; attempt++)
    {
        int fresh = link_socket < 0;
        if (fresh)
            link_socket = open_link();
        if (link_socket < 0)
            break;
        result = exchange(code, request, status, reply);
        if (result != 0)
            close_link();
        if (fresh)
            break;
    }
    pthread_mutex_unlock(&link_lock);
    if (result != 0)
    {
        free(reply->data);
        memset(reply, 0, sizeof(*reply));
    }
    free(request->data);
    return result;
}

/* A call whose answer is its status alone; failed is returned when there is no link. */
static int32_t call_status(int code, buffer_t *request, int32_t failed)
{
    int32_t status;
    buffer_t reply;
    if (call(code, request, &status, &reply) != 0)
        return failed;
    free(reply.data);
    return status;
}

static int32_t handle_id(void *handle)
{
    return (int32_t)(intptr_t)handle;
}

HRESULT CeRapiInit(void)
{
    pthread_mutex_lock(&link_lock);
    close_link();
    link_socket = open_link();
    initialised = link_socket >= 0;
    pthread_mutex_unlock(&link_lock);
    return initialised ? 0 : E_FAIL;
}

HRESULT CeRapiUninit(void)
{
    pthread_mutex_lock(&link_lock);
    close_link();
    initialised = 0;
    pthread_mutex_unlock(&link_lock);
    return 0;
}

void *CeCreateFile(const WCHAR *name, uint32_t access, uint32_t share, void *security, uint32_t disposition,
                   uint32_t flags, void *template_file)
{
    buffer_t request = { 0 };
    put_str(&request, name);
    put_i32(&request, access);
    put_i32(&request, share);
    put_i32(&request, disposition);
    put_i32(&request, flags);
    return (void *)(intptr_t)call_status(CREATE_FILE, &request, -1);
}

int32_t CeReadFile(void *file, void *data, uint32_t count, uint32_t *read, void *overlapped)
{
    int32_t status;
    buffer_t request = { 0 }, reply;
    put_i32(&request, handle_id(file));
    put_i32(&request, count);
    if (read)
        *read = 0;
    if (call(READ_FILE, &request, &status, &reply) != 0)
        return 0;
    size_t length = reply.length < count ? reply.length : count;
    memcpy(data, reply.data, length);
    if (read)
        *read = (uint32_t)length;
    free(reply.data);
    return status;
}

int32_t CeWriteFile(void *file, const void *data, uint32_t count, uint32_t *written, void *overlapped)
{
    buffer_t request = { 0 };
    put_i32(&request, handle_id(file));
    put(&request, data, count);
    int32_t ok = call_status(WRITE_FILE, &request, 0);
    if (written)
        *written = ok ? count : 0;
    return ok;
}

uint32_t CeGetFileSize(void *file, uint32_t *high)
{
    int32_t status;
    buffer_t request = { 0 }, reply;
    put_i32(&request, handle_id(file));
    if (call(GET_FILE_SIZE, &request, &status, &reply) != 0)
        return 0xFFFFFFFF;
    if (high && reply.length >= 4)
        *high = get_i32(reply.data);
    free(reply.data);
    return (uint32_t)status;
}

/* A NULL time goes as 0: the phone leaves that time as it is. */
int32_t CeSetFileTime(void *file, const int64_t *creation, const int64_t *access, const int64_t *write)
{
    buffer_t request = { 0 };
    put_i32(&request, handle_id(file));
    put_i64(&request, creation);
    put_i64(&request, access);
    put_i64(&request, write);
    return call_status(SET_FILE_TIME, &request, 0);
}

int32_t CeCloseHandle(void *object)
{
    buffer_t request = { 0 };
    put_i32(&request, handle_id(object));
    return call_status(CLOSE_HANDLE, &request, 0);
}

int32_t CeCopyFile(const WCHAR *existing, const WCHAR *target, int32_t fail_if_exists)
{
    buffer_t request = { 0 };
    put_str(&request, existing);
    put_str(&request, target);
    put_i32(&request, fail_if_exists);
    return call_status(COPY_FILE, &request, 0);
}

int32_t CeMoveFile(const WCHAR *existing, const WCHAR *target)
{
    buffer_t request = { 0 };
    put_str(&request, existing);
    put_str(&request, target);
    return call_status(MOVE_FILE, &request, 0);
}

int32_t CeDeleteFile(const WCHAR *name)
{
    buffer_t request = { 0 };
    put_str(&request, name);
    return call_status(DELETE_FILE, &request, 0);
}

int32_t CeCreateDirectory(const WCHAR *path, void *security)
{
    buffer_t request = { 0 };
    put_str(&request, path);
    return call_status(CREATE_DIRECTORY, &request, 0);
}

uint32_t CeGetFileAttributes(const WCHAR *name)
{
    buffer_t request = { 0 };
    put_str(&request, name);
    return (uint32_t)call_status(GET_FILE_ATTRIBUTES, &request, -1);
}

/* target holds max WCHARs; the phone answers with the target as a str. */
int32_t CeSHGetShortcutTarget(const WCHAR *shortcut, WCHAR *target, int32_t max)
{
    int32_t status;
    buffer_t request = { 0 }, reply;
    put_str(&request, shortcut);
    if (call(GET_SHORTCUT_TARGET, &request, &status, &reply) != 0)
        return 0;
    size_t n = 0;
    if (status && reply.length >= 4 && max > 0)
        for (; n < get_i32(reply.data) / 2 && n + 1 < (size_t)max && 4 + 2 * n + 1 < reply.length; n++)
            target[n] = reply.data[4 + 2 * n] | reply.data[5 + 2 * n] << 8;
    if (max > 0)
        target[n] = 0;
    free(reply.data);
    return status;
}

/* input (malloc'ed by the caller) is freed here; *output is malloc'ed here and freed by the caller. */
HRESULT CeRapiInvoke(const WCHAR *dll, const WCHAR *function, uint32_t input_length, unsigned char *input,
                     uint32_t *output_length, unsigned char **output, void *stream, uint32_t reserved)
{
    int32_t status;
    buffer_t request = { 0 }, reply;
    put_str(&request, dll);
    put_str(&request, function);
    put(&request, input, input ? input_length : 0);
    free(input);
    *output = NULL;
    *output_length = 0;
    if (call(RAPI_INVOKE, &request, &status, &reply) != 0)
        return E_FAIL;
    if (reply.length > 0)
    {
        *output = reply.data;
        *output_length = (uint32_t)reply.length;
    }
    else
        free(reply.data);
    return status;
}
