/*
 * Stand-in for the forecourt controller's native client library, which RalvaTo loads as
 * "RalvaTo.exe". It is not the controller: one in-memory forecourt per process, with no server,
 * pumps or gauges behind it. The Sim... exports play the device side for tests and tries; the
 * library itself never calls them.
 */
#include <stdarg.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <uchar.h>

#define EXPORT __attribute__((visibility("default")))

typedef char16_t u16;
typedef u16 str[48];

u16 *SysAllocStringLen(const u16 *chars, uint32_t len);
void SysFreeString(u16 *bstr);

/* Result codes of this stand-in; ResultString describes them. */
enum {
	OK = 0,
	ERR_INVALID_ID = 1,
	ERR_INVALID_STATE = 2,
	ERR_NO_EVENT = 4,
	ERR_NOT_LOCKED = 5,
	ERR_NOT_RESERVED = 6,
	ERR_NO_HOSE = 7,
	ERR_TIMED_OUT = 8,
	ERR_LICENCE = 9,
	ERR_FULL = 10,
	ERR_PUMP_NOT_AUTHORISED = 12,
	ERR_SOCKET_CLOSED = -14,
	ERR_NOT_CONNECTED = -23
};

/* Event type codes, the same as those beside EZClient.CheckEvents. */
enum {
	EV_PUMP = 1, EV_DELIVERY, EV_SERVER, EV_CLIENT, EV_DB_LOG, EV_DB_LOG_DELIVERY,
	EV_DB_CLEAR_DELIVERY, EV_DB_STACK_DELIVERY, EV_DB_HOSE_ETOTALS, EV_DB_TRIGGER,
	EV_DB_ATTENDANT_LOGON, EV_DB_ATTENDANT_LOGOFF, EV_DB_TANK_STATUS, EV_ZERO_DELIVERY,
	EV_ZB_PANID, EV_ZB2G_STATUS, EV_CARD_READ, EV_LOG_EVENT, EV_SALE_ITEM, EV_SERIAL_PORT,
	EV_ZB, EV_UVE, EV_ZB_STATUS
};

/* Table codes of the DB trigger event. */
enum {
	T_PUMP = 1, T_HOSE, T_GRADE, T_TANK, T_PORT, T_CARD_READ, T_CARD_CLIENT, T_ATTENDANT,
	T_ZIGBEE, T_LOG_EVENT, T_SENSOR, T_PRODUCT, T_SALE_ITEM, T_PRICE_SIGN, T_STRAPPING,
	T_INI, T_DELIVERY, T_DATETIME, T_COUNT
};

/* Pump states, reservations and delivery types as RalvaTo numbers them. */
enum { PS_OFFLINE = 0, PS_IDLE = 3, PS_UNAVAILABLE = 4, PS_AUTHORISED = 5, PS_CALLING = 6,
	PS_STARTING = 7, PS_DELIVERING = 8, PS_STOPPED = 9, PS_BUSY = 10 };
enum { RS_NONE = 1, RS_PREPAY = 2, RS_PREAUTH = 3, RS_FC_PREPAY = 4, RS_FC_PREAUTH = 5,
	RS_PAYMENT = 6, RS_FC_PAYMENT = 7 };
enum { DT_POSTPAY = 1, DT_PREPAY = 2, DT_REFUND = 3, DT_PREAUTH = 4 };
enum { DS_CURRENT = 1, DS_STACKED = 2, DS_CLEARED = 3 };
enum { VALUE_PRESET = 1, VOLUME_PRESET = 2 };

/* ---- strings and slots ---- */

static const u16 EMPTY[1] = { 0 };

static int wlen(const u16 *s)
{
	int n = 0;

	if (s != NULL)
		while (s[n] != 0)
			n++;
	return n;
}

static u16 *wdup(const u16 *s)
{
	int n = wlen(s);
	u16 *d = malloc((size_t)(n + 1) * 2);

	if (n > 0)
		memcpy(d, s, (size_t)n * 2);
	d[n] = 0;
	return d;
}

static void wset(u16 *dst, const u16 *s)
{
	int n = wlen(s);

	if (n > (int)(sizeof(str) / 2) - 1)
		n = (int)(sizeof(str) / 2) - 1;
	if (n > 0)
		memcpy(dst, s, (size_t)n * 2);
	dst[n] = 0;
}

static u16 *bstr(const u16 *s)
{
	return SysAllocStringLen(s, (uint32_t)wlen(s));
}

/* Tags travel as hex text in the records and as numbers in the events. */
static int64_t hextag(const u16 *s)
{
	int64_t v = 0;
	int any = 0;

	for (; s != NULL && *s != 0; s++) {
		int d = (*s >= '0' && *s <= '9') ? *s - '0' : (*s >= 'a' && *s <= 'f') ? *s - 'a' + 10 :
			(*s >= 'A' && *s <= 'F') ? *s - 'A' + 10 : -1;
		if (d < 0)
			break;
		v = v * 16 + d;
		any = 1;
	}
	return any ? v : -1;
}

/* The controller's clock, as an OLE Automation date; SetDateTime moves it. */
static double clock_offset;

static double now_oa(void)
{
	return (double)time(NULL) / 86400.0 + 25569.0 + clock_offset;
}

/* One value of an event or record; fmt letters: i int, h short, l int64, d double, s string. */
typedef union { int64_t i; double d; u16 *s; } slot;

#define MAXSLOTS 44

static void fill(slot *v, const char *fmt, va_list ap)
{
	for (int k = 0; fmt[k] != 0; k++) {
		switch (fmt[k]) {
		case 'i': case 'h': v[k].i = va_arg(ap, int); break;
		case 'l': v[k].i = va_arg(ap, int64_t); break;
		case 'd': v[k].d = va_arg(ap, double); break;
		case 's': v[k].s = wdup(va_arg(ap, const u16 *)); break;
		}
	}
}

static void release(slot *v, const char *fmt)
{
	for (int k = 0; fmt != NULL && fmt[k] != 0; k++)
		if (fmt[k] == 's')
			free(v[k].s);
}

/* ---- connection ---- */

static int server_down;
static int logged_on;
static int client_id = -1;
static int client_key;

static int connection(void)
{
	return server_down ? ERR_SOCKET_CLOSED : !logged_on ? ERR_NOT_CONNECTED : OK;
}

#define CHECK() do { int state_ = connection(); if (state_ != OK) return state_; } while (0)

/* ---- the event queue ---- */

typedef struct event {
	short type;
	const char *fmt;
	slot v[MAXSLOTS];
	struct event *next;
} event;

static event *head, *tail;

static void push_slots(short type, const char *fmt, const slot *v)
{
	event *e = calloc(1, sizeof *e);

	e->type = type;
	e->fmt = fmt;
	for (int k = 0; fmt[k] != 0; k++)
		e->v[k] = (fmt[k] == 's') ? (slot){ .s = wdup(v[k].s) } : v[k];
	if (tail != NULL)
		tail->next = e;
	else
		head = e;
	tail = e;
}

static void push(short type, const char *fmt, ...)
{
	slot v[MAXSLOTS];
	va_list ap;

	va_start(ap, fmt);
	fill(v, fmt, ap);
	va_end(ap);
	push_slots(type, fmt, v);
	release(v, fmt);
}

static void drop_head(void)
{
	event *e = head;

	head = e->next;
	if (head == NULL)
		tail = NULL;
	release(e->v, e->fmt);
	free(e);
}

static void clear_queue(void)
{
	while (head != NULL)
		drop_head();
}

/* Takes the head event into the out-parameters when it is of the asked kind. */
static int pop(short type, ...)
{
	va_list ap;

	CHECK();
	if (head == NULL || head->type != type)
		return ERR_NO_EVENT;
	va_start(ap, type);
	for (int k = 0; head->fmt[k] != 0; k++) {
		slot v = head->v[k];
		switch (head->fmt[k]) {
		case 'i': *va_arg(ap, int32_t *) = (int32_t)v.i; break;
		case 'h': *va_arg(ap, int16_t *) = (int16_t)v.i; break;
		case 'l': *va_arg(ap, int64_t *) = v.i; break;
		case 'd': *va_arg(ap, double *) = v.d; break;
		case 's': *va_arg(ap, u16 **) = bstr(v.s); break;
		}
	}
	va_end(ap);
	drop_head();
	return OK;
}

static void trigger(int table, int row)
{
	push(EV_DB_TRIGGER, "ii", table, row);
}

/* ---- records ---- */

typedef struct { int id, number; str name, shortName, code; short type; double price[2]; } Grade;
typedef struct { int id, number, pumpID, tankID, physicalNumber; double theoValue, theoVolume,
	elecValue, elecVolume, price[2]; short uveAntenna, enabled; } Hose;
typedef struct { int id, number, gradeID, gaugeID, alarmsMask; str name; short type, probeNo, state;
	double capacity, diameter, theoVolume, gaugeVolume, tcVolume, ullage, temperature, level,
	waterVolume, waterLevel; } Tank;
typedef struct { int id, number; str name; short physicalNumber, side, address, priceLevel1,
	priceLevel2, priceFormat, volumeFormat, valueFormat, type, authMode, stackMode,
	prepayAllowed, preauthAllowed; int portID, attendantID;
	/* what the pump is doing */
	short state, reservedFor, priceLevel, limitType, hoseMask; int reservedBy, hoseID, cardClientID, lockedBy;
	int64_t tag; double price, volume, value, limit, fixedPrice, flowRate, peakFlowRate, density; } Pump;
typedef struct { int id, hoseID, lockedBy, reservedBy, attendantID, age, duration, cardClientID;
	short state, type, priceLevel, loggedDB, loggedVol, authType; double volume, price, value,
	volume2, completedDT, clearedDT, oldVolumeETot, oldVolume2ETot, oldValueETot, newVolumeETot,
	newVolume2ETot, newValueETot, peakFlowRate, odometer, odometer2; int64_t tag;
	str plate, extTransactionID, driverID, authID; } Delivery;
/* Ports, card reads, card clients, attendants, ZigBee devices, log events, sensors, products and
 * sale items keep the fields their own Set call gave, in that call's order. */
typedef struct { int id; const char *fmt; slot v[MAXSLOTS]; } Rec;

#define TABLE(T, name, size) \
	static T name[size]; static int name##_n; \
	static T *name##_find(int id) { for (int k = 0; k < name##_n; k++) { \
		if (name[k].id == id) return &name[k]; } return NULL; } \
	static T *name##_get(int id) { T *r = name##_find(id); \
		if (r == NULL && name##_n < size) { r = &name[name##_n++]; memset(r, 0, sizeof *r); \
		r->id = id; } return r; }

TABLE(Grade, grades, 64)
TABLE(Hose, hoses, 256)
TABLE(Tank, tanks, 64)
TABLE(Pump, pumps, 64)
TABLE(Delivery, deliveries, 1024)

static Rec recs[T_COUNT][128];
static int recs_n[T_COUNT];

static Rec *rec_find(int table, int id)
{
	for (int k = 0; k < recs_n[table]; k++)
		if (recs[table][k].id == id)
			return &recs[table][k];
	return NULL;
}

static Rec *rec_store(int table, int id, const char *fmt, ...)
{
	Rec *r = rec_find(table, id);
	va_list ap;

	if (r == NULL) {
		if (recs_n[table] == 128)
			return NULL;
		r = &recs[table][recs_n[table]++];
	} else {
		release(r->v, r->fmt);
	}
	r->id = id;
	r->fmt = fmt;
	va_start(ap, fmt);
	fill(r->v, fmt, ap);
	va_end(ap);
	trigger(table, id);
	return r;
}

static int rec_delete(int table, int id)
{
	Rec *r = rec_find(table, id);

	CHECK();
	if (r == NULL)
		return ERR_INVALID_ID;
	release(r->v, r->fmt);
	*r = recs[table][--recs_n[table]];
	trigger(table, id);
	return OK;
}

#define DELETE(table, name) do { CHECK(); for (int k = 0; k < name##_n; k++) { \
	if (name[k].id == id) { name[k] = name[--name##_n]; trigger(table, id); return OK; } } \
	return ERR_INVALID_ID; } while (0)

static int next_delivery_id = 1;

/* Looks of a record for the events: the names and numbers of what an ID points at. */
static const u16 *rec_str(int table, int id, int k)
{
	Rec *r = rec_find(table, id);

	return (r != NULL) ? r->v[k].s : EMPTY;
}

static int rec_int(int table, int id, int k, int none)
{
	Rec *r = rec_find(table, id);

	return (r != NULL) ? (int)r->v[k].i : none;
}

static int64_t rec_tag(int table, int id, int k)
{
	Rec *r = rec_find(table, id);

	return (r != NULL) ? hextag(r->v[k].s) : -1;
}

static Grade *hose_grade(Hose *h)
{
	Tank *t = (h != NULL) ? tanks_find(h->tankID) : NULL;

	return (t != NULL) ? grades_find(t->gradeID) : NULL;
}

static Hose *pump_hose(int pumpID, int number)
{
	for (int k = 0; k < hoses_n; k++)
		if (hoses[k].pumpID == pumpID && hoses[k].number == number)
			return &hoses[k];
	return NULL;
}

static short stack_size(int pumpID)
{
	short n = 0;

	for (int k = 0; k < deliveries_n; k++) {
		Hose *h = hoses_find(deliveries[k].hoseID);
		if (h != NULL && h->pumpID == pumpID && deliveries[k].state == DS_STACKED)
			n++;
	}
	return n;
}

#define PUMP_FMT "iihhiiiiiisshdddhsihhhhhihhhhhhhliisliisldd"

static void push_pump(Pump *p)
{
	Hose *h = hoses_find(p->hoseID);
	Grade *g = hose_grade(h);

	push(EV_PUMP, PUMP_FMT, p->id, p->number, (int)p->state, (int)p->reservedFor, p->reservedBy,
		h ? h->id : -1, h ? h->number : 0, h ? h->physicalNumber : 0, g ? g->id : -1,
		g ? g->number : 0, g ? g->name : EMPTY, g ? g->shortName : EMPTY, (int)p->priceLevel,
		p->price, p->volume, p->value, (int)stack_size(p->id), p->name, (int)p->physicalNumber,
		(int)p->side, (int)p->address, (int)p->priceLevel1, (int)p->priceLevel2, (int)p->type,
		p->portID, (int)p->authMode, (int)p->stackMode, (int)p->prepayAllowed,
		(int)p->preauthAllowed, (int)p->priceFormat, (int)p->valueFormat, (int)p->volumeFormat,
		p->tag, p->attendantID, rec_int(T_ATTENDANT, p->attendantID, 1, 0),
		rec_str(T_ATTENDANT, p->attendantID, 2), rec_tag(T_ATTENDANT, p->attendantID, 5),
		p->cardClientID, rec_int(T_CARD_CLIENT, p->cardClientID, 1, 0),
		rec_str(T_CARD_CLIENT, p->cardClientID, 2), rec_tag(T_CARD_CLIENT, p->cardClientID, 3),
		p->flowRate, p->peakFlowRate);
}

#define DELIVERY_FMT "iiiiiisiisiissshhdhdddd" "iiiiddddddd" "liisliisl"

static void push_delivery(Delivery *d)
{
	Hose *h = hoses_find(d->hoseID);
	Pump *p = h ? pumps_find(h->pumpID) : NULL;
	Tank *t = h ? tanks_find(h->tankID) : NULL;
	Grade *g = hose_grade(h);

	push(EV_DELIVERY, DELIVERY_FMT, d->id, d->hoseID, h ? h->number : 0,
		h ? h->physicalNumber : 0, p ? p->id : -1, p ? p->number : 0, p ? p->name : EMPTY,
		t ? t->id : -1, t ? t->number : 0, t ? t->name : EMPTY, g ? g->id : -1,
		g ? g->number : 0, g ? g->name : EMPTY, g ? g->shortName : EMPTY, g ? g->code : EMPTY,
		(int)d->state, (int)d->type, d->volume, (int)d->priceLevel, d->price, d->value,
		d->volume2, d->completedDT, d->lockedBy, d->reservedBy, d->attendantID, d->age,
		d->clearedDT, d->oldVolumeETot, d->oldVolume2ETot, d->oldValueETot, d->newVolumeETot,
		d->newVolume2ETot, d->newValueETot, d->tag, d->duration,
		rec_int(T_ATTENDANT, d->attendantID, 1, 0), rec_str(T_ATTENDANT, d->attendantID, 2),
		rec_tag(T_ATTENDANT, d->attendantID, 5), d->cardClientID,
		rec_int(T_CARD_CLIENT, d->cardClientID, 1, 0), rec_str(T_CARD_CLIENT, d->cardClientID, 2),
		rec_tag(T_CARD_CLIENT, d->cardClientID, 3));
}

static void push_tank(Tank *t)
{
	Grade *g = grades_find(t->gradeID);

	push(EV_DB_TANK_STATUS, "idddddddisishddihhi", t->id, t->gaugeVolume, t->tcVolume,
		t->ullage, t->temperature, t->level, t->waterVolume, t->waterLevel, t->number, t->name,
		t->gradeID, g ? g->name : EMPTY, (int)t->type, t->capacity, t->diameter, t->gaugeID,
		(int)t->probeNo, (int)t->state, t->alarmsMask);
}

/* ---- connection calls ---- */

EXPORT int32_t ReadAllTanks(void);

static int logon(int id, short key)
{
	if (server_down)
		return ERR_SOCKET_CLOSED;
	clear_queue();
	logged_on = 1;
	client_id = id;
	client_key = key;
	for (int k = 0; k < pumps_n; k++)
		push_pump(&pumps[k]);
	return ReadAllTanks();
}

EXPORT int32_t ClientLogon(int32_t id, int16_t type, void *reserved, void *window, uint32_t message)
{
	(void)reserved; (void)window; (void)message;
	return logon(id, type);
}

EXPORT int32_t ClientLogonEx(int32_t id, int16_t type, u16 *server, uint16_t callsPort,
	uint16_t eventsPort, int32_t timeout, void *reserved, void *window, uint32_t message)
{
	(void)server; (void)callsPort; (void)eventsPort; (void)timeout;
	(void)reserved; (void)window; (void)message;
	return logon(id, type);
}

EXPORT int32_t ClientLogoff(void)
{
	clear_queue();
	logged_on = 0;
	client_id = -1;
	return OK;
}

EXPORT int32_t TestConnection(void)
{
	CHECK();
	return OK;
}

EXPORT int32_t CheckSocketClosed(int64_t socket)
{
	(void)socket;
	return server_down ? ERR_SOCKET_CLOSED : OK;
}

EXPORT int32_t SetClientType(int32_t key)
{
	CHECK();
	client_key = key;
	return OK;
}

EXPORT int32_t ProcessEvents(void)
{
	CHECK();
	return OK;
}

EXPORT int32_t IsValidMACLicense(u16 *key)
{
	(void)key;
	CHECK();
	return ERR_LICENCE;
}

EXPORT int32_t LicenseStatus(void)
{
	CHECK();
	return ERR_LICENCE;
}

/* ---- event readers ---- */

EXPORT int32_t GetNextEventType(int16_t *type)
{
	CHECK();
	*type = (head != NULL) ? head->type : 0;
	return OK;
}

EXPORT int32_t DiscardNextEvent(void)
{
	CHECK();
	if (head == NULL)
		return ERR_NO_EVENT;
	drop_head();
	return OK;
}

#define P(T) T *
#define S u16 **

EXPORT int32_t GetNextPumpEventEx3(P(int32_t) a0, P(int32_t) a1, P(int16_t) a2, P(int16_t) a3,
	P(int32_t) a4, P(int32_t) a5, P(int32_t) a6, P(int32_t) a7, P(int32_t) a8, P(int32_t) a9, S a10,
	S a11, P(int16_t) a12, P(double) a13, P(double) a14, P(double) a15, P(int16_t) a16, S a17,
	P(int32_t) a18, P(int16_t) a19, P(int16_t) a20, P(int16_t) a21, P(int16_t) a22, P(int16_t) a23,
	P(int32_t) a24, P(int16_t) a25, P(int16_t) a26, P(int16_t) a27, P(int16_t) a28, P(int16_t) a29,
	P(int16_t) a30, P(int16_t) a31, P(int64_t) a32, P(int32_t) a33, P(int32_t) a34, S a35,
	P(int64_t) a36, P(int32_t) a37, P(int32_t) a38, S a39, P(int64_t) a40, P(double) a41,
	P(double) a42)
{
	return pop(EV_PUMP, a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15,
		a16, a17, a18, a19, a20, a21, a22, a23, a24, a25, a26, a27, a28, a29, a30, a31, a32, a33,
		a34, a35, a36, a37, a38, a39, a40, a41, a42);
}

EXPORT int32_t GetNextDeliveryEventEx3(P(int32_t) a0, P(int32_t) a1, P(int32_t) a2, P(int32_t) a3,
	P(int32_t) a4, P(int32_t) a5, S a6, P(int32_t) a7, P(int32_t) a8, S a9, P(int32_t) a10,
	P(int32_t) a11, S a12, S a13, S a14, P(int16_t) a15, P(int16_t) a16, P(double) a17,
	P(int16_t) a18, P(double) a19, P(double) a20, P(double) a21, P(double) a22, P(int32_t) a23,
	P(int32_t) a24, P(int32_t) a25, P(int32_t) a26, P(double) a27, P(double) a28, P(double) a29,
	P(double) a30, P(double) a31, P(double) a32, P(double) a33, P(int64_t) a34, P(int32_t) a35,
	P(int32_t) a36, S a37, P(int64_t) a38, P(int32_t) a39, P(int32_t) a40, S a41, P(int64_t) a42)
{
	return pop(EV_DELIVERY, a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15,
		a16, a17, a18, a19, a20, a21, a22, a23, a24, a25, a26, a27, a28, a29, a30, a31, a32, a33,
		a34, a35, a36, a37, a38, a39, a40, a41, a42);
}

EXPORT int32_t GetNextDBTankStatusEventEx2(P(int32_t) a0, P(double) a1, P(double) a2, P(double) a3,
	P(double) a4, P(double) a5, P(double) a6, P(double) a7, P(int32_t) a8, S a9, P(int32_t) a10,
	S a11, P(int16_t) a12, P(double) a13, P(double) a14, P(int32_t) a15, P(int16_t) a16,
	P(int16_t) a17, P(int32_t) a18)
{
	return pop(EV_DB_TANK_STATUS, a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13,
		a14, a15, a16, a17, a18);
}

EXPORT int32_t GetNextServerEvent(P(int32_t) a0, S a1) { return pop(EV_SERVER, a0, a1); }
EXPORT int32_t GetNextClientEvent(P(int32_t) a0, P(int32_t) a1, S a2) { return pop(EV_CLIENT, a0, a1, a2); }
EXPORT int32_t GetNextDBLogEvent(P(int32_t) a0, P(int32_t) a1, P(double) a2, S a3)
{
	return pop(EV_DB_LOG, a0, a1, a2, a3);
}

EXPORT int32_t GetNextDBLogDeliveryEvent(P(int32_t) a0, P(int32_t) a1, P(int16_t) a2, P(int16_t) a3,
	P(double) a4, P(int16_t) a5, P(double) a6, P(double) a7, P(double) a8, P(int32_t) a9,
	P(int32_t) a10, P(double) a11)
{
	return pop(EV_DB_LOG_DELIVERY, a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11);
}

EXPORT int32_t GetNextDBClearDeliveryEvent(P(int32_t) a0, P(int16_t) a1, P(int32_t) a2, P(double) a3,
	P(int32_t) a4)
{
	return pop(EV_DB_CLEAR_DELIVERY, a0, a1, a2, a3, a4);
}

EXPORT int32_t GetNextDBStackDeliveryEvent(P(int32_t) a0) { return pop(EV_DB_STACK_DELIVERY, a0); }

EXPORT int32_t GetNextDBHoseETotalsEventEx(P(int32_t) a0, P(double) a1, P(double) a2, P(double) a3,
	P(double) a4, P(int32_t) a5, P(int32_t) a6, P(int32_t) a7, P(int32_t) a8, S a9, P(int32_t) a10,
	P(int32_t) a11, S a12, P(int32_t) a13, S a14)
{
	return pop(EV_DB_HOSE_ETOTALS, a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14);
}

EXPORT int32_t GetNextDBTriggerEvent(P(int32_t) a0, P(int32_t) a1) { return pop(EV_DB_TRIGGER, a0, a1); }
EXPORT int32_t GetNextDBAttendantLogonEvent(P(int32_t) a0, P(int32_t) a1)
{
	return pop(EV_DB_ATTENDANT_LOGON, a0, a1);
}
EXPORT int32_t GetNextDBAttendantLogoffEvent(P(int32_t) a0) { return pop(EV_DB_ATTENDANT_LOGOFF, a0); }
EXPORT int32_t GetNextZeroDeliveryEvent(P(int32_t) a0, P(int32_t) a1, P(int32_t) a2, P(int32_t) a3)
{
	return pop(EV_ZERO_DELIVERY, a0, a1, a2, a3);
}
EXPORT int32_t GetNextZBPanIDEvent(P(int32_t) a0, P(int64_t) a1) { return pop(EV_ZB_PANID, a0, a1); }

EXPORT int32_t GetNextZB2GStatusEvent(P(int32_t) a0, P(int64_t) a1, P(int16_t) a2, P(int16_t) a3,
	P(int64_t) a4, P(int16_t) a5, P(int16_t) a6, P(int16_t) a7)
{
	return pop(EV_ZB2G_STATUS, a0, a1, a2, a3, a4, a5, a6, a7);
}

EXPORT int32_t GetNextCardReadEvent(P(int32_t) a0, P(int32_t) a1, S a2, P(int32_t) a3, P(int16_t) a4,
	P(int32_t) a5, P(int64_t) a6, P(double) a7)
{
	return pop(EV_CARD_READ, a0, a1, a2, a3, a4, a5, a6, a7);
}

EXPORT int32_t GetNextLogEventEvent(P(int32_t) a0, P(int16_t) a1, P(int32_t) a2, P(int32_t) a3, S a4,
	P(int16_t) a5, P(int16_t) a6, S a7, P(double) a8, P(double) a9, P(int32_t) a10, P(int32_t) a11,
	P(double) a12, P(double) a13, P(double) a14, P(double) a15, P(double) a16, P(double) a17)
{
	return pop(EV_LOG_EVENT, a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15,
		a16, a17);
}

EXPORT int32_t GetNextSaleItemEvent(P(int32_t) a0, P(int32_t) a1, P(int32_t) a2, S a3, P(int64_t) a4,
	P(int32_t) a5, S a6, S a7, P(int32_t) a8, P(int32_t) a9, S a10, P(int32_t) a11, P(int32_t) a12,
	S a13, P(int64_t) a14, P(int32_t) a15, P(int32_t) a16, S a17, P(int64_t) a18, P(int16_t) a19,
	P(double) a20, P(double) a21, P(double) a22, P(double) a23, P(int32_t) a24, P(int32_t) a25,
	P(int16_t) a26, P(int16_t) a27, S a28, S a29, S a30, S a31, P(int16_t) a32)
{
	return pop(EV_SALE_ITEM, a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15,
		a16, a17, a18, a19, a20, a21, a22, a23, a24, a25, a26, a27, a28, a29, a30, a31, a32);
}

EXPORT int32_t GetNextSerialPortEvent(P(int32_t) a0, P(int32_t) a1, P(int16_t) a2, P(int16_t) a3, S a4)
{
	return pop(EV_SERIAL_PORT, a0, a1, a2, a3, a4);
}

EXPORT int32_t GetNextZBEvent(P(int32_t) a0, P(int32_t) a1, P(int64_t) a2, P(int16_t) a3,
	P(int16_t) a4, S a5)
{
	return pop(EV_ZB, a0, a1, a2, a3, a4, a5);
}

EXPORT int32_t GetNextUVEEvent(P(int32_t) a0, P(int32_t) a1, P(int32_t) a2, P(int32_t) a3, S a4)
{
	return pop(EV_UVE, a0, a1, a2, a3, a4);
}

EXPORT int32_t GetNextZBStatusEvent(P(int32_t) a0, P(int32_t) a1, P(int64_t) a2, P(int16_t) a3,
	P(int16_t) a4, P(int16_t) a5)
{
	return pop(EV_ZB_STATUS, a0, a1, a2, a3, a4, a5);
}

/* ---- grades ---- */

static int set_grade(int32_t id, int32_t number, u16 *name, u16 *shortName, u16 *code, int16_t type)
{
	Grade *g;

	CHECK();
	if ((g = grades_get(id)) == NULL)
		return ERR_FULL;
	g->number = number;
	wset(g->name, name);
	wset(g->shortName, shortName);
	wset(g->code, code);
	g->type = type;
	trigger(T_GRADE, id);
	return OK;
}

EXPORT int32_t SetGradeProperties(int32_t id, int32_t number, u16 *name, u16 *shortName, u16 *code)
{
	return set_grade(id, number, name, shortName, code, 0);
}

EXPORT int32_t SetGradePropertiesEx(int32_t id, int32_t number, u16 *name, u16 *shortName, u16 *code,
	int16_t type)
{
	return set_grade(id, number, name, shortName, code, type);
}

EXPORT int32_t SetGradePrice(int32_t id, int16_t level, double price)
{
	Grade *g;

	CHECK();
	if ((g = grades_find(id)) == NULL)
		return ERR_INVALID_ID;
	if (level < 1 || level > 2)
		return ERR_INVALID_STATE;
	g->price[level - 1] = price;
	trigger(T_GRADE, id);
	return OK;
}

EXPORT int32_t DeleteGrade(int32_t id) { DELETE(T_GRADE, grades); }

/* ---- tanks ---- */

static int set_tank(int32_t id, int32_t number, u16 *name, int32_t gradeID, int16_t type,
	double capacity, double diameter, double theoVolume, double gaugeVolume, double tcVolume,
	double ullage, double temperature, double level, double waterVolume, double waterLevel,
	int32_t gaugeID, int16_t probeNo, int32_t alarmsMask)
{
	Tank *t;

	CHECK();
	if ((t = tanks_get(id)) == NULL)
		return ERR_FULL;
	*t = (Tank){ id, number, gradeID, gaugeID, alarmsMask, { 0 }, type, probeNo, 1, capacity,
		diameter, theoVolume, gaugeVolume, tcVolume, ullage, temperature, level, waterVolume,
		waterLevel };
	wset(t->name, name);
	trigger(T_TANK, id);
	push_tank(t);
	return OK;
}

EXPORT int32_t SetTankProperties(int32_t id, int32_t number, u16 *name, int32_t gradeID, int16_t type,
	double capacity, double diameter, double theoVolume, double gaugeVolume, double tcVolume,
	double ullage, double temperature, double level, double waterVolume, double waterLevel,
	int32_t gaugeID, int16_t probeNo)
{
	return set_tank(id, number, name, gradeID, type, capacity, diameter, theoVolume, gaugeVolume,
		tcVolume, ullage, temperature, level, waterVolume, waterLevel, gaugeID, probeNo, 0);
}

EXPORT int32_t SetTankPropertiesEx(int32_t id, int32_t number, u16 *name, int32_t gradeID,
	int16_t type, double capacity, double diameter, double theoVolume, double gaugeVolume,
	double tcVolume, double ullage, double temperature, double level, double waterVolume,
	double waterLevel, int32_t gaugeID, int16_t probeNo, int32_t alarmsMask)
{
	return set_tank(id, number, name, gradeID, type, capacity, diameter, theoVolume, gaugeVolume,
		tcVolume, ullage, temperature, level, waterVolume, waterLevel, gaugeID, probeNo, alarmsMask);
}

EXPORT int32_t DeleteTank(int32_t id) { DELETE(T_TANK, tanks); }

static void gauge(Tank *t, double volume)
{
	t->gaugeVolume = volume;
	t->tcVolume = volume;
	t->ullage = t->capacity - volume;
	t->level = (t->capacity > 0.0) ? t->diameter * volume / t->capacity : 0.0;
	t->waterLevel = (t->capacity > 0.0) ? t->diameter * t->waterVolume / t->capacity : 0.0;
	push_tank(t);
}

EXPORT int32_t TankDrop(int32_t id, double volume, double dropDT, u16 *terminal, u16 *documentType,
	double documentDT, u16 *documentFolio, double pemexVolume)
{
	Tank *t;

	(void)dropDT; (void)terminal; (void)documentType; (void)documentDT; (void)documentFolio;
	(void)pemexVolume;
	CHECK();
	if ((t = tanks_find(id)) == NULL)
		return ERR_INVALID_ID;
	t->theoVolume += volume;
	gauge(t, t->gaugeVolume + volume);
	return OK;
}

EXPORT int32_t ReadAllTanks(void)
{
	CHECK();
	for (int k = 0; k < tanks_n; k++)
		push_tank(&tanks[k]);
	return OK;
}

EXPORT int32_t GetTankSummaryEx(int32_t id, P(int32_t) number, S name, P(int32_t) gradeID,
	P(int32_t) gradeNumber, S gradeName, S gradeShortName, S gradeCode, P(int16_t) type,
	P(double) capacity, P(double) diameter, P(double) theoVolume, P(double) gaugeVolume,
	P(double) tcVolume, P(double) ullage, P(double) temperature, P(double) level,
	P(double) waterVolume, P(double) waterLevel, P(int32_t) gaugeID, P(int16_t) probeNo,
	P(int16_t) state, P(int32_t) alarmsMask)
{
	Tank *t;
	Grade *g;

	CHECK();
	if ((t = tanks_find(id)) == NULL)
		return ERR_INVALID_ID;
	g = grades_find(t->gradeID);
	*number = t->number;
	*name = bstr(t->name);
	*gradeID = t->gradeID;
	*gradeNumber = g ? g->number : 0;
	*gradeName = bstr(g ? g->name : EMPTY);
	*gradeShortName = bstr(g ? g->shortName : EMPTY);
	*gradeCode = bstr(g ? g->code : EMPTY);
	*type = t->type;
	*capacity = t->capacity;
	*diameter = t->diameter;
	*theoVolume = t->theoVolume;
	*gaugeVolume = t->gaugeVolume;
	*tcVolume = t->tcVolume;
	*ullage = t->ullage;
	*temperature = t->temperature;
	*level = t->level;
	*waterVolume = t->waterVolume;
	*waterLevel = t->waterLevel;
	*gaugeID = t->gaugeID;
	*probeNo = t->probeNo;
	*state = t->state;
	*alarmsMask = t->alarmsMask;
	return OK;
}

/* ---- pumps ---- */

static int set_pump(int32_t id, int32_t number, u16 *name, int16_t physicalNumber, int16_t side,
	int16_t address, int16_t priceLevel1, int16_t priceLevel2, int16_t priceFormat,
	int16_t volumeFormat, int16_t valueFormat, int16_t type, int32_t portID, int32_t attendantID,
	int16_t authMode, int16_t stackMode, int16_t prepayAllowed, int16_t preauthAllowed)
{
	Pump *p = pumps_find(id);

	CHECK();
	if (p == NULL) {
		if ((p = pumps_get(id)) == NULL)
			return ERR_FULL;
		p->state = PS_IDLE;
		p->reservedFor = RS_NONE;
		p->reservedBy = -1;
		p->hoseID = -1;
		p->cardClientID = -1;
		p->lockedBy = -1;
		p->priceLevel = 1;
		p->tag = -1;
	}
	p->number = number;
	wset(p->name, name);
	p->physicalNumber = physicalNumber;
	p->side = side;
	p->address = address;
	p->priceLevel1 = priceLevel1;
	p->priceLevel2 = priceLevel2;
	p->priceFormat = priceFormat;
	p->volumeFormat = volumeFormat;
	p->valueFormat = valueFormat;
	p->type = type;
	p->portID = portID;
	p->attendantID = attendantID;
	p->authMode = authMode;
	p->stackMode = stackMode;
	p->prepayAllowed = prepayAllowed;
	p->preauthAllowed = preauthAllowed;
	trigger(T_PUMP, id);
	push_pump(p);
	return OK;
}

EXPORT int32_t SetPumpProperties(int32_t id, int32_t number, u16 *name, int16_t physicalNumber,
	int16_t side, int16_t address, int16_t priceLevel1, int16_t priceLevel2, int16_t priceFormat,
	int16_t volumeFormat, int16_t valueFormat, int16_t type, int32_t portID, int32_t attendantID,
	int16_t authMode, int16_t stackMode, int16_t prepayAllowed, int16_t preauthAllowed)
{
	return set_pump(id, number, name, physicalNumber, side, address, priceLevel1, priceLevel2,
		priceFormat, volumeFormat, valueFormat, type, portID, attendantID, authMode, stackMode,
		prepayAllowed, preauthAllowed);
}

EXPORT int32_t SetPumpPropertiesEx(int32_t id, int32_t number, u16 *name, int16_t physicalNumber,
	int16_t side, int16_t address, int16_t priceLevel1, int16_t priceLevel2, int16_t priceFormat,
	int16_t volumeFormat, int16_t valueFormat, int16_t type, int32_t portID, int32_t attendantID,
	int16_t authMode, int16_t stackMode, int16_t prepayAllowed, int16_t preauthAllowed,
	int32_t slotZigBeeID, int32_t muxSlotZigBeeID, int16_t priceControl, int16_t hasPreset)
{
	(void)slotZigBeeID; (void)muxSlotZigBeeID; (void)priceControl; (void)hasPreset;
	return set_pump(id, number, name, physicalNumber, side, address, priceLevel1, priceLevel2,
		priceFormat, volumeFormat, valueFormat, type, portID, attendantID, authMode, stackMode,
		prepayAllowed, preauthAllowed);
}

EXPORT int32_t DeletePump(int32_t id) { DELETE(T_PUMP, pumps); }

EXPORT int32_t GetPumpProperties(int32_t id, P(int32_t) number, S name, P(int16_t) physicalNumber,
	P(int16_t) side, P(int16_t) address, P(int16_t) priceLevel1, P(int16_t) priceLevel2,
	P(int16_t) priceFormat, P(int16_t) volumeFormat, P(int16_t) valueFormat, P(int16_t) type,
	P(int32_t) portID, P(int32_t) attendantID, P(int16_t) authMode, P(int16_t) stackMode,
	P(int16_t) prepayAllowed, P(int16_t) preauthAllowed)
{
	Pump *p;

	CHECK();
	if ((p = pumps_find(id)) == NULL)
		return ERR_INVALID_ID;
	*number = p->number;
	*name = bstr(p->name);
	*physicalNumber = p->physicalNumber;
	*side = p->side;
	*address = p->address;
	*priceLevel1 = p->priceLevel1;
	*priceLevel2 = p->priceLevel2;
	*priceFormat = p->priceFormat;
	*volumeFormat = p->volumeFormat;
	*valueFormat = p->valueFormat;
	*type = p->type;
	*portID = p->portID;
	*attendantID = p->attendantID;
	*authMode = p->authMode;
	*stackMode = p->stackMode;
	*prepayAllowed = p->prepayAllowed;
	*preauthAllowed = p->preauthAllowed;
	return OK;
}

EXPORT int32_t GetPumpStatusEx2(int32_t id, P(int32_t) number, S name, P(int32_t) physicalNumber,
	P(int16_t) state, P(int16_t) reservedFor, P(int32_t) reservedBy, P(int32_t) hoseID,
	P(int32_t) hoseNumber, P(int32_t) hosePhysicalNumber, P(int32_t) gradeID, P(int32_t) gradeNumber,
	S gradeName, S shortGradeName, P(int16_t) priceLevel, P(double) price, P(double) volume,
	P(double) value, P(int16_t) stackSize, P(int64_t) tag, P(int32_t) attendantID,
	P(int32_t) attendantNumber, S attendantName, P(int64_t) attendantTag, P(int32_t) cardClientID,
	P(int32_t) cardClientNumber, S cardClientName, P(int64_t) cardClientTag, P(double) flowRate,
	P(double) peakFlowRate)
{
	Pump *p;
	Hose *h;
	Grade *g;

	CHECK();
	if ((p = pumps_find(id)) == NULL)
		return ERR_INVALID_ID;
	h = hoses_find(p->hoseID);
	g = hose_grade(h);
	*number = p->number;
	*name = bstr(p->name);
	*physicalNumber = p->physicalNumber;
	*state = p->state;
	*reservedFor = p->reservedFor;
	*reservedBy = p->reservedBy;
	*hoseID = h ? h->id : -1;
	*hoseNumber = h ? h->number : 0;
	*hosePhysicalNumber = h ? h->physicalNumber : 0;
	*gradeID = g ? g->id : -1;
	*gradeNumber = g ? g->number : 0;
	*gradeName = bstr(g ? g->name : EMPTY);
	*shortGradeName = bstr(g ? g->shortName : EMPTY);
	*priceLevel = p->priceLevel;
	*price = p->price;
	*volume = p->volume;
	*value = p->value;
	*stackSize = stack_size(p->id);
	*tag = p->tag;
	*attendantID = p->attendantID;
	*attendantNumber = rec_int(T_ATTENDANT, p->attendantID, 1, 0);
	*attendantName = bstr(rec_str(T_ATTENDANT, p->attendantID, 2));
	*attendantTag = rec_tag(T_ATTENDANT, p->attendantID, 5);
	*cardClientID = p->cardClientID;
	*cardClientNumber = rec_int(T_CARD_CLIENT, p->cardClientID, 1, 0);
	*cardClientName = bstr(rec_str(T_CARD_CLIENT, p->cardClientID, 2));
	*cardClientTag = rec_tag(T_CARD_CLIENT, p->cardClientID, 3);
	*flowRate = p->flowRate;
	*peakFlowRate = p->peakFlowRate;
	return OK;
}

/* ---- hoses ---- */

static int set_hose(int32_t id, int32_t number, int32_t pumpID, int32_t tankID,
	int32_t physicalNumber, double theoValue, double theoVolume, double elecValue,
	double elecVolume, int16_t uveAntenna, double price1, double price2, int16_t enabled)
{
	Hose *h;

	CHECK();
	if ((h = hoses_get(id)) == NULL)
		return ERR_FULL;
	*h = (Hose){ id, number, pumpID, tankID, physicalNumber, theoValue, theoVolume, elecValue,
		elecVolume, { price1, price2 }, uveAntenna, enabled };
	trigger(T_HOSE, id);
	return OK;
}

EXPORT int32_t SetHoseProperties(int32_t id, int32_t number, int32_t pumpID, int32_t tankID,
	int32_t physicalNumber, double theoValue, double theoVolume, double elecValue, double elecVolume)
{
	return set_hose(id, number, pumpID, tankID, physicalNumber, theoValue, theoVolume, elecValue,
		elecVolume, 0, 0.0, 0.0, 1);
}

EXPORT int32_t SetHosePropertiesEx(int32_t id, int32_t number, int32_t pumpID, int32_t tankID,
	int32_t physicalNumber, double theoValue, double theoVolume, double elecValue, double elecVolume,
	int16_t uveAntenna)
{
	return set_hose(id, number, pumpID, tankID, physicalNumber, theoValue, theoVolume, elecValue,
		elecVolume, uveAntenna, 0.0, 0.0, 1);
}

EXPORT int32_t SetHosePropertiesEx2(int32_t id, int32_t number, int32_t pumpID, int32_t tankID,
	int32_t physicalNumber, double theoValue, double theoVolume, double elecValue, double elecVolume,
	int16_t uveAntenna, double price1, double price2, int16_t enabled)
{
	return set_hose(id, number, pumpID, tankID, physicalNumber, theoValue, theoVolume, elecValue,
		elecVolume, uveAntenna, price1, price2, enabled);
}

EXPORT int32_t SetHosePrices(int32_t id, int16_t durationType, int16_t priceType, double price1,
	double price2)
{
	Hose *h;

	(void)durationType; (void)priceType;
	CHECK();
	if ((h = hoses_find(id)) == NULL)
		return ERR_INVALID_ID;
	h->price[0] = price1;
	h->price[1] = price2;
	trigger(T_HOSE, id);
	return OK;
}

EXPORT int32_t SetHoseETotals(int32_t id, double volume, double value)
{
	Hose *h;

	CHECK();
	if ((h = hoses_find(id)) == NULL)
		return ERR_INVALID_ID;
	h->elecVolume = volume;
	h->elecValue = value;
	trigger(T_HOSE, id);
	return OK;
}

EXPORT int32_t DeleteHose(int32_t id) { DELETE(T_HOSE, hoses); }

EXPORT int32_t GetPumpHosesCount(int32_t id, P(int32_t) count)
{
	CHECK();
	if (pumps_find(id) == NULL)
		return ERR_INVALID_ID;
	*count = 0;
	for (int k = 0; k < hoses_n; k++)
		if (hoses[k].pumpID == id)
			(*count)++;
	return OK;
}

EXPORT int32_t GetPumpHoseByNumber(int32_t id, int32_t number, P(int32_t) hoseID)
{
	Hose *h;

	CHECK();
	if ((h = pump_hose(id, number)) == NULL)
		return ERR_INVALID_ID;
	*hoseID = h->id;
	return OK;
}

EXPORT int32_t GetHoseSummary(int32_t id, P(int32_t) number, P(int32_t) physicalNumber,
	P(int32_t) pumpID, P(int32_t) pumpNumber, S pumpName, P(int32_t) tankID, P(int32_t) tankNumber,
	S tankName, P(int32_t) gradeID, P(int32_t) gradeNumber, S gradeName, S gradeShortName,
	S gradeCode, P(double) theoValue, P(double) theoVolume, P(double) elecValue,
	P(double) elecVolume)
{
	Hose *h;
	Pump *p;
	Tank *t;
	Grade *g;

	CHECK();
	if ((h = hoses_find(id)) == NULL)
		return ERR_INVALID_ID;
	p = pumps_find(h->pumpID);
	t = tanks_find(h->tankID);
	g = hose_grade(h);
	*number = h->number;
	*physicalNumber = h->physicalNumber;
	*pumpID = h->pumpID;
	*pumpNumber = p ? p->number : 0;
	*pumpName = bstr(p ? p->name : EMPTY);
	*tankID = h->tankID;
	*tankNumber = t ? t->number : 0;
	*tankName = bstr(t ? t->name : EMPTY);
	*gradeID = g ? g->id : -1;
	*gradeNumber = g ? g->number : 0;
	*gradeName = bstr(g ? g->name : EMPTY);
	*gradeShortName = bstr(g ? g->shortName : EMPTY);
	*gradeCode = bstr(g ? g->code : EMPTY);
	*theoValue = h->theoValue;
	*theoVolume = h->theoVolume;
	*elecValue = h->elecValue;
	*elecVolume = h->elecVolume;
	return OK;
}

/* ---- pump operations ---- */

static Pump *live_pump(int id, int *res)
{
	Pump *p = NULL;

	if ((*res = connection()) == OK && (p = pumps_find(id)) == NULL)
		*res = ERR_INVALID_ID;
	return p;
}

/* A new sale starts from zero. */
static void start_sale(Pump *p)
{
	p->volume = 0.0;
	p->value = 0.0;
	p->flowRate = 0.0;
	p->peakFlowRate = 0.0;
}

/* Authorises an idle or calling pump for the hoses of a mask (one bit a hose number), with a
 * limit (0 for none), price and tag or attendant. */
static int authorise(Pump *p, short hoseMask, short limitType, double limit, short priceLevel,
	double price)
{
	if (p->state == PS_CALLING) {
		start_sale(p);
		p->state = PS_STARTING;
	} else if (p->state == PS_IDLE) {
		p->state = PS_AUTHORISED;
	} else {
		return ERR_INVALID_STATE;
	}
	p->hoseMask = hoseMask;
	p->limitType = limitType;
	p->limit = limit;
	p->priceLevel = (priceLevel == 2) ? 2 : 1;
	p->fixedPrice = price;
	push_pump(p);
	return OK;
}

#define PUMP_OP(name, ...) EXPORT int32_t name(int32_t id) { int res; Pump *p = live_pump(id, &res); \
	if (p == NULL) { return res; } __VA_ARGS__ }

PUMP_OP(Authorise, return authorise(p, 0xFF, VALUE_PRESET, 0.0, 1, 0.0);)

EXPORT int32_t LoadPreset(int32_t id, int16_t limitType, double value, int16_t hose, int16_t priceLevel)
{
	int res;
	Pump *p = live_pump(id, &res);

	return p ? authorise(p, hose, limitType, value, priceLevel, 0.0) : res;
}

EXPORT int32_t LoadPresetWithPrice(int32_t id, int16_t limitType, double value, int16_t hose,
	int16_t priceLevel, double price)
{
	int res;
	Pump *p = live_pump(id, &res);

	return p ? authorise(p, hose, limitType, value, priceLevel, price) : res;
}

EXPORT int32_t TagAuthorise(int32_t id, int64_t tag, int16_t limitType, double value, int16_t hose,
	int16_t priceLevel)
{
	int res;
	Pump *p = live_pump(id, &res);

	if (p == NULL)
		return res;
	p->tag = tag;
	return authorise(p, hose, limitType, value, priceLevel, 0.0);
}

EXPORT int32_t AttendantAuthorise(int32_t id, int32_t attendantID)
{
	int res;
	Pump *p = live_pump(id, &res);

	if (p == NULL)
		return res;
	p->attendantID = attendantID;
	return authorise(p, 0xFF, VALUE_PRESET, 0.0, 1, 0.0);
}

PUMP_OP(CancelAuthorise,
	if (p->state != PS_AUTHORISED) return ERR_PUMP_NOT_AUTHORISED;
	p->state = PS_IDLE; push_pump(p); return OK;)

PUMP_OP(TempStop,
	if (p->state != PS_STARTING && p->state != PS_DELIVERING && p->state != PS_BUSY)
		return ERR_INVALID_STATE;
	p->state = PS_STOPPED; push_pump(p); return OK;)

PUMP_OP(ReAuthorise,
	if (p->state != PS_STOPPED) return ERR_INVALID_STATE;
	p->state = PS_DELIVERING; push_pump(p); return OK;)

PUMP_OP(EnablePump, p->state = PS_IDLE; push_pump(p); return OK;)
PUMP_OP(DisablePump, p->state = PS_UNAVAILABLE; push_pump(p); return OK;)

static int reserve(int32_t id, short kind)
{
	int res;
	Pump *p = live_pump(id, &res);

	if (p == NULL)
		return res;
	if (p->reservedFor != RS_NONE && p->reservedBy != client_id)
		return ERR_INVALID_STATE;
	p->reservedFor = kind;
	p->reservedBy = client_id;
	push_pump(p);
	return OK;
}

static int reserved_authorise(int32_t id, short kind, short authorised, short hose, short limitType,
	double value, short priceLevel)
{
	int res;
	Pump *p = live_pump(id, &res);

	if (p == NULL)
		return res;
	if (p->reservedFor != kind || p->reservedBy != client_id)
		return ERR_NOT_RESERVED;
	p->reservedFor = authorised;
	return authorise(p, hose, limitType, value, priceLevel, 0.0);
}

static int cancel_reserve(int32_t id)
{
	int res;
	Pump *p = live_pump(id, &res);

	if (p == NULL)
		return res;
	if (p->reservedFor == RS_NONE)
		return ERR_NOT_RESERVED;
	p->reservedFor = RS_NONE;
	p->reservedBy = -1;
	if (p->state == PS_AUTHORISED)
		p->state = PS_IDLE;
	push_pump(p);
	return OK;
}

EXPORT int32_t PrepayReserve(int32_t id) { return reserve(id, RS_PREPAY); }
EXPORT int32_t PreauthReserve(int32_t id) { return reserve(id, RS_PREAUTH); }
EXPORT int32_t PrepayCancel(int32_t id) { return cancel_reserve(id); }
EXPORT int32_t PreauthCancel(int32_t id) { return cancel_reserve(id); }

EXPORT int32_t PrepayAuthorise(int32_t id, int16_t limitType, double value, int16_t hose,
	int16_t priceLevel)
{
	return reserved_authorise(id, RS_PREPAY, RS_FC_PREPAY, hose, limitType, value, priceLevel);
}

EXPORT int32_t PreauthAuthorise(int32_t id, int16_t limitType, double value, int16_t hose,
	int16_t priceLevel)
{
	return reserved_authorise(id, RS_PREAUTH, RS_FC_PREAUTH, hose, limitType, value, priceLevel);
}

EXPORT int32_t PaymentReserve(int32_t id, int32_t termID, u16 *termHash)
{
	(void)termID; (void)termHash;
	return reserve(id, RS_PAYMENT);
}

EXPORT int32_t PaymentCancel(int32_t id, int32_t termID, u16 *termHash)
{
	(void)termID; (void)termHash;
	return cancel_reserve(id);
}

EXPORT int32_t PaymentAuthorise(int32_t id, int32_t termID, u16 *termHash, int32_t attendantID,
	int64_t attendantTag, int32_t cardClientID, int64_t cardClientTag, int16_t authType,
	int64_t extTag, int16_t gradeType, int16_t priceType, int16_t priceLevel, double price,
	int16_t presetType, double value, int16_t hose, double odometer, double odometer2, u16 *plate,
	u16 *extTransactionID, u16 *driverID, u16 *authorisationID)
{
	int res;
	Pump *p = live_pump(id, &res);

	(void)termID; (void)termHash; (void)attendantTag; (void)cardClientTag; (void)authType;
	(void)extTag; (void)gradeType; (void)priceType; (void)odometer; (void)odometer2;
	(void)plate; (void)extTransactionID; (void)driverID; (void)authorisationID;
	if (p == NULL)
		return res;
	if (p->reservedFor != RS_PAYMENT || p->reservedBy != client_id)
		return ERR_NOT_RESERVED;
	p->reservedFor = RS_FC_PAYMENT;
	p->attendantID = attendantID;
	p->cardClientID = cardClientID;
	return authorise(p, hose, presetType, value, priceLevel, price);
}

static int32_t stop_one(int32_t id)
{
	Pump *p = pumps_find(id);

	if (p->state == PS_STARTING || p->state == PS_DELIVERING || p->state == PS_BUSY) {
		p->state = PS_STOPPED;
		push_pump(p);
	}
	return OK;
}

static int32_t stop_if_idle_one(int32_t id)
{
	Pump *p = pumps_find(id);

	if (p->state == PS_IDLE || p->state == PS_CALLING) {
		p->state = PS_UNAVAILABLE;
		push_pump(p);
	}
	return OK;
}

static int all(int32_t (*op)(int32_t))
{
	CHECK();
	for (int k = 0; k < pumps_n; k++)
		op(pumps[k].id);
	return OK;
}

EXPORT int32_t AllStop(void) { return all(stop_one); }
EXPORT int32_t AllStopIfIdle(void) { return all(stop_if_idle_one); }
EXPORT int32_t AllAuthorise(void) { return all(Authorise); }
EXPORT int32_t AllReAuthorise(void) { return all(ReAuthorise); }

EXPORT int32_t GetDensity(int32_t id, P(double) density)
{
	int res;
	Pump *p = live_pump(id, &res);

	if (p == NULL)
		return res;
	*density = p->density;
	return OK;
}

/* ---- attendants on pumps ---- */

EXPORT int32_t AttendantLogon(int32_t id, int32_t pumpID)
{
	int res;
	Pump *p = live_pump(pumpID, &res);

	if (p == NULL)
		return res;
	p->attendantID = id;
	push(EV_DB_ATTENDANT_LOGON, "ii", id, pumpID);
	push_pump(p);
	return OK;
}

EXPORT int32_t AttendantLogoff(int32_t id)
{
	CHECK();
	for (int k = 0; k < pumps_n; k++)
		if (pumps[k].attendantID == id) {
			pumps[k].attendantID = -1;
			push_pump(&pumps[k]);
		}
	push(EV_DB_ATTENDANT_LOGOFF, "i", id);
	return OK;
}

/* ---- sales and deliveries ---- */

static double hose_price(Pump *p, Hose *h)
{
	Grade *g = hose_grade(h);
	int level = (p->priceLevel == 2) ? 1 : 0;

	if (h == NULL)
		return p->price;
	if (p->fixedPrice > 0.0)
		return p->fixedPrice;
	if (h->price[level] > 0.0)
		return h->price[level];
	return g ? g->price[level] : 0.0;
}

static void push_log_delivery(Delivery *d)
{
	push(EV_DB_LOG_DELIVERY, "iihhdhdddiid", d->id, d->hoseID, (int)d->state, (int)d->type,
		d->volume, (int)d->priceLevel, d->price, d->value, d->volume2, d->reservedBy,
		d->attendantID, d->completedDT);
}

/* The hose goes back (or a stopped sale is ended): the sale becomes a delivery. */
static int complete_sale(Pump *p)
{
	Hose *h = hoses_find(p->hoseID);
	Tank *t = h ? tanks_find(h->tankID) : NULL;
	Grade *g = hose_grade(h);
	Delivery *d;

	if (h == NULL)
		return ERR_NO_HOSE;
	if (p->volume <= 0.0) {
		push(EV_ZERO_DELIVERY, "iiii", p->id, p->number, h->id, h->number);
	} else {
		while (deliveries_find(next_delivery_id) != NULL)
			next_delivery_id++;
		if ((d = deliveries_get(next_delivery_id++)) == NULL)
			return ERR_FULL;
		d->hoseID = h->id;
		d->state = DS_CURRENT;
		d->type = (p->reservedFor == RS_FC_PREPAY) ?
			((p->limit > 0.0 && p->value < p->limit - 0.005) ? DT_REFUND : DT_PREPAY) :
			(p->reservedFor == RS_FC_PREAUTH || p->reservedFor == RS_FC_PAYMENT) ? DT_PREAUTH : DT_POSTPAY;
		d->volume = p->volume;
		d->priceLevel = p->priceLevel;
		d->price = p->price;
		d->value = p->value;
		d->completedDT = now_oa();
		d->lockedBy = -1;
		d->reservedBy = p->reservedBy;
		d->attendantID = p->attendantID;
		d->cardClientID = p->cardClientID;
		d->tag = p->tag;
		d->peakFlowRate = p->peakFlowRate;
		d->oldVolumeETot = h->elecVolume;
		d->oldValueETot = h->elecValue;
		h->elecVolume += p->volume;
		h->elecValue += p->value;
		h->theoVolume += p->volume;
		h->theoValue += p->value;
		d->newVolumeETot = h->elecVolume;
		d->newValueETot = h->elecValue;
		push_delivery(d);
		push_log_delivery(d);
		push(EV_DB_HOSE_ETOTALS, "iddddiiiisiisis", h->id, p->volume, p->value, h->elecVolume,
			h->elecValue, h->number, h->physicalNumber, p->id, p->number, p->name,
			t ? t->id : -1, t ? t->number : 0, t ? t->name : EMPTY, g ? g->id : -1,
			g ? g->name : EMPTY);
		if (t != NULL) {
			t->theoVolume -= p->volume;
			gauge(t, t->gaugeVolume - p->volume);
		}
	}
	p->state = PS_IDLE;
	p->hoseID = -1;
	p->reservedFor = RS_NONE;
	p->reservedBy = -1;
	p->flowRate = 0.0;
	p->limit = 0.0;
	p->fixedPrice = 0.0;
	p->tag = -1;
	p->cardClientID = -1;
	push_pump(p);
	return OK;
}

PUMP_OP(TerminateDelivery,
	if (p->state != PS_STOPPED) return ERR_INVALID_STATE;
	return complete_sale(p);)

static Delivery *pump_delivery(int pumpID, int index)
{
	for (int k = 0; k < deliveries_n; k++) {
		Hose *h = hoses_find(deliveries[k].hoseID);
		if (h != NULL && h->pumpID == pumpID && deliveries[k].state != DS_CLEARED && index-- == 0)
			return &deliveries[k];
	}
	return NULL;
}

PUMP_OP(StackCurrentDelivery,
	for (int k = 0; k < deliveries_n; k++) {
		Delivery *d = &deliveries[k];
		Hose *h = hoses_find(d->hoseID);
		if (h != NULL && h->pumpID == id && d->state == DS_CURRENT) {
			d->state = DS_STACKED;
			push_delivery(d);
			push(EV_DB_STACK_DELIVERY, "i", d->id);
			push_pump(p);
			return OK;
		}
	}
	return ERR_INVALID_STATE;)

/* Index counts the pump's deliveries that are not cleared, oldest first, from 0. */
EXPORT int32_t GetPumpDeliveryPropertiesEx(int32_t id, int16_t index, P(int32_t) deliveryID,
	P(int16_t) type, P(int16_t) state, P(int32_t) hoseID, P(int16_t) hoseNumber, P(int32_t) gradeID,
	S gradeName, S shortGradeName, P(int16_t) priceLevel, P(double) price, P(double) volume,
	P(double) value, P(int32_t) lockedBy, P(int32_t) reservedBy, P(int32_t) age,
	P(double) completedDT, P(int32_t) attendantID, P(double) volumeETot, P(double) volume2ETot,
	P(double) valueETot, P(int64_t) tag)
{
	int res;
	Delivery *d;
	Hose *h;
	Grade *g;

	if (live_pump(id, &res) == NULL)
		return res;
	if ((d = pump_delivery(id, index)) == NULL)
		return ERR_INVALID_ID;
	h = hoses_find(d->hoseID);
	g = hose_grade(h);
	*deliveryID = d->id;
	*type = d->type;
	*state = d->state;
	*hoseID = d->hoseID;
	*hoseNumber = (int16_t)h->number;
	*gradeID = g ? g->id : -1;
	*gradeName = bstr(g ? g->name : EMPTY);
	*shortGradeName = bstr(g ? g->shortName : EMPTY);
	*priceLevel = d->priceLevel;
	*price = d->price;
	*volume = d->volume;
	*value = d->value;
	*lockedBy = d->lockedBy;
	*reservedBy = d->reservedBy;
	*age = d->age;
	*completedDT = d->completedDT;
	*attendantID = d->attendantID;
	*volumeETot = d->newVolumeETot;
	*volume2ETot = d->newVolume2ETot;
	*valueETot = d->newValueETot;
	*tag = d->tag;
	return OK;
}

EXPORT int32_t GetDeliveryPropertiesEx4(int32_t id, P(int32_t) hoseID, P(int16_t) state,
	P(int16_t) type, P(double) volume, P(int16_t) priceLevel, P(double) price, P(double) value,
	P(double) volume2, P(double) completedDT, P(int32_t) lockedBy, P(int32_t) reservedBy,
	P(int32_t) attendantID, P(int32_t) age, P(double) clearedDT, P(double) oldVolumeETot,
	P(double) oldVolume2ETot, P(double) oldValueETot, P(double) newVolumeETot,
	P(double) newVolume2ETot, P(double) newValueETot, P(int64_t) tag, P(int32_t) duration,
	P(int32_t) cardClientID, P(double) peakFlowRate)
{
	Delivery *d;

	CHECK();
	if ((d = deliveries_find(id)) == NULL)
		return ERR_INVALID_ID;
	*hoseID = d->hoseID;
	*state = d->state;
	*type = d->type;
	*volume = d->volume;
	*priceLevel = d->priceLevel;
	*price = d->price;
	*value = d->value;
	*volume2 = d->volume2;
	*completedDT = d->completedDT;
	*lockedBy = d->lockedBy;
	*reservedBy = d->reservedBy;
	*attendantID = d->attendantID;
	*age = d->age;
	*clearedDT = d->clearedDT;
	*oldVolumeETot = d->oldVolumeETot;
	*oldVolume2ETot = d->oldVolume2ETot;
	*oldValueETot = d->oldValueETot;
	*newVolumeETot = d->newVolumeETot;
	*newVolume2ETot = d->newVolume2ETot;
	*newValueETot = d->newValueETot;
	*tag = d->tag;
	*duration = d->duration;
	*cardClientID = d->cardClientID;
	*peakFlowRate = d->peakFlowRate;
	return OK;
}

static Delivery *live_delivery(int id, int *res)
{
	Delivery *d = NULL;

	if ((*res = connection()) == OK && (d = deliveries_find(id)) == NULL)
		*res = ERR_INVALID_ID;
	return d;
}

#define DELIVERY_OP(name, ...) EXPORT int32_t name(int32_t id) { int res; \
	Delivery *d = live_delivery(id, &res); if (d == NULL) { return res; } __VA_ARGS__ }

DELIVERY_OP(LockDelivery,
	if (d->lockedBy != -1 && d->lockedBy != client_id) return ERR_INVALID_STATE;
	d->lockedBy = client_id; push_delivery(d); return OK;)
DELIVERY_OP(UnlockDelivery,
	if (d->lockedBy != client_id) return ERR_NOT_LOCKED;
	d->lockedBy = -1; push_delivery(d); return OK;)
DELIVERY_OP(AckDeliveryDBLog, d->loggedDB = 1; return OK;)
DELIVERY_OP(AckDeliveryVolLog, d->loggedVol = 1; return OK;)

EXPORT int32_t ClearDelivery(int32_t id, int16_t type)
{
	int res;
	Delivery *d = live_delivery(id, &res);
	Hose *h;
	Pump *p;

	if (d == NULL)
		return res;
	if (d->lockedBy != client_id)
		return ERR_NOT_LOCKED;
	d->state = DS_CLEARED;
	d->type = type;
	d->clearedDT = now_oa();
	push_delivery(d);
	push(EV_DB_CLEAR_DELIVERY, "ihidi", d->id, (int)type, client_id, d->clearedDT, d->attendantID);
	h = hoses_find(d->hoseID);
	if (h != NULL && (p = pumps_find(h->pumpID)) != NULL)
		push_pump(p);
	return OK;
}

EXPORT int32_t LockAndClearDelivery(int32_t id, int16_t type)
{
	int res = LockDelivery(id);

	return (res != OK) ? res : ClearDelivery(id, type);
}

EXPORT int32_t SetDeliveryExt(int32_t id, u16 *plate, double odometer, double odometer2,
	u16 *extTransactionID, u16 *driverID, u16 *authID, int16_t authType)
{
	int res;
	Delivery *d = live_delivery(id, &res);

	if (d == NULL)
		return res;
	wset(d->plate, plate);
	d->odometer = odometer;
	d->odometer2 = odometer2;
	wset(d->extTransactionID, extTransactionID);
	wset(d->driverID, driverID);
	wset(d->authID, authID);
	d->authType = authType;
	trigger(T_DELIVERY, id);
	return OK;
}

static Delivery *set_delivery(int32_t id, int32_t hoseID, int16_t state, int16_t type, double volume,
	int16_t priceLevel, double price, double value, double volume2, double completedDT,
	int32_t lockedBy, int32_t reservedBy, int32_t attendantID, int32_t age)
{
	Delivery *d = deliveries_get(id);

	if (d == NULL)
		return NULL;
	d->hoseID = hoseID;
	d->state = state;
	d->type = type;
	d->volume = volume;
	d->priceLevel = priceLevel;
	d->price = price;
	d->value = value;
	d->volume2 = volume2;
	d->completedDT = completedDT;
	d->lockedBy = lockedBy;
	d->reservedBy = reservedBy;
	d->attendantID = attendantID;
	d->age = age;
	return d;
}

/* A written delivery is told of, and so is its pump, whose stack may have changed. */
static int delivery_set(Delivery *d)
{
	Hose *h;
	Pump *p;

	if (d == NULL)
		return ERR_FULL;
	trigger(T_DELIVERY, d->id);
	push_delivery(d);
	h = hoses_find(d->hoseID);
	if (h != NULL && (p = pumps_find(h->pumpID)) != NULL)
		push_pump(p);
	return OK;
}

EXPORT int32_t SetDeliveryProperties(int32_t id, int32_t hoseID, int16_t state, int16_t type,
	double volume, int16_t priceLevel, double price, double value, double volume2,
	double completedDT, int32_t lockedBy, int32_t reservedBy, int32_t attendantID, int32_t age)
{
	CHECK();
	return delivery_set(set_delivery(id, hoseID, state, type, volume, priceLevel, price, value,
		volume2, completedDT, lockedBy, reservedBy, attendantID, age));
}

EXPORT int32_t SetDeliveryPropertiesEx(int32_t id, int32_t hoseID, int16_t state, int16_t type,
	double volume, int16_t priceLevel, double price, double value, double volume2,
	double completedDT, int32_t lockedBy, int32_t reservedBy, int32_t attendantID, int32_t age,
	double clearedDT, double volumeETot, double volume2ETot, double valueETot, int64_t tag)
{
	Delivery *d;

	CHECK();
	d = set_delivery(id, hoseID, state, type, volume, priceLevel, price, value, volume2,
		completedDT, lockedBy, reservedBy, attendantID, age);
	if (d != NULL) {
		d->clearedDT = clearedDT;
		d->newVolumeETot = volumeETot;
		d->newVolume2ETot = volume2ETot;
		d->newValueETot = valueETot;
		d->tag = tag;
	}
	return delivery_set(d);
}

static int set_delivery3(Delivery *d, double clearedDT, double oldVolumeETot,
	double oldVolume2ETot, double oldValueETot, double newVolumeETot, double newVolume2ETot,
	double newValueETot, int64_t tag, int32_t duration, int32_t cardClientID, double peakFlowRate)
{
	if (d != NULL) {
		d->clearedDT = clearedDT;
		d->oldVolumeETot = oldVolumeETot;
		d->oldVolume2ETot = oldVolume2ETot;
		d->oldValueETot = oldValueETot;
		d->newVolumeETot = newVolumeETot;
		d->newVolume2ETot = newVolume2ETot;
		d->newValueETot = newValueETot;
		d->tag = tag;
		d->duration = duration;
		d->cardClientID = cardClientID;
		d->peakFlowRate = peakFlowRate;
	}
	return delivery_set(d);
}

EXPORT int32_t SetDeliveryPropertiesEx3(int32_t id, int32_t hoseID, int16_t state, int16_t type,
	double volume, int16_t priceLevel, double price, double value, double volume2,
	double completedDT, int32_t lockedBy, int32_t reservedBy, int32_t attendantID, int32_t age,
	double clearedDT, double oldVolumeETot, double oldVolume2ETot, double oldValueETot,
	double newVolumeETot, double newVolume2ETot, double newValueETot, int64_t tag,
	int32_t duration, int32_t cardClientID)
{
	CHECK();
	return set_delivery3(set_delivery(id, hoseID, state, type, volume, priceLevel, price, value,
		volume2, completedDT, lockedBy, reservedBy, attendantID, age), clearedDT, oldVolumeETot,
		oldVolume2ETot, oldValueETot, newVolumeETot, newVolume2ETot, newValueETot, tag, duration,
		cardClientID, 0.0);
}

EXPORT int32_t SetDeliveryPropertiesEx4(int32_t id, int32_t hoseID, int16_t state, int16_t type,
	double volume, int16_t priceLevel, double price, double value, double volume2,
	double completedDT, int32_t lockedBy, int32_t reservedBy, int32_t attendantID, int32_t age,
	double clearedDT, double oldVolumeETot, double oldVolume2ETot, double oldValueETot,
	double newVolumeETot, double newVolume2ETot, double newValueETot, int64_t tag,
	int32_t duration, int32_t cardClientID, double peakFlowRate)
{
	CHECK();
	return set_delivery3(set_delivery(id, hoseID, state, type, volume, priceLevel, price, value,
		volume2, completedDT, lockedBy, reservedBy, attendantID, age), clearedDT, oldVolumeETot,
		oldVolume2ETot, oldValueETot, newVolumeETot, newVolume2ETot, newValueETot, tag, duration,
		cardClientID, peakFlowRate);
}

EXPORT int32_t SetNextDeliveryID(int32_t id)
{
	CHECK();
	next_delivery_id = id;
	return OK;
}

/* ---- the other records ---- */

#define STORE(table, id, fmt, ...) do { CHECK(); \
	return rec_store(table, id, fmt, __VA_ARGS__) ? OK : ERR_FULL; } while (0)

EXPORT int32_t SetPortProperties(int32_t id, int32_t number, u16 *name, int32_t protocolID,
	int16_t deviceType, u16 *serialNo)
{
	STORE(T_PORT, id, "iisihs", id, number, name, protocolID, (int)deviceType, serialNo);
}

EXPORT int32_t RemovePort(int32_t id) { return rec_delete(T_PORT, id); }

EXPORT int32_t SetCardReadProperties(int32_t id, int32_t number, u16 *name, int32_t pumpID,
	int16_t type, int32_t parentID, int64_t tag, double timeStamp)
{
	Rec *r;

	CHECK();
	if ((r = rec_store(T_CARD_READ, id, "iisihild", id, number, name, pumpID, (int)type, parentID,
		tag, timeStamp)) == NULL)
		return ERR_FULL;
	push_slots(EV_CARD_READ, r->fmt, r->v);
	return OK;
}

EXPORT int32_t DeleteCardRead(int32_t id) { return rec_delete(T_CARD_READ, id); }

/* Card clients keep ID, Number, Name, Tag, Enabled first, whatever the variant. */
EXPORT int32_t SetCardClientProperties(int32_t id, int32_t number, u16 *name, u16 *tag, int16_t enabled)
{
	STORE(T_CARD_CLIENT, id, "iissh", id, number, name, tag, (int)enabled);
}

EXPORT int32_t SetCardClientPropertiesEx(int32_t id, int32_t number, u16 *name, u16 *tag,
	int16_t enabled, int16_t priceLevel, u16 *plate)
{
	STORE(T_CARD_CLIENT, id, "iisshhs", id, number, name, tag, (int)enabled, (int)priceLevel, plate);
}

EXPORT int32_t SetCardClientPropertiesEx2(int32_t id, int32_t number, u16 *name, u16 *tag,
	int16_t enabled, int16_t priceLevel, u16 *plate, int16_t gradeType, int16_t cardType,
	int16_t limitType, double limit, int16_t entryType, double expirationDate, int32_t parentID)
{
	STORE(T_CARD_CLIENT, id, "iisshhshhhdhdi", id, number, name, tag, (int)enabled,
		(int)priceLevel, plate, (int)gradeType, (int)cardType, (int)limitType, limit,
		(int)entryType, expirationDate, parentID);
}

EXPORT int32_t SetCardClientPropertiesEx3(int32_t id, int32_t number, u16 *name, u16 *tag,
	int16_t enabled, int16_t priceLevel, u16 *plate, u16 *idNumber, u16 *shortName, u16 *password,
	int16_t gradeType, int16_t cardType, int16_t limitType, double limit, int16_t entryType,
	double expirationDate, int32_t parentID)
{
	STORE(T_CARD_CLIENT, id, "iisshhsssshhhdhdi", id, number, name, tag, (int)enabled,
		(int)priceLevel, plate, idNumber, shortName, password, (int)gradeType, (int)cardType,
		(int)limitType, limit, (int)entryType, expirationDate, parentID);
}

EXPORT int32_t DeleteCardClient(int32_t id) { return rec_delete(T_CARD_CLIENT, id); }

/* Attendants keep ID, Number, Name, ShortName, Password, Tag first, whatever the variant. */
EXPORT int32_t SetAttendantProperties(int32_t id, int32_t number, u16 *name, u16 *shortName,
	u16 *password, u16 *tag)
{
	STORE(T_ATTENDANT, id, "iissss", id, number, name, shortName, password, tag);
}

EXPORT int32_t SetAttendantPropertiesEx(int32_t id, int32_t number, u16 *name, u16 *shortName,
	u16 *password, u16 *tag, int16_t shiftAStart, int16_t shiftAEnd, int16_t shiftBStart,
	int16_t shiftBEnd, int16_t type)
{
	STORE(T_ATTENDANT, id, "iisssshhhhh", id, number, name, shortName, password, tag,
		(int)shiftAStart, (int)shiftAEnd, (int)shiftBStart, (int)shiftBEnd, (int)type);
}

EXPORT int32_t SetAttendantPropertiesEx2(int32_t id, int32_t number, u16 *name, u16 *shortName,
	u16 *password, u16 *tag, u16 *idNumber, int16_t shiftAStart, int16_t shiftAEnd,
	int16_t shiftBStart, int16_t shiftBEnd, int16_t type)
{
	STORE(T_ATTENDANT, id, "iissssshhhhh", id, number, name, shortName, password, tag, idNumber,
		(int)shiftAStart, (int)shiftAEnd, (int)shiftBStart, (int)shiftBEnd, (int)type);
}

EXPORT int32_t DeleteAttendant(int32_t id) { return rec_delete(T_ATTENDANT, id); }

EXPORT int32_t SetZigBeeProperties(int32_t id, int32_t number, u16 *name, int16_t deviceType,
	u16 *serialNumber, u16 *nodeIdentifier, int32_t portID)
{
	STORE(T_ZIGBEE, id, "iishssi", id, number, name, (int)deviceType, serialNumber, nodeIdentifier,
		portID);
}

EXPORT int32_t DeleteZigBee(int32_t id) { return rec_delete(T_ZIGBEE, id); }

#define LOG_FMT "ihiishhsddiidddddd"

EXPORT int32_t SetLogEventProperties(int32_t id, int16_t deviceType, int32_t deviceID,
	int32_t deviceNumber, u16 *deviceName, int16_t eventLevel, int16_t eventType, u16 *eventDesc,
	double generatedDT, double clearedDT, int32_t clearedBy, int32_t ackedBy, double volume,
	double value, double productVolume, double productLevel, double waterLevel, double temperature)
{
	Rec *r;

	CHECK();
	if ((r = rec_store(T_LOG_EVENT, id, LOG_FMT, id, (int)deviceType, deviceID, deviceNumber,
		deviceName, (int)eventLevel, (int)eventType, eventDesc, generatedDT, clearedDT, clearedBy,
		ackedBy, volume, value, productVolume, productLevel, waterLevel, temperature)) == NULL)
		return ERR_FULL;
	push_slots(EV_LOG_EVENT, r->fmt, r->v);
	return OK;
}

EXPORT int32_t DeleteLogEvent(int32_t id) { return rec_delete(T_LOG_EVENT, id); }

static int log_event_by(int32_t id, int32_t clientID, int clear)
{
	Rec *r = rec_find(T_LOG_EVENT, id);

	CHECK();
	if (r == NULL)
		return ERR_INVALID_ID;
	if (clear) {
		r->v[9].d = now_oa();
		r->v[10].i = clientID;
	} else {
		r->v[11].i = clientID;
	}
	trigger(T_LOG_EVENT, id);
	push_slots(EV_LOG_EVENT, r->fmt, r->v);
	return OK;
}

EXPORT int32_t ClearLogEvent(int32_t id, int32_t clientID) { return log_event_by(id, clientID, 1); }
EXPORT int32_t AckLogEvent(int32_t id, int32_t clientID) { return log_event_by(id, clientID, 0); }

EXPORT int32_t SetSensorProperties(int32_t id, int32_t number, u16 *name, int32_t portID, int16_t type,
	int16_t address, int16_t sensorNo)
{
	STORE(T_SENSOR, id, "iisihhh", id, number, name, portID, (int)type, (int)address, (int)sensorNo);
}

EXPORT int32_t DeleteSensor(int32_t id) { return rec_delete(T_SENSOR, id); }

EXPORT int32_t SetProductProperties(int32_t id, int32_t number, u16 *name, u16 *tag, int16_t enabled,
	u16 *shortName, u16 *barcode, double price1, double price2, int32_t productGroup)
{
	STORE(T_PRODUCT, id, "iisshssddi", id, number, name, tag, (int)enabled, shortName, barcode,
		price1, price2, productGroup);
}

EXPORT int32_t DeleteProduct(int32_t id) { return rec_delete(T_PRODUCT, id); }

/* Sale item fields, in SetSaleItemProperties order:
 * 0 ID, 1 ProductID, 2 PumpID, 3 AttendantID, 4 CardClientID, 5 PriceLevel, 6 Price, 7 Quantity,
 * 8 AddedDT, 9 ClearedDT, 10 LockedBy, 11 ClearedBy, 12 LoggedDB, 13 LoggedVolumetric, 14 Plate,
 * 15 DriverID, 16 ExtTransactionID, 17 AuthID, 18 AuthType */
static void push_sale_item(Rec *r)
{
	slot *v = r->v;
	Pump *p = pumps_find((int)v[2].i);
	int product = (int)v[1].i, attendant = (int)v[3].i, cardClient = (int)v[4].i;

	push(EV_SALE_ITEM, "iiislissiisiisliisl" "hddddiihhssssh", (int)v[0].i, product,
		rec_int(T_PRODUCT, product, 1, 0), rec_str(T_PRODUCT, product, 2),
		rec_tag(T_PRODUCT, product, 3), rec_int(T_PRODUCT, product, 9, 0), EMPTY,
		rec_str(T_PRODUCT, product, 6), (int)v[2].i, p ? p->number : 0, p ? p->name : EMPTY,
		attendant, rec_int(T_ATTENDANT, attendant, 1, 0), rec_str(T_ATTENDANT, attendant, 2),
		rec_tag(T_ATTENDANT, attendant, 5), cardClient, rec_int(T_CARD_CLIENT, cardClient, 1, 0),
		rec_str(T_CARD_CLIENT, cardClient, 2), rec_tag(T_CARD_CLIENT, cardClient, 3), (int)v[5].i,
		v[6].d, v[7].d, v[8].d, v[9].d, (int)v[10].i, (int)v[11].i, (int)v[12].i, (int)v[13].i,
		v[14].s, v[15].s, v[16].s, v[17].s, (int)v[18].i);
}

EXPORT int32_t SetSaleItemProperties(int32_t id, int32_t productID, int32_t pumpID,
	int32_t attendantID, int32_t cardClientID, int16_t priceLevel, double price, double quantity,
	double addedDT, double clearedDT, int32_t lockedBy, int32_t clearedBy, int16_t loggedDB,
	int16_t loggedVolumetric, u16 *plate, u16 *driverID, u16 *extTransactionID, u16 *authID,
	int16_t authType)
{
	Rec *r;

	CHECK();
	if ((r = rec_store(T_SALE_ITEM, id, "iiiiihddddiihhssssh", id, productID, pumpID,
		attendantID, cardClientID, (int)priceLevel, price, quantity, addedDT, clearedDT, lockedBy,
		clearedBy, (int)loggedDB, (int)loggedVolumetric, plate, driverID, extTransactionID,
		authID, (int)authType)) == NULL)
		return ERR_FULL;
	push_sale_item(r);
	return OK;
}

EXPORT int32_t DeleteSaleItem(int32_t id) { return rec_delete(T_SALE_ITEM, id); }

enum { SI_LOCK, SI_UNLOCK, SI_CLEAR, SI_LOCK_CLEAR, SI_ACK_DB, SI_ACK_VOL };

static int sale_item_op(int32_t id, int op)
{
	Rec *r = rec_find(T_SALE_ITEM, id);
	slot *v;

	CHECK();
	if (r == NULL)
		return ERR_INVALID_ID;
	v = r->v;
	if (op == SI_LOCK || op == SI_LOCK_CLEAR) {
		if (v[10].i != -1 && v[10].i != client_id)
			return ERR_INVALID_STATE;
		v[10].i = client_id;
	}
	if (op == SI_UNLOCK || op == SI_CLEAR) {
		if (v[10].i != client_id)
			return ERR_NOT_LOCKED;
		if (op == SI_UNLOCK)
			v[10].i = -1;
	}
	if (op == SI_CLEAR || op == SI_LOCK_CLEAR) {
		v[9].d = now_oa();
		v[11].i = client_id;
	}
	if (op == SI_ACK_DB)
		v[12].i = 1;
	if (op == SI_ACK_VOL)
		v[13].i = 1;
	trigger(T_SALE_ITEM, id);
	if (op < SI_ACK_DB)
		push_sale_item(r);
	return OK;
}

EXPORT int32_t SaleItemLock(int32_t id) { return sale_item_op(id, SI_LOCK); }
EXPORT int32_t SaleItemUnlock(int32_t id) { return sale_item_op(id, SI_UNLOCK); }
EXPORT int32_t SaleItemClear(int32_t id) { return sale_item_op(id, SI_CLEAR); }
EXPORT int32_t SaleItemLockAndClear(int32_t id) { return sale_item_op(id, SI_LOCK_CLEAR); }
EXPORT int32_t SaleItemAckDBLog(int32_t id) { return sale_item_op(id, SI_ACK_DB); }
EXPORT int32_t SaleItemAckVolLog(int32_t id) { return sale_item_op(id, SI_ACK_VOL); }

EXPORT int32_t SetPriceSignElement(int16_t element, int16_t elementType, int32_t linkID,
	int16_t decimals, double price, int16_t state, int16_t onTime, int16_t offTime)
{
	STORE(T_PRICE_SIGN, element, "hhihdhhh", (int)element, (int)elementType, linkID, (int)decimals,
		price, (int)state, (int)onTime, (int)offTime);
}

EXPORT int32_t SetStappingTableData(int32_t id, double stepSize, double diameter, double offset,
	double capacity, int32_t alarms)
{
	STORE(T_STRAPPING, id, "iddddi", id, stepSize, diameter, offset, capacity, alarms);
}

/* Strapping table elements: one a table ID and element number. */
typedef struct { int id, element; short passes; double startDelta, curDelta; } StrapElement;
static StrapElement strap_elements[1024];
static int strap_elements_n;

EXPORT int32_t SetStappingTableElement(int32_t id, int32_t element, int16_t passes, double startDelta,
	double curDelta)
{
	StrapElement *e = NULL;

	CHECK();
	if (tanks_find(id) == NULL && rec_find(T_STRAPPING, id) == NULL)
		return ERR_INVALID_ID;
	for (int k = 0; k < strap_elements_n && e == NULL; k++)
		if (strap_elements[k].id == id && strap_elements[k].element == element)
			e = &strap_elements[k];
	if (e == NULL) {
		if (strap_elements_n == 1024)
			return ERR_FULL;
		e = &strap_elements[strap_elements_n++];
	}
	*e = (StrapElement){ id, element, passes, startDelta, curDelta };
	trigger(T_STRAPPING, id);
	return OK;
}

/* Ini values: one record a key, numbered in the order they were first set. */
static int weq(const u16 *a, const u16 *b)
{
	int n = wlen(a);

	return n == wlen(b) && (n == 0 || memcmp(a, b, (size_t)n * 2) == 0);
}

static int ini_id(u16 *file, u16 *section, u16 *key)
{
	for (int k = 0; k < recs_n[T_INI]; k++) {
		slot *v = recs[T_INI][k].v;
		if (weq(v[1].s, file) && weq(v[2].s, section) && weq(v[3].s, key))
			return recs[T_INI][k].id;
	}
	return recs_n[T_INI] + 1;
}

EXPORT int32_t SetIniValueEx(u16 *file, u16 *section, u16 *key, u16 *value)
{
	int id = ini_id(file, section, key);

	STORE(T_INI, id, "issss", id, file, section, key, value);
}

EXPORT int32_t SetIniValue(u16 *section, u16 *key, u16 *value)
{
	return SetIniValueEx(NULL, section, key, value);
}

EXPORT int32_t SetDateTime(double when)
{
	CHECK();
	clock_offset += when - now_oa();
	trigger(T_DATETIME, 0);
	return OK;
}

EXPORT int32_t FireClientEvent(int32_t eventID, u16 *text)
{
	CHECK();
	push(EV_CLIENT, "iis", client_id, eventID, text);
	return OK;
}

/* ---- devices ---- */

EXPORT int32_t SetZBCoordPan(int32_t id, int64_t pan)
{
	CHECK();
	if (rec_find(T_PORT, id) == NULL)
		return ERR_INVALID_ID;
	push(EV_ZB_PANID, "il", id, pan);
	return OK;
}

EXPORT int32_t SetLineMode(int32_t id, int32_t zbID, int16_t mode)
{
	(void)mode;
	CHECK();
	return (rec_find(T_PORT, id) != NULL && rec_find(T_ZIGBEE, zbID) != NULL) ? OK : ERR_INVALID_ID;
}

EXPORT int32_t ScheduleBeep(int32_t id, int16_t p1, int16_t d1, int16_t p2, int16_t d2, int16_t p3,
	int16_t d3, int16_t p4, int16_t d4, int16_t p5, int16_t d5)
{
	(void)p1; (void)d1; (void)p2; (void)d2; (void)p3; (void)d3; (void)p4; (void)d4; (void)p5; (void)d5;
	CHECK();
	return pumps_find(id) != NULL ? OK : ERR_INVALID_ID;
}

EXPORT int32_t FlashLEDS(int32_t id, int16_t side, int16_t periodMs, int16_t cycles)
{
	(void)side; (void)periodMs; (void)cycles;
	CHECK();
	return pumps_find(id) != NULL ? OK : ERR_INVALID_ID;
}

/* ---- texts ---- */

static u16 *text(const char *s)
{
	u16 buf[64];
	int n = 0;

	while (s[n] != 0 && n < 63) {
		buf[n] = (u16)(unsigned char)s[n];
		n++;
	}
	buf[n] = 0;
	return bstr(buf);
}

EXPORT u16 *ResultString(int32_t res)
{
	switch (res) {
	case OK: return text("OK");
	case ERR_INVALID_ID: return text("Invalid ID");
	case ERR_INVALID_STATE: return text("Not allowed in this state");
	case ERR_NO_EVENT: return text("No such event pending");
	case ERR_NOT_LOCKED: return text("Not locked by this client");
	case ERR_NOT_RESERVED: return text("Pump not reserved");
	case ERR_NO_HOSE: return text("No hose in use");
	case ERR_TIMED_OUT: return text("Timed out");
	case ERR_LICENCE: return text("No valid licence");
	case ERR_FULL: return text("No room for more records");
	case ERR_PUMP_NOT_AUTHORISED: return text("Pump not authorised");
	case ERR_SOCKET_CLOSED: return text("Socket closed");
	case ERR_NOT_CONNECTED: return text("Not connected");
	default: return text("Unknown result");
	}
}

static const char *const pump_states[] = { "Offline", "Removed", "Error", "Idle", "Unavailable",
	"Authorised", "Calling", "Starting", "Delivering", "Stopped", "Busy", "Cancel authorise",
	"Cancel prepaid", "Prepaid wait", "Error 2", "Power failure" };
static const char *const delivery_states[] = { "", "Current", "Stacked", "Cleared" };
static const char *const delivery_types[] = { "", "Postpay", "Prepay", "Refund", "Preauth" };
static const char *const reserve_types[] = { "", "Not reserved", "Prepay", "Preauth",
	"Forecourt prepay", "Forecourt preauth", "Payment", "Forecourt payment" };

#define LOOKUP(table, k) text((k) >= 0 && (k) < (int)(sizeof table / sizeof *table) && *table[k] ? \
	table[k] : "Unknown")

EXPORT u16 *PumpStateString(int16_t state) { return LOOKUP(pump_states, state); }
EXPORT u16 *DeliveryStateString(int16_t state) { return LOOKUP(delivery_states, state); }
EXPORT u16 *DeliveryTypeString(int16_t type) { return LOOKUP(delivery_types, type); }
EXPORT u16 *ReserveTypeString(int16_t type) { return LOOKUP(reserve_types, type); }

/* ---- the device side, for tests and tries ---- */

EXPORT int32_t SimServerDown(int32_t down)
{
	server_down = down;
	return OK;
}

EXPORT int32_t SimHoseLift(int32_t pumpID, int32_t hoseNumber)
{
	Pump *p = pumps_find(pumpID);
	Hose *h = pump_hose(pumpID, hoseNumber);

	if (p == NULL || h == NULL)
		return ERR_INVALID_ID;
	if (p->state == PS_IDLE) {
		p->state = PS_CALLING;
	} else if (p->state == PS_AUTHORISED) {
		if ((p->hoseMask & (1 << (hoseNumber - 1))) == 0)
			return ERR_PUMP_NOT_AUTHORISED;
		start_sale(p);
		p->state = PS_STARTING;
	} else {
		return ERR_INVALID_STATE;
	}
	p->hoseID = h->id;
	p->price = hose_price(p, h);
	push_pump(p);
	return OK;
}

EXPORT int32_t SimFuel(int32_t pumpID, double volume)
{
	Pump *p = pumps_find(pumpID);
	Hose *h;
	double max = -1.0;

	if (p == NULL)
		return ERR_INVALID_ID;
	if (p->state != PS_STARTING && p->state != PS_DELIVERING)
		return ERR_INVALID_STATE;
	h = hoses_find(p->hoseID);
	p->price = hose_price(p, h);
	if (p->limit > 0.0)
		max = (p->limitType == VOLUME_PRESET) ? p->limit :
			(p->price > 0.0 ? p->limit / p->price : 0.0);
	p->volume += volume;
	p->state = PS_DELIVERING;
	if (max >= 0.0 && p->volume >= max - 1e-9) {
		p->volume = max;
		p->state = PS_BUSY;
	}
	p->value = p->volume * p->price;
	if (p->limit > 0.0 && p->limitType != VOLUME_PRESET && p->state == PS_BUSY)
		p->value = p->limit;
	p->flowRate = volume;
	if (volume > p->peakFlowRate)
		p->peakFlowRate = volume;
	push_pump(p);
	return OK;
}

EXPORT int32_t SimHoseReplace(int32_t pumpID)
{
	Pump *p = pumps_find(pumpID);

	if (p == NULL)
		return ERR_INVALID_ID;
	if (p->hoseID == -1)
		return ERR_NO_HOSE;
	if (p->state == PS_CALLING) {
		p->state = PS_IDLE;
		p->hoseID = -1;
		push_pump(p);
		return OK;
	}
	return complete_sale(p);
}

EXPORT int32_t SimTankGauge(int32_t tankID, double volume, double waterVolume, double temperature)
{
	Tank *t = tanks_find(tankID);

	if (t == NULL)
		return ERR_INVALID_ID;
	t->waterVolume = waterVolume;
	t->temperature = temperature;
	gauge(t, volume);
	return OK;
}

EXPORT int32_t SimDensity(int32_t pumpID, double density)
{
	Pump *p = pumps_find(pumpID);

	if (p == NULL)
		return ERR_INVALID_ID;
	p->density = density;
	return OK;
}

EXPORT int32_t SimServerEvent(int32_t eventID, u16 *text)
{
	push(EV_SERVER, "is", eventID, text);
	return OK;
}

EXPORT int32_t SimDBLog(int32_t eventType, int32_t deviceID, double eventDT, u16 *text)
{
	push(EV_DB_LOG, "iids", eventType, deviceID, eventDT, text);
	return OK;
}

EXPORT int32_t SimSerialPort(int32_t portID, int32_t zbID, int16_t slot, int16_t result, u16 *rxMsg)
{
	push(EV_SERIAL_PORT, "iihhs", portID, zbID, (int)slot, (int)result, rxMsg);
	return OK;
}

EXPORT int32_t SimZigBee(int32_t portID, int32_t zbID, int64_t zbAddress, int16_t result,
	int16_t msgType, u16 *rxMsg)
{
	push(EV_ZB, "iilhhs", portID, zbID, zbAddress, (int)result, (int)msgType, rxMsg);
	return OK;
}

EXPORT int32_t SimUVE(int32_t pumpID, int32_t pumpNumber, int32_t hoseID, int32_t hoseNumber, u16 *uve)
{
	push(EV_UVE, "iiiis", pumpID, pumpNumber, hoseID, hoseNumber, uve);
	return OK;
}

EXPORT int32_t SimZBStatus(int32_t portID, int32_t zbID, int64_t zbAddress, int16_t condition,
	int16_t count, int16_t strength)
{
	push(EV_ZB_STATUS, "iilhhh", portID, zbID, zbAddress, (int)condition, (int)count, (int)strength);
	return OK;
}

EXPORT int32_t SimZB2GStatus(int32_t portID, int64_t zbAddress, int16_t lqi, int16_t rssi,
	int64_t parZBAddress, int16_t zbChannel, int16_t memBlocks, int16_t memFree)
{
	push(EV_ZB2G_STATUS, "ilhhlhhh", portID, zbAddress, (int)lqi, (int)rssi, parZBAddress,
		(int)zbChannel, (int)memBlocks, (int)memFree);
	return OK;
}
