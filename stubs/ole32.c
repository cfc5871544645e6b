/*
 * Stand-in for Windows' COM activation (ole32's CoCreateInstance) and for the ActiveX control that
 * Interop.quarovia wraps, so that the interop assembly runs under Mono on Linux. Mono loads it as
 * libole32.so through LD_LIBRARY_PATH. It is not the control: it has no window and draws nothing.
 *
 * The control is one reference-counted object answering for IUnknown, IDispatch, IActiveFormX,
 * IConnectionPointContainer and IConnectionPoint. It keeps the font last given by let_Font or
 * set_Font and hands it back from get_Font. Its one connection point is for
 * IActiveFormXEvents; InputAction(command, data) raises OnOutput(command, data) on every advised
 * sink in advise order.
 *
 * Having no window, it plays the user through InputAction: this is the stand-in's way, not the
 * control's own protocol. When the command is activate, click, create, dblclick, destroy,
 * deactivate, keypress or paint, it first raises that event on every sink in advise order. For
 * keypress, data is the key code in decimal; the key goes by reference from sink to sink, and
 * OnOutput's data is then the key code as the handlers left it.
 */
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint16_t *BSTR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef void *Fn;

#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_POINTER ((HRESULT)0x80004003)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)
#define CONNECT_E_CANNOTCONNECT ((HRESULT)0x80040202)

static const GUID CLSID_FormQuaroVia = {0x23AE36DB, 0x061E, 0x45C7, {0x97, 0xF1, 0x53, 0xC8, 0xFE, 0xF7, 0x3D, 0x0F}};
static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IDispatch = {0x00020400, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IActiveFormX = {0xE606D730, 0x8D7A, 0x44D1, {0xAA, 0x2A, 0x31, 0x56, 0x3C, 0x3E, 0x6C, 0x02}};
static const GUID IID_IConnectionPointContainer = {0xB196B284, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};
static const GUID IID_IConnectionPoint = {0xB196B286, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};
static const GUID IID_IActiveFormXEvents = {0xB3A43DBB, 0xB5A4, 0x4DA3, {0xA1, 0xB3, 0xAD, 0x29, 0x13, 0xC7, 0x2C, 0x31}};

/* Any COM interface pointer: a pointer to its vtable. */
typedef struct { Fn *vtbl; } Unknown;

#define CALL(itf, slot, type) ((type)((Unknown *)(itf))->vtbl[slot])
#define QUERY(itf, iid, out) CALL(itf, 0, HRESULT (*)(void *, const GUID *, void **))(itf, iid, out)
#define ADDREF(itf) CALL(itf, 1, uint32_t (*)(void *))(itf)
#define RELEASE(itf) CALL(itf, 2, uint32_t (*)(void *))(itf)

/* Slots in a sink's IActiveFormXEvents vtable (after IUnknown's 3 and IDispatch's 4). */
enum { SINK_ONACTIVATE = 7, SINK_ONKEYPRESS = 13, SINK_ONOUTPUT = 15 };

/* The commands that raise an event, in the order of the sink's slots from OnActivate on. */
static const char *const event_commands[] = {"activate", "click",      "create",   "dblclick",
                                             "destroy",  "deactivate", "keypress", "paint"};

typedef struct Sink { struct Sink *next; uint32_t cookie; Unknown *events; } Sink;

/* One object, three interface pointers into it. */
typedef struct {
    Fn *control_vtbl, *container_vtbl, *point_vtbl;
    uint32_t refs, next_cookie;
    Sink *sinks;
    Unknown *font;
} Control;

#define FROM(field, itf) ((Control *)((char *)(itf) - offsetof(Control, field)))

/* BSTRs as Mono lays them out on Linux: 4-byte byte length, UTF-16 text, 0 terminator; malloc. */
static BSTR bstr_alloc(const uint16_t *text, uint32_t bytes) {
    char *block = malloc(4 + bytes + 2);
    memcpy(block, &bytes, 4);
    memcpy(block + 4, text, bytes);
    memset(block + 4 + bytes, 0, 2);
    return (BSTR)(block + 4);
}

static uint32_t bstr_bytes(BSTR s) { return *(uint32_t *)((char *)s - 4); }

static BSTR bstr_copy(BSTR s) { return s ? bstr_alloc(s, bstr_bytes(s)) : NULL; }

static void bstr_free(BSTR s) { if (s) free((char *)s - 4); }

static int bstr_equals(BSTR s, const char *ascii) {
    size_t n = strlen(ascii);
    if (!s || bstr_bytes(s) != 2 * n) return 0;
    for (size_t i = 0; i < n; i++)
        if (s[i] != (unsigned char)ascii[i]) return 0;
    return 1;
}

static int16_t bstr_to_key(BSTR s) {
    int sign = 1, key = 0;
    if (s && *s == '-') sign = -1, s++;
    for (; s && *s >= '0' && *s <= '9'; s++) key = key * 10 + (*s - '0');
    return (int16_t)(sign * key);
}

static BSTR key_to_bstr(int16_t key) {
    char digits[8];
    uint16_t text[8];
    int n = snprintf(digits, sizeof digits, "%d", key);
    for (int i = 0; i < n; i++) text[i] = (unsigned char)digits[i];
    return bstr_alloc(text, 2 * n);
}

static HRESULT query(Control *self, const GUID *iid, void **out) {
    if (!out) return E_POINTER;
    if (!memcmp(iid, &IID_IUnknown, sizeof(GUID)) || !memcmp(iid, &IID_IDispatch, sizeof(GUID))
        || !memcmp(iid, &IID_IActiveFormX, sizeof(GUID)))
        *out = &self->control_vtbl;
    else if (!memcmp(iid, &IID_IConnectionPointContainer, sizeof(GUID)))
        *out = &self->container_vtbl;
    else if (!memcmp(iid, &IID_IConnectionPoint, sizeof(GUID)))
        *out = &self->point_vtbl;
    else {
        *out = NULL;
        return E_NOINTERFACE;
    }
    self->refs++;
    return S_OK;
}

static uint32_t release(Control *self) {
    if (--self->refs) return self->refs;
    while (self->sinks) {
        Sink *s = self->sinks;
        self->sinks = s->next;
        RELEASE(s->events);
        free(s);
    }
    if (self->font) RELEASE(self->font);
    free(self);
    return 0;
}

static HRESULT control_query(void *itf, const GUID *iid, void **out) { return query(FROM(control_vtbl, itf), iid, out); }
static uint32_t control_addref(void *itf) { return ++FROM(control_vtbl, itf)->refs; }
static uint32_t control_release(void *itf) { return release(FROM(control_vtbl, itf)); }
static HRESULT not_implemented(void) { return E_NOTIMPL; }

static HRESULT get_font(void *itf, Unknown **out) {
    *out = FROM(control_vtbl, itf)->font;
    if (*out) ADDREF(*out);
    return S_OK;
}

static HRESULT let_font(void *itf, Unknown *font) {
    Control *self = FROM(control_vtbl, itf);
    if (font) ADDREF(font);
    if (self->font) RELEASE(self->font);
    self->font = font;
    return S_OK;
}

static HRESULT set_font(void *itf, Unknown **font) { return let_font(itf, *font); }

static HRESULT input_action(void *itf, BSTR command, BSTR data) {
    Control *self = FROM(control_vtbl, itf);
    BSTR c = bstr_copy(command), d;
    int slot = 0;
    for (size_t i = 0; i < sizeof event_commands / sizeof *event_commands; i++)
        if (bstr_equals(command, event_commands[i])) slot = SINK_ONACTIVATE + i;
    if (slot == SINK_ONKEYPRESS) {
        int16_t key = bstr_to_key(data);
        for (Sink *s = self->sinks; s; s = s->next)
            CALL(s->events, slot, HRESULT (*)(void *, int16_t *))(s->events, &key);
        d = key_to_bstr(key);
    } else {
        for (Sink *s = self->sinks; slot && s; s = s->next) CALL(s->events, slot, HRESULT (*)(void *))(s->events);
        d = bstr_copy(data);
    }
    for (Sink *s = self->sinks; s; s = s->next) {
        BSTR old_c = c, old_d = d;
        CALL(s->events, SINK_ONOUTPUT, HRESULT (*)(void *, BSTR *, BSTR *))(s->events, &c, &d);
        if (c != old_c) bstr_free(old_c);
        if (d != old_d) bstr_free(old_d);
    }
    bstr_free(c);
    bstr_free(d);
    return S_OK;
}

static HRESULT container_query(void *itf, const GUID *iid, void **out) { return query(FROM(container_vtbl, itf), iid, out); }
static uint32_t container_addref(void *itf) { return ++FROM(container_vtbl, itf)->refs; }
static uint32_t container_release(void *itf) { return release(FROM(container_vtbl, itf)); }

static HRESULT find_connection_point(void *itf, const GUID *iid, void **out) {
    if (memcmp(iid, &IID_IActiveFormXEvents, sizeof(GUID))) {
        *out = NULL;
        return CONNECT_E_NOCONNECTION;
    }
    return query(FROM(container_vtbl, itf), &IID_IConnectionPoint, out);
}

static HRESULT point_query(void *itf, const GUID *iid, void **out) { return query(FROM(point_vtbl, itf), iid, out); }
static uint32_t point_addref(void *itf) { return ++FROM(point_vtbl, itf)->refs; }
static uint32_t point_release(void *itf) { return release(FROM(point_vtbl, itf)); }

static HRESULT advise(void *itf, void *sink, uint32_t *cookie) {
    Control *self = FROM(point_vtbl, itf);
    void *events;
    if (!sink || QUERY(sink, &IID_IActiveFormXEvents, &events) != S_OK) return CONNECT_E_CANNOTCONNECT;
    Sink *s = calloc(1, sizeof(Sink)), **tail = &self->sinks;
    while (*tail) tail = &(*tail)->next;
    *tail = s;
    s->events = events;
    *cookie = s->cookie = ++self->next_cookie;
    return S_OK;
}

static HRESULT unadvise(void *itf, uint32_t cookie) {
    for (Sink **p = &FROM(point_vtbl, itf)->sinks; *p; p = &(*p)->next) {
        if ((*p)->cookie != cookie) continue;
        Sink *s = *p;
        *p = s->next;
        RELEASE(s->events);
        free(s);
        return S_OK;
    }
    return CONNECT_E_NOCONNECTION;
}

/* IUnknown, IDispatch's four, get_Font, let_Font, set_Font, InputAction. */
static Fn control_vtbl[] = {control_query, control_addref, control_release, not_implemented, not_implemented,
                            not_implemented, not_implemented, get_font, let_font, set_font, input_action};
/* IUnknown, EnumConnectionPoints, FindConnectionPoint. */
static Fn container_vtbl[] = {container_query, container_addref, container_release, not_implemented,
                              find_connection_point};
/* IUnknown, GetConnectionInterface, GetConnectionPointContainer, Advise, Unadvise, EnumConnections. */
static Fn point_vtbl[] = {point_query, point_addref, point_release, not_implemented, not_implemented,
                          advise, unadvise, not_implemented};

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out) {
    (void)outer;
    (void)context;
    *out = NULL;
    if (memcmp(clsid, &CLSID_FormQuaroVia, sizeof(GUID))) return REGDB_E_CLASSNOTREG;
    Control *self = calloc(1, sizeof(Control));
    self->control_vtbl = control_vtbl;
    self->container_vtbl = container_vtbl;
    self->point_vtbl = point_vtbl;
    self->refs = 1;
    HRESULT hr = query(self, iid, out);
    release(self);
    return hr;
}
