/*
 * Stand-in for the HASP key driver HASPMS32.DLL, built here as libHASPMS32.DLL.so.
 *
 * It is not the vendor's driver: it serves only the services that src/ calls (MemoHasp and
 * NetHasp through PRILEREN.Hasp.hasp) with the meaning those callers read. It starts with no key
 * plugged, so the program's key check fails as on a machine without the key. Only a test's own
 * call to hasp_stub_plug plugs a key; nothing else makes one appear.
 */
#include <stdint.h>
#include <string.h>

#define MEMOHASP1_CAPACITY 112          /* bytes of memory of a MemoHASP-1 */
#define WORDS (MEMOHASP1_CAPACITY / 2)

/* Local services (MemoHasp). */
#define LOCALHASP_ISHASP 1
#define MEMOHASP_READMEMO 3
#define MEMOHASP_WRITEMEMO 4
#define MEMOHASP_HASPID 6
#define LOCALHASP_HASPGENERATION 8
#define MEMOHASP_READBLOCK 50
#define MEMOHASP_WRITEBLOCK 51
/* Network services (NetHasp). */
#define NETHASP_LASTSTATUS 40
#define NETHASP_LOGIN 42
#define NETHASP_LOGOUT 43
#define NETHASP_HASPID 46

/* Codes as Hasp.GetErrorDescription describes them. */
#define ERR_ADDRESS -2                  /* Address out of range */
#define ERR_NOT_FOUND -3                /* A HASP with specified passwords was not found */
#define ERR_INVALID_SERVICE -999        /* Invalid service */
#define NET_NO_MANAGER 4                /* No NetHASP License Manager was found */
#define NET_NO_LOGIN 10                 /* Service requested without LOGIN */
#define NET_LOGOUT_NO_LOGIN 135         /* LOGOUT called without LOGIN */

struct key
{
    int id;                             /* 0: no key plugged */
    int pass1;
    int pass2;
    uint16_t memory[WORDS];
};

static struct key keys[2];              /* [0] local key, [1] key on the network licence manager */
static int logged_in;
static int last_status;
static int last_cause;

/* Plugs a key (id != 0) or pulls it (id == 0); network 0 is the local port, 1 the network. */
void hasp_stub_plug(int id, int pass1, int pass2, int network)
{
    struct key *k = &keys[network ? 1 : 0];
    memset(k, 0, sizeof(*k));
    k->id = id;
    k->pass1 = pass1;
    k->pass2 = pass2;
    if (network)
        logged_in = 0;
}

static int matches(const struct key *k, int pass1, int pass2)
{
    return k->id != 0 && k->pass1 == pass1 && k->pass2 == pass2;
}

static int in_range(int address, int count)
{
    return address >= 0 && count >= 0 && address + count <= WORDS;
}

static void local_service(int service, int pass1, int pass2, int *p1, int *p2, int *p3, void *p4)
{
    struct key *k = &keys[0];
    if (!matches(k, pass1, pass2))
    {
        if (service == LOCALHASP_ISHASP)
            *p1 = 0;
        *p3 = ERR_NOT_FOUND;
        return;
    }
    *p3 = 0;
    switch (service)
    {
    case LOCALHASP_ISHASP:
    case LOCALHASP_HASPGENERATION:
        *p1 = 1;
        break;
    case MEMOHASP_HASPID:
        *p1 = k->id & 0xFFFF;
        *p2 = (k->id >> 16) & 0xFFFF;
        break;
    case MEMOHASP_READMEMO:
        if (!in_range(*p1, 1))
            *p3 = ERR_ADDRESS;
        else
            *p2 = k->memory[*p1];
        break;
    case MEMOHASP_WRITEMEMO:
        if (!in_range(*p1, 1))
            *p3 = ERR_ADDRESS;
        else
            k->memory[*p1] = (uint16_t)*p2;
        break;
    case MEMOHASP_READBLOCK:
    case MEMOHASP_WRITEBLOCK:
    {
        /* p4 holds the address of the caller's buffer of p2 words. */
        uint8_t *buffer = *(uint8_t **)p4;
        if (!in_range(*p1, *p2))
            *p3 = ERR_ADDRESS;
        else if (service == MEMOHASP_READBLOCK)
            memcpy(buffer, &k->memory[*p1], (size_t)*p2 * 2);
        else
            memcpy(&k->memory[*p1], buffer, (size_t)*p2 * 2);
        break;
    }
    default:
        *p3 = ERR_INVALID_SERVICE;
    }
}

static void net_service(int service, int pass1, int pass2, int *p1, int *p2)
{
    struct key *k = &keys[1];
    last_cause = 0;
    switch (service)
    {
    case NETHASP_LOGIN:
        if (k->id == 0)
            last_status = NET_NO_MANAGER;
        else if (!matches(k, pass1, pass2))
            last_status = ERR_NOT_FOUND;
        else
        {
            logged_in = 1;
            last_status = 0;
        }
        break;
    case NETHASP_LOGOUT:
        last_status = logged_in ? 0 : NET_LOGOUT_NO_LOGIN;
        logged_in = 0;
        break;
    case NETHASP_HASPID:
        if (!logged_in)
            last_status = NET_NO_LOGIN;
        else
        {
            *p1 = k->id & 0xFFFF;
            *p2 = (k->id >> 16) & 0xFFFF;
            last_status = 0;
        }
        break;
    }
}

void hasp(int service, int seed, int lptnum, int pass1, int pass2, int *p1, int *p2, int *p3, void *p4)
{
    (void)seed;
    (void)lptnum;
    switch (service)
    {
    case NETHASP_LASTSTATUS:
        *p1 = last_status;
        *p2 = 0;
        *p3 = last_cause;
        break;
    case NETHASP_LOGIN:
    case NETHASP_LOGOUT:
    case NETHASP_HASPID:
        net_service(service, pass1, pass2, p1, p2);
        break;
    default:
        local_service(service, pass1, pass2, p1, p2, p3, p4);
    }
}
