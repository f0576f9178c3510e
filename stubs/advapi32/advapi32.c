/*
 * Stand-in for the Windows credential API (advapi32: CredWriteW, CredReadW, CredEnumerateW,
 * CredDeleteW, CredFree) for Mono on Linux, where DllImport("advapi32") loads libadvapi32.so.
 * Credentials are kept in a file: $ADVAPI32_CREDENTIALS if set, else ~/.advapi32-credentials.
 * Strings are UTF-16, as CharSet.Unicode marshals them; struct layouts follow CREDENTIALW.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_NOT_FOUND 1168
#define MAX_CREDS 1024

typedef uint16_t WCHAR;
typedef struct { uint32_t low, high; } FILETIME;
typedef struct {
	WCHAR *Keyword;
	uint32_t Flags;
	uint32_t ValueSize;
	uint8_t *Value;
} CREDENTIAL_ATTRIBUTEW;
typedef struct {
	uint32_t Flags;
	uint32_t Type;
	WCHAR *TargetName;
	WCHAR *Comment;
	FILETIME LastWritten;
	uint32_t CredentialBlobSize;
	uint8_t *CredentialBlob;
	uint32_t Persist;
	uint32_t AttributeCount;
	CREDENTIAL_ATTRIBUTEW *Attributes;
	WCHAR *TargetAlias;
	WCHAR *UserName;
} CREDENTIALW;

/* A credential as stored: one line of the file, each byte field in hex, '-' for null. */
typedef struct { uint8_t *data; size_t len; int present; } field;
enum { F_TARGET, F_COMMENT, F_ALIAS, F_USER, F_BLOB, F_FIXED };
typedef struct {
	uint32_t flags, type, persist, count;
	field f[F_FIXED];
	field *attr_key, *attr_val;
	uint32_t *attr_flags;
} record;

static record store[MAX_CREDS];
static int store_count;

static const char *store_path(void)
{
	static char path[4096];
	const char *env = getenv("ADVAPI32_CREDENTIALS");
	if (env && *env)
		return env;
	snprintf(path, sizeof path, "%s/.advapi32-credentials", getenv("HOME") ? getenv("HOME") : ".");
	return path;
}

static size_t wlen(const WCHAR *s)
{
	size_t n = 0;
	while (s[n])
		n++;
	return n;
}

static field wfield(const WCHAR *s)
{
	field f = { NULL, 0, s != NULL };
	if (s) {
		f.len = wlen(s) * 2;
		f.data = malloc(f.len + 1);
		memcpy(f.data, s, f.len);
	}
	return f;
}

static field bfield(const uint8_t *b, size_t n)
{
	field f = { malloc(n + 1), n, b != NULL };
	if (n)
		memcpy(f.data, b, n);
	return f;
}

static void write_field(FILE *fp, field f)
{
	if (!f.present) {
		fputs(" -", fp);
		return;
	}
	fputs(" =", fp);
	for (size_t i = 0; i < f.len; i++)
		fprintf(fp, "%02x", f.data[i]);
}

static int read_field(FILE *fp, field *f)
{
	char tag;
	if (fscanf(fp, " %c", &tag) != 1)
		return 0;
	f->present = tag == '=';
	f->len = 0;
	f->data = malloc(1);
	if (!f->present)
		return 1;
	int c;
	unsigned byte;
	while ((c = fgetc(fp)) != EOF && c != ' ' && c != '\n') {
		ungetc(c, fp);
		if (fscanf(fp, "%2x", &byte) != 1)
			return 0;
		f->data = realloc(f->data, f->len + 1);
		f->data[f->len++] = (uint8_t)byte;
	}
	if (c != EOF)
		ungetc(c, fp);
	return 1;
}

static void free_record(record *r)
{
	for (int i = 0; i < F_FIXED; i++)
		free(r->f[i].data);
	for (uint32_t i = 0; i < r->count; i++) {
		free(r->attr_key[i].data);
		free(r->attr_val[i].data);
	}
	free(r->attr_key);
	free(r->attr_val);
	free(r->attr_flags);
	memset(r, 0, sizeof *r);
}

static void load(void)
{
	while (store_count > 0)
		free_record(&store[--store_count]);
	FILE *fp = fopen(store_path(), "r");
	if (!fp)
		return;
	record r;
	while (store_count < MAX_CREDS && fscanf(fp, "%u %u %u %u", &r.flags, &r.type, &r.persist, &r.count) == 4) {
		int ok = 1;
		for (int i = 0; i < F_FIXED; i++)
			ok = ok && read_field(fp, &r.f[i]);
		r.attr_key = calloc(r.count + 1, sizeof(field));
		r.attr_val = calloc(r.count + 1, sizeof(field));
		r.attr_flags = calloc(r.count + 1, sizeof(uint32_t));
		for (uint32_t i = 0; ok && i < r.count; i++)
			ok = fscanf(fp, "%u", &r.attr_flags[i]) == 1 && read_field(fp, &r.attr_key[i]) && read_field(fp, &r.attr_val[i]);
		if (!ok)
			break;
		store[store_count++] = r;
	}
	fclose(fp);
}

static int save(void)
{
	FILE *fp = fopen(store_path(), "w");
	if (!fp)
		return 0;
	for (int n = 0; n < store_count; n++) {
		record *r = &store[n];
		fprintf(fp, "%u %u %u %u", r->flags, r->type, r->persist, r->count);
		for (int i = 0; i < F_FIXED; i++)
			write_field(fp, r->f[i]);
		for (uint32_t i = 0; i < r->count; i++) {
			fprintf(fp, " %u", r->attr_flags[i]);
			write_field(fp, r->attr_key[i]);
			write_field(fp, r->attr_val[i]);
		}
		fputc('\n', fp);
	}
	return fclose(fp) == 0;
}

/* Target names compare as Windows does, ignoring ASCII case; prefix_only matches "name*". */
static int target_matches(const field *target, const WCHAR *name, size_t n, int prefix_only)
{
	if (!target->present || (prefix_only ? target->len < n * 2 : target->len != n * 2))
		return 0;
	for (size_t i = 0; i < n; i++) {
		WCHAR a = (WCHAR)(target->data[2 * i] | target->data[2 * i + 1] << 8), b = name[i];
		if (a < 128 && b < 128 && (a | 32) >= 'a' && (a | 32) <= 'z') {
			a |= 32;
			b |= 32;
		}
		if (a != b)
			return 0;
	}
	return 1;
}

static int find(const WCHAR *target, uint32_t type)
{
	for (int i = 0; i < store_count; i++)
		if (store[i].type == type && target_matches(&store[i].f[F_TARGET], target, wlen(target), 0))
			return i;
	return -1;
}

/* One block per call holds everything handed out, so a single CredFree releases it. */
static size_t field_size(field f, int text)
{
	return f.present ? ((f.len + (text ? 2 : 0) + 7) & ~(size_t)7) : 0;
}

static size_t record_size(const record *r)
{
	size_t size = sizeof(CREDENTIALW) + r->count * sizeof(CREDENTIAL_ATTRIBUTEW);
	for (int i = 0; i < F_FIXED; i++)
		size += field_size(r->f[i], i != F_BLOB);
	for (uint32_t i = 0; i < r->count; i++)
		size += field_size(r->attr_key[i], 1) + field_size(r->attr_val[i], 0);
	return size;
}

static void *place(uint8_t **next, field f, int text)
{
	if (!f.present)
		return NULL;
	uint8_t *p = *next;
	memcpy(p, f.data, f.len);
	if (text)
		p[f.len] = p[f.len + 1] = 0;
	*next += field_size(f, text);
	return p;
}

static CREDENTIALW *unpack(const record *r, uint8_t **next)
{
	CREDENTIALW *c = (CREDENTIALW *)*next;
	*next += sizeof(CREDENTIALW);
	memset(c, 0, sizeof *c);
	c->Flags = r->flags;
	c->Type = r->type;
	c->Persist = r->persist;
	c->AttributeCount = r->count;
	c->Attributes = r->count ? (CREDENTIAL_ATTRIBUTEW *)*next : NULL;
	*next += r->count * sizeof(CREDENTIAL_ATTRIBUTEW);
	c->TargetName = place(next, r->f[F_TARGET], 1);
	c->Comment = place(next, r->f[F_COMMENT], 1);
	c->TargetAlias = place(next, r->f[F_ALIAS], 1);
	c->UserName = place(next, r->f[F_USER], 1);
	c->CredentialBlobSize = (uint32_t)r->f[F_BLOB].len;
	c->CredentialBlob = place(next, r->f[F_BLOB], 0);
	for (uint32_t i = 0; i < r->count; i++) {
		c->Attributes[i].Flags = r->attr_flags[i];
		c->Attributes[i].Keyword = place(next, r->attr_key[i], 1);
		c->Attributes[i].ValueSize = (uint32_t)r->attr_val[i].len;
		c->Attributes[i].Value = place(next, r->attr_val[i], 0);
	}
	return c;
}

int CredWriteW(const CREDENTIALW *cred, uint32_t flags)
{
	(void)flags;
	if (!cred || !cred->TargetName) {
		errno = 87; /* ERROR_INVALID_PARAMETER */
		return 0;
	}
	load();
	record r;
	memset(&r, 0, sizeof r);
	r.flags = cred->Flags;
	r.type = cred->Type;
	r.persist = cred->Persist;
	r.count = cred->AttributeCount;
	r.f[F_TARGET] = wfield(cred->TargetName);
	r.f[F_COMMENT] = wfield(cred->Comment);
	r.f[F_ALIAS] = wfield(cred->TargetAlias);
	r.f[F_USER] = wfield(cred->UserName);
	r.f[F_BLOB] = bfield(cred->CredentialBlob, cred->CredentialBlobSize);
	r.attr_key = calloc(r.count + 1, sizeof(field));
	r.attr_val = calloc(r.count + 1, sizeof(field));
	r.attr_flags = calloc(r.count + 1, sizeof(uint32_t));
	for (uint32_t i = 0; i < r.count; i++) {
		r.attr_flags[i] = cred->Attributes[i].Flags;
		r.attr_key[i] = wfield(cred->Attributes[i].Keyword);
		r.attr_val[i] = bfield(cred->Attributes[i].Value, cred->Attributes[i].ValueSize);
	}
	int at = find(cred->TargetName, cred->Type);
	if (at >= 0) {
		free_record(&store[at]);
	} else if (store_count < MAX_CREDS) {
		at = store_count++;
	} else {
		free_record(&r);
		errno = 8; /* ERROR_NOT_ENOUGH_MEMORY */
		return 0;
	}
	store[at] = r;
	return save();
}

int CredReadW(const WCHAR *target, uint32_t type, int reserved, CREDENTIALW **out)
{
	(void)reserved;
	load();
	int at = target ? find(target, type) : -1;
	if (at < 0) {
		errno = ERROR_NOT_FOUND;
		return 0;
	}
	uint8_t *next = malloc(record_size(&store[at]));
	*out = unpack(&store[at], &next);
	return 1;
}

int CredEnumerateW(const WCHAR *filter, uint32_t flags, uint32_t *count, CREDENTIALW ***out)
{
	(void)flags;
	load();
	size_t n = filter ? wlen(filter) : 0, size = 0;
	int prefix = n > 0 && filter[n - 1] == '*';
	int match[MAX_CREDS], found = 0;
	for (int i = 0; i < store_count; i++) {
		if (!filter || target_matches(&store[i].f[F_TARGET], filter, prefix ? n - 1 : n, prefix)) {
			match[found++] = i;
			size += record_size(&store[i]);
		}
	}
	if (!found) {
		*count = 0;
		*out = NULL;
		errno = ERROR_NOT_FOUND;
		return 0;
	}
	CREDENTIALW **list = malloc(found * sizeof(CREDENTIALW *) + size);
	uint8_t *next = (uint8_t *)(list + found);
	for (int i = 0; i < found; i++)
		list[i] = unpack(&store[match[i]], &next);
	*count = (uint32_t)found;
	*out = list;
	return 1;
}

int CredDeleteW(const WCHAR *target, uint32_t type, uint32_t flags)
{
	(void)flags;
	load();
	int at = target ? find(target, type) : -1;
	if (at < 0) {
		errno = ERROR_NOT_FOUND;
		return 0;
	}
	free_record(&store[at]);
	store[at] = store[--store_count];
	return save();
}

void CredFree(void *buffer)
{
	free(buffer);
}
