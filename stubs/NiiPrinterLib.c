/*
 * Stand-in for the NII printer driver, NiiPrinterLib.dll, a device's native DLL that can't be had
 * here. It is not the driver: it exports the entry points that NIIClassLib's DllImports name, so
 * that the library's code runs and its results can be seen.
 *
 * A printer is a folder: the printer named N is the folder N, relative to the current folder.
 * Each job is a file <printer>/<id>.prn holding what was printed, with an IMAGE or BARCODE line
 * before an image or barcode. <printer>/open holds the job id of an open document, <printer>/status
 * a number that a user writes to stand for the device's condition, <printer>/jobend the result and
 * status of the last job that ended, and <printer>/firmware the checksum of the last firmware sent.
 *
 * Return codes: 0 success, -1 no such printer, -2 bad data, -3 wrong document state,
 * -4 firmware checksum differs. A cancelled document's job-end result is -5.
 */
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))
#define CANCELLED (-5)

/* Puts into p the path of the file that the format names in the printer's folder. */
static char *at(char *p, const char *prt, const char *fmt, long id)
{
	char name[64];
	snprintf(name, sizeof name, fmt, id);
	snprintf(p, PATH_MAX, "%s/%s", prt, name);
	return (p);
}

static int printer_ok(const char *prt)
{
	struct stat st;
	return (prt != NULL && *prt != '\0' && stat(prt, &st) == 0 && S_ISDIR(st.st_mode));
}

/* Reads up to two numbers from a file of the printer's folder; returns how many it read. */
static int get(const char *prt, const char *name, long v[2])
{
	char p[PATH_MAX];
	FILE *f = fopen(at(p, prt, name, 0), "r");
	int n;
	if (f == NULL)
		return (0);
	n = fscanf(f, "%ld %ld", &v[0], &v[1]);
	fclose(f);
	return (n < 0 ? 0 : n);
}

static void put(const char *prt, const char *name, long a, long b)
{
	char p[PATH_MAX];
	FILE *f = fopen(at(p, prt, name, 0), "w");
	if (f == NULL)
		return;
	fprintf(f, "%ld %ld\n", a, b);
	fclose(f);
}

static long status(const char *prt)
{
	long v[2] = {0, 0};
	get(prt, "status", v);
	return (v[0]);
}

/* The id of the open document, 0 when there is none. */
static long open_doc(const char *prt)
{
	long v[2] = {0, 0};
	get(prt, "open", v);
	return (v[0]);
}

static void job_end(const char *prt, long result)
{
	put(prt, "jobend", result, status(prt));
}

/* The lowest job id from 1 whose file does not exist yet. */
static long next_id(const char *prt)
{
	char p[PATH_MAX];
	long id = 1;
	while (access(at(p, prt, "%ld.prn", id), F_OK) == 0)
		id++;
	return (id);
}

/* Writes a header, if any, and n bytes of data to the open document, or else as a job of its own. */
static int send(const char *prt, const char *head, const void *dat, size_t n, int64_t *o_jobid)
{
	char p[PATH_MAX];
	long id = open_doc(prt);
	long doc = id;
	FILE *f;
	if (!doc)
		id = next_id(prt);
	f = fopen(at(p, prt, "%ld.prn", id), "ab");
	if (f == NULL)
		return (-1);
	if (head != NULL)
		fputs(head, f);
	fwrite(dat, 1, n, f);
	fclose(f);
	if (o_jobid != NULL)
		*o_jobid = id;
	if (!doc)
		job_end(prt, 0);
	return (0);
}

/* Reads a whole file into memory; NULL when it can't be read or is empty. */
static unsigned char *load(const char *path, size_t *n)
{
	FILE *f = path == NULL ? NULL : fopen(path, "rb");
	unsigned char *b = NULL;
	long len;
	if (f == NULL)
		return (NULL);
	if (fseek(f, 0, SEEK_END) == 0 && (len = ftell(f)) > 0 && fseek(f, 0, SEEK_SET) == 0) {
		b = malloc((size_t)len);
		if (b != NULL && fread(b, 1, (size_t)len, f) != (size_t)len) {
			free(b);
			b = NULL;
		}
		*n = (size_t)len;
	}
	fclose(f);
	return (b);
}

static int32_t le32(const unsigned char *b)
{
	return ((int32_t)((uint32_t)b[0] | (uint32_t)b[1] << 8 | (uint32_t)b[2] << 16 | (uint32_t)b[3] << 24));
}

/* Prints n bytes of a BMP whose width and height are within the limits, after its IMAGE line. */
static int image(const char *prt, const unsigned char *bmp, size_t n, int32_t x, int32_t y,
	int32_t max_w, int32_t max_h, int64_t *o_jobid)
{
	char head[80];
	int32_t w, h;
	if (bmp == NULL || n < 26 || bmp[0] != 'B' || bmp[1] != 'M')
		return (-2);
	w = le32(bmp + 18);
	h = le32(bmp + 22);
	if (w > max_w || abs(h) > max_h)
		return (-2);
	snprintf(head, sizeof head, "IMAGE %d %d %d %d\n", x, y, w, h);
	return (send(prt, head, bmp, n, o_jobid));
}

/* A BMP in memory: its length is the header's file-size field. */
static int image_mem(const char *prt, const unsigned char *bmp, int32_t x, int32_t y, int64_t *o_jobid)
{
	if (bmp == NULL || bmp[0] != 'B' || bmp[1] != 'M')
		return (-2);
	return (image(prt, bmp, (uint32_t)le32(bmp + 2), x, y, INT32_MAX, INT32_MAX, o_jobid));
}

static int image_file(const char *prt, const char *path, int32_t x, int32_t y,
	int32_t max_w, int32_t max_h, int64_t *o_jobid)
{
	size_t n = 0;
	unsigned char *b = load(path, &n);
	int rc = image(prt, b, n, x, y, max_w, max_h, o_jobid);
	free(b);
	return (rc);
}

EXPORT int32_t NiiPrint(const char *i_prt, const char *i_dat, uint32_t i_size, int64_t *o_jobid)
{
	if (!printer_ok(i_prt))
		return (-1);
	return (send(i_prt, NULL, i_dat, strnlen(i_dat, i_size), o_jobid));
}

EXPORT int32_t NiiDPrint(const char *i_prt, const unsigned char *i_dat, uint32_t i_size, int64_t *o_jobid)
{
	if (!printer_ok(i_prt))
		return (-1);
	return (send(i_prt, NULL, i_dat, i_size, o_jobid));
}

EXPORT int32_t NiiImagePrint(const char *i_prt, void *i_bmp, int32_t i_x, int32_t i_y, int32_t i_file,
	int64_t *o_jobid)
{
	if (!printer_ok(i_prt))
		return (-1);
	if (i_file)
		return (image_file(i_prt, i_bmp, i_x, i_y, INT32_MAX, INT32_MAX, o_jobid));
	return (image_mem(i_prt, i_bmp, i_x, i_y, o_jobid));
}

EXPORT int32_t NiiImagePrintEx(const char *i_prt, void *i_bmp, int32_t i_x, int32_t i_y,
	unsigned char i_file, int64_t *o_jobid)
{
	if (!printer_ok(i_prt))
		return (-1);
	if (i_file == 0)
		return (image_file(i_prt, i_bmp, i_x, i_y, INT32_MAX, INT32_MAX, o_jobid));
	if (i_file == 1)
		return (image_mem(i_prt, i_bmp, i_x, i_y, o_jobid));
	return (-2);
}

EXPORT int32_t NiiBitImagePrint(const char *i_prt, void *i_bmp, int32_t i_x, int32_t i_y, int64_t *o_jobid)
{
	if (!printer_ok(i_prt))
		return (-1);
	return (image_mem(i_prt, i_bmp, i_x, i_y, o_jobid));
}

EXPORT int32_t NiiImagePrintF(const char *i_prt, const char *i_bmp, unsigned char i_file, int64_t *o_jobid)
{
	if (!printer_ok(i_prt))
		return (-1);
	if (i_file != 0)
		return (-2);
	return (image_file(i_prt, i_bmp, 0, 0, 1024, 256, o_jobid));
}

EXPORT int32_t NiiBitImagePrintF(const char *i_prt, const char *i_bmp, int64_t *o_jobid)
{
	if (!printer_ok(i_prt))
		return (-1);
	return (image_file(i_prt, i_bmp, 0, 0, 256, 256, o_jobid));
}

EXPORT int32_t NiiBarcode(const char *i_prt, const char *i_fname, void *i_bmp, int32_t i_x, int32_t i_y,
	int32_t i_width, int32_t i_height, const unsigned char *i_dat, int32_t i_size)
{
	char head[80];
	(void)i_fname;
	(void)i_bmp;
	if (!printer_ok(i_prt))
		return (-1);
	snprintf(head, sizeof head, "BARCODE %d %d %d %d ", i_x, i_y, i_width, i_height);
	return (send(i_prt, head, i_dat, (size_t)i_size, NULL));
}

EXPORT int32_t NiiGetStatus(const char *i_prt, int64_t *o_file)
{
	if (!printer_ok(i_prt))
		return (-1);
	*o_file = status(i_prt);
	return (0);
}

EXPORT int32_t NiiStartDoc(const char *i_prt, int64_t *o_jobid)
{
	char p[PATH_MAX];
	long id;
	FILE *f;
	if (!printer_ok(i_prt))
		return (-1);
	if (open_doc(i_prt))
		return (-3);
	id = next_id(i_prt);
	f = fopen(at(p, i_prt, "%ld.prn", id), "wb");
	if (f == NULL)
		return (-1);
	fclose(f);
	put(i_prt, "open", id, 0);
	*o_jobid = id;
	return (0);
}

/* Closes the open document, removing its job file when it is cancelled. */
static int32_t end_doc(const char *prt, long result)
{
	char p[PATH_MAX];
	long id;
	if (!printer_ok(prt))
		return (-1);
	id = open_doc(prt);
	if (!id)
		return (-3);
	if (result == CANCELLED)
		remove(at(p, prt, "%ld.prn", id));
	remove(at(p, prt, "open", 0));
	job_end(prt, result);
	return (0);
}

EXPORT int32_t NiiEndDoc(const char *i_prt)
{
	return (end_doc(i_prt, 0));
}

EXPORT int32_t NiiCancelDoc(const char *i_prt)
{
	return (end_doc(i_prt, CANCELLED));
}

EXPORT int32_t NiiGetInformation(const char *i_prt, unsigned char i_id, unsigned char *o_dat, int64_t *o_time)
{
	long v[2] = {0, 0};
	int32_t result;
	uint32_t st;
	if (!printer_ok(i_prt))
		return (-1);
	if (i_id != 0x13)
		return (-2);
	get(i_prt, "jobend", v);
	result = (int32_t)v[0];
	st = (uint32_t)v[1];
	memcpy(o_dat, &result, 4);
	memcpy(o_dat + 4, &st, 4);
	*o_time = (int64_t)time(NULL);
	return (0);
}

EXPORT int32_t NiiResetPrinter(const char *i_prt)
{
	char p[PATH_MAX];
	long id;
	if (!printer_ok(i_prt))
		return (-1);
	id = open_doc(i_prt);
	if (id) {
		remove(at(p, i_prt, "%ld.prn", id));
		remove(at(p, i_prt, "open", 0));
	}
	remove(at(p, i_prt, "status", 0));
	return (0);
}

EXPORT int32_t NiiFWDL(const char *i_prt, const char *i_file, unsigned char *o_flg, int16_t *o_chksum,
	int64_t *o_jobid)
{
	size_t n = 0, i;
	uint16_t sum = 0;
	unsigned char *b;
	int rc;
	if (!printer_ok(i_prt))
		return (-1);
	b = load(i_file, &n);
	if (b == NULL)
		return (-2);
	for (i = 0; i < n; i++)
		sum = (uint16_t)(sum + b[i]);
	rc = send(i_prt, NULL, b, n, o_jobid);
	if (rc == 0) {
		*o_flg = b[0];
		*o_chksum = (int16_t)sum;
		put(i_prt, "firmware", (int16_t)sum, 0);
	}
	free(b);
	return (rc);
}

EXPORT int32_t NiiFWCHK(const char *i_prt, int16_t i_chksum)
{
	long v[2] = {0, 0};
	if (!printer_ok(i_prt))
		return (-1);
	return (get(i_prt, "firmware", v) > 0 && v[0] == i_chksum ? 0 : -4);
}
