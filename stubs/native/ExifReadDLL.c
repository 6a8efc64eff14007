/*
 * Stand-in for ExifReadDLL, the maker's native EXIF and licence library, built as
 * libExifReadDLL.so. The EXIF calls read the image with libexif (a TIFF's IFDs are read here into
 * libexif's entries) and answer "id=value;" for each asked id that the file has; "err" when the file can't be read. Id 2 is the pixel count in
 * hundreds, which both parsers turn into tenths of a megapixel by dividing by a thousand. The licence calls refuse every
 * key and answer that no trial days are left.
 *
 * Strings arrive as UTF-16 (CharSet.Unicode); a returned string is a malloc'ed, zero-terminated
 * UTF-16 buffer, which Mono frees.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <stdarg.h>
#include <libexif/exif-data.h>

#define TAG_FILE_SIZE	1
#define TAG_PIXELS		2
#define TAG_WIDTH		3
#define TAG_HEIGHT		4

/* Appends printf-style text to a growing buffer. */
typedef struct { char *p; size_t len, cap; } Buf;

static void buf_add(Buf *b, const char *s, size_t n)
{
	if (b->len + n + 1 > b->cap) {
		b->cap = (b->len + n + 1) * 2;
		b->p = realloc(b->p, b->cap);
	}
	memcpy(b->p + b->len, s, n);
	b->len += n;
	b->p[b->len] = 0;
}

static void buf_printf(Buf *b, const char *fmt, ...)
{
	char tmp[512];
	va_list ap;
	va_start(ap, fmt);
	int n = vsnprintf(tmp, sizeof tmp, fmt, ap);
	va_end(ap);
	if (n > (int)sizeof tmp - 1)
		n = sizeof tmp - 1;
	buf_add(b, tmp, n);
}

/* Appends one code point as UTF-8. */
static void buf_add_utf8(Buf *b, uint32_t c)
{
	char u[4];
	int n;
	if (c < 0x80) { u[0] = (char)c; n = 1; }
	else if (c < 0x800) { u[0] = 0xC0 | (c >> 6); u[1] = 0x80 | (c & 0x3F); n = 2; }
	else if (c < 0x10000) { u[0] = 0xE0 | (c >> 12); u[1] = 0x80 | ((c >> 6) & 0x3F); u[2] = 0x80 | (c & 0x3F); n = 3; }
	else { u[0] = 0xF0 | (c >> 18); u[1] = 0x80 | ((c >> 12) & 0x3F); u[2] = 0x80 | ((c >> 6) & 0x3F); u[3] = 0x80 | (c & 0x3F); n = 4; }
	buf_add(b, u, n);
}

/* UTF-16 path to UTF-8; a backslash is a separator, as on Windows. */
static char *path_from_utf16(const uint16_t *s)
{
	Buf b = {0};
	buf_add(&b, "", 0);
	for (; s && *s; s++) {
		uint32_t c = *s;
		if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) {
			c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00);
			s++;
		}
		buf_add_utf8(&b, c == '\\' ? '/' : c);
	}
	return b.p;
}

/* UTF-8 text (Latin-1 where a byte is not valid UTF-8) to a malloc'ed UTF-16 string. */
static uint16_t *utf16_from_text(const char *s)
{
	size_t n = strlen(s), o = 0;
	uint16_t *r = malloc((n + 1) * 2 * sizeof(uint16_t));
	const unsigned char *p = (const unsigned char *)s;
	for (size_t i = 0; i < n; ) {
		uint32_t c = p[i];
		int k = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		int ok = c >= 0x80 ? (k > 0 && i + k < n + 1) : 1;
		for (int j = 1; ok && j <= k; j++)
			ok = (p[i + j] & 0xC0) == 0x80;
		if (c >= 0x80 && ok) {
			c &= 0x3F >> k;
			for (int j = 1; j <= k; j++)
				c = (c << 6) | (p[i + j] & 0x3F);
			i += k + 1;
		} else
			i++;
		if (c >= 0x10000) {
			c -= 0x10000;
			r[o++] = 0xD800 + (c >> 10);
			r[o++] = 0xDC00 + (c & 0x3FF);
		} else
			r[o++] = (uint16_t)c;
	}
	r[o] = 0;
	return r;
}

/* Pixel size from the image's own header: JPEG frame marker, GIF, PNG or BMP header. */
static int read_pixel_size(FILE *f, long *w, long *h)
{
	unsigned char hd[26];
	rewind(f);
	size_t n = fread(hd, 1, sizeof hd, f);
	if (n >= 10 && memcmp(hd, "GIF", 3) == 0) {
		*w = hd[6] | (hd[7] << 8);
		*h = hd[8] | (hd[9] << 8);
		return 1;
	}
	if (n >= 24 && memcmp(hd, "\x89PNG", 4) == 0) {
		*w = ((long)hd[16] << 24) | (hd[17] << 16) | (hd[18] << 8) | hd[19];
		*h = ((long)hd[20] << 24) | (hd[21] << 16) | (hd[22] << 8) | hd[23];
		return 1;
	}
	if (n >= 26 && memcmp(hd, "BM", 2) == 0) {
		*w = (int32_t)(hd[18] | (hd[19] << 8) | (hd[20] << 16) | ((uint32_t)hd[21] << 24));
		*h = labs((int32_t)(hd[22] | (hd[23] << 8) | (hd[24] << 16) | ((uint32_t)hd[25] << 24)));
		return 1;
	}
	if (n < 2 || hd[0] != 0xFF || hd[1] != 0xD8)
		return 0;
	fseek(f, 2, SEEK_SET);
	for (;;) {
		int c = fgetc(f);
		while (c != EOF && c != 0xFF)
			c = fgetc(f);
		while (c == 0xFF)
			c = fgetc(f);
		if (c == EOF || c == 0xD9 || c == 0xDA)
			return 0;
		unsigned char seg[7];
		if (fread(seg, 1, 2, f) != 2)
			return 0;
		int len = (seg[0] << 8) | seg[1];
		if ((c >= 0xC0 && c <= 0xCF) && c != 0xC4 && c != 0xC8 && c != 0xCC) {
			if (fread(seg, 1, 5, f) != 5)
				return 0;
			*h = (seg[1] << 8) | seg[2];
			*w = (seg[3] << 8) | seg[4];
			return 1;
		}
		if (len < 2 || fseek(f, len - 2, SEEK_CUR) != 0)
			return 0;
	}
}

/* A TIFF keeps its EXIF in its own IFDs: IFD0 with the image's size and model, and the EXIF IFD
   that IFD0's tag 0x8769 points at. Each entry of the IFD at off is copied into ed; IFD0 also gives
   the pixel size. */
static void read_tiff_ifd(FILE *f, ExifData *ed, ExifIfd ifd, long off, long *w, long *h)
{
	ExifByteOrder bo = exif_data_get_byte_order(ed);
	unsigned char e[12];
	if (fseek(f, off, SEEK_SET) != 0 || fread(e, 1, 2, f) != 2)
		return;
	int n = exif_get_short(e, bo);
	for (int i = 0; i < n; i++) {
		if (fseek(f, off + 2 + 12 * i, SEEK_SET) != 0 || fread(e, 1, 12, f) != 12)
			return;
		ExifTag tag = exif_get_short(e, bo);
		ExifFormat fmt = exif_get_short(e + 2, bo);
		unsigned long nComp = exif_get_long(e + 4, bo);
		unsigned long nSize = exif_format_get_size(fmt) * nComp;
		unsigned long nValue = fmt == EXIF_FORMAT_SHORT ? exif_get_short(e + 8, bo) : exif_get_long(e + 8, bo);
		if (tag == 0x100)
			*w = nValue;
		else if (tag == 0x101)
			*h = nValue;
		else if (tag == EXIF_TAG_EXIF_IFD_POINTER && ifd == EXIF_IFD_0) {
			read_tiff_ifd(f, ed, EXIF_IFD_EXIF, nValue, w, h);
			continue;
		}
		if (nSize == 0 || nSize > 0xFFFF)
			continue;
		ExifEntry *en = exif_entry_new();
		en->tag = tag;
		en->format = fmt;
		en->components = nComp;
		en->size = nSize;
		en->data = malloc(nSize);
		if (nSize <= 4)
			memcpy(en->data, e + 8, nSize);
		else if (fseek(f, exif_get_long(e + 8, bo), SEEK_SET) != 0 || fread(en->data, 1, nSize, f) != nSize)
			memset(en->data, 0, nSize);
		exif_content_add_entry(ed->ifd[ifd], en);
		exif_entry_unref(en);
	}
}

/* The text of a user comment, without its 8-byte character code. */
static void add_user_comment(Buf *b, ExifEntry *e, ExifByteOrder bo)
{
	if (e->size < 8) {
		buf_add(b, (const char *)e->data, e->size);
		return;
	}
	const unsigned char *d = e->data + 8;
	size_t n = e->size - 8;
	if (memcmp(e->data, "UNICODE\0", 8) == 0) {
		for (size_t i = 0; i + 1 < n; i += 2) {
			uint32_t c = bo == EXIF_BYTE_ORDER_MOTOROLA ? (d[i] << 8) | d[i + 1] : d[i] | (d[i + 1] << 8);
			if (c == 0)
				break;
			buf_add_utf8(b, c);
		}
		return;
	}
	size_t len = strnlen((const char *)d, n);
	buf_add(b, (const char *)d, len);
}

static void add_tag(Buf *b, ExifData *ed, int id)
{
	ExifEntry *e = NULL;
	for (int ifd = 0; ifd < EXIF_IFD_COUNT && !e; ifd++)
		e = exif_content_get_entry(ed->ifd[ifd], (ExifTag)id);
	if (!e || !e->data || e->size == 0)
		return;
	ExifByteOrder bo = exif_data_get_byte_order(ed);
	unsigned v;
	switch (id) {
	case EXIF_TAG_MODEL:
	case EXIF_TAG_DATE_TIME_ORIGINAL:
	case EXIF_TAG_DATE_TIME_DIGITIZED:
		buf_printf(b, "%d=", id);
		buf_add(b, (const char *)e->data, strnlen((const char *)e->data, e->size));
		buf_add(b, ";", 1);
		break;
	case EXIF_TAG_USER_COMMENT:
		buf_printf(b, "%d=", id);
		add_user_comment(b, e, bo);
		buf_add(b, ";", 1);
		break;
	case EXIF_TAG_ISO_SPEED_RATINGS:
	case EXIF_TAG_FLASH:
	case EXIF_TAG_METERING_MODE:
		if (e->format == EXIF_FORMAT_SHORT)
			v = exif_get_short(e->data, bo);
		else if (e->format == EXIF_FORMAT_LONG)
			v = exif_get_long(e->data, bo);
		else
			break;
		/* Bit 0 of the flash code says whether the flash fired: the callers read 1 or 0. */
		buf_printf(b, "%d=%u;", id, id == EXIF_TAG_FLASH ? v & 1 : v);
		break;
	case EXIF_TAG_EXPOSURE_TIME:
	case EXIF_TAG_FNUMBER:
	case EXIF_TAG_FOCAL_LENGTH:
		if (e->format == EXIF_FORMAT_RATIONAL) {
			ExifRational r = exif_get_rational(e->data, bo);
			buf_printf(b, "%d=%u-%u;", id, r.numerator, r.denominator);
		}
		break;
	}
}

static uint16_t *read_exif(const uint16_t *sFile, int nItems, const int *pItems)
{
	char *path = path_from_utf16(sFile);
	FILE *f = fopen(path, "rb");
	if (!f) {
		free(path);
		return utf16_from_text("err");
	}
	fseek(f, 0, SEEK_END);
	long nSize = ftell(f);
	long w = 0, h = 0;
	unsigned char hd[8] = {0};
	rewind(f);
	ExifData *ed = NULL;
	int bPixels;
	if (fread(hd, 1, 8, f) == 8 && (memcmp(hd, "II*\0", 4) == 0 || memcmp(hd, "MM\0*", 4) == 0)) {
		ed = exif_data_new();
		exif_data_set_byte_order(ed, hd[0] == 'I' ? EXIF_BYTE_ORDER_INTEL : EXIF_BYTE_ORDER_MOTOROLA);
		read_tiff_ifd(f, ed, EXIF_IFD_0, exif_get_long(hd + 4, exif_data_get_byte_order(ed)), &w, &h);
		bPixels = w > 0 && h > 0;
	} else {
		bPixels = read_pixel_size(f, &w, &h);
		ed = exif_data_new_from_file(path);
	}
	fclose(f);
	free(path);

	Buf b = {0};
	buf_add(&b, "", 0);
	for (int i = 0; i < nItems; i++) {
		int id = pItems[i];
		if (id == TAG_FILE_SIZE)
			buf_printf(&b, "%d=%ld;", id, nSize);
		else if (id == TAG_PIXELS && bPixels)
			buf_printf(&b, "%d=%ld;", id, w * h / 100);
		else if (id == TAG_WIDTH && bPixels)
			buf_printf(&b, "%d=%ld;", id, w);
		else if (id == TAG_HEIGHT && bPixels)
			buf_printf(&b, "%d=%ld;", id, h);
		else if (ed && id > TAG_HEIGHT)
			add_tag(&b, ed, id);
	}
	if (ed)
		exif_data_unref(ed);
	uint16_t *r = utf16_from_text(b.p);
	free(b.p);
	return r;
}

uint16_t *GetExifFromImage(const uint16_t *sFile, int nItems, const int *pItems,
	const uint16_t *sUserName, const uint16_t *sUserKey)
{
	(void)sUserName;
	(void)sUserKey;
	return read_exif(sFile, nItems, pItems);
}

uint16_t *GetExifImageStat(const uint16_t *sFile, int nItems, const int *pItems)
{
	return read_exif(sFile, nItems, pItems);
}

/* The key server of the maker can't be had: every key is refused. */
int CheckUserKey(const uint16_t *sUserName, const uint16_t *sUserKey)
{
	(void)sUserName;
	(void)sUserKey;
	return 0;
}

/* No trial days are left. */
int GetTrialDaysInfo(void)
{
	return 0;
}
