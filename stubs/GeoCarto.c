/*
 * Stand-in for GeoCarto.dll, the native coordinate library that
 * Galnetra.Cartography.Transformation calls through DllImport. It is not the
 * original library: it answers the same entry points and hands the real
 * work on to PROJ (libproj). Mono loads it as libGeoCarto.so.
 * Return codes are those that TransformationException.ThrowException maps.
 */
#include <math.h>
#include <stdio.h>
#include <string.h>
#include <proj.h>

#define ERR_UNDEFINED   -10
#define ERR_NO_SYSTEM   -11
#define ERR_NULL        -12
#define ERR_ZONE_IN     -13
#define ERR_WIDTH_IN    -15
#define ERR_SYSTEM      -17
#define ERR_RANGE       -20

/* Order of Transformation.CoordSystem */
enum { Cs42, Cs65, Cs70, Cs74, Cs92, Cs2000, CsUTM, CsRauenberg, CsGUGIK80, CsPiesz,
	CsZelMo, CsWawa25, CsWawa75, CsBLHKrassovsky, CsBLHWGS84, CsXYZKrassovsky, CsXYZWGS84, CsCount };

static PJ_CONTEXT *ctx;

/* PROJ objects made so far, keyed by the definitions they join ("" = geodetic system of from). */
#define CACHE_SIZE 64
static struct { char from[256], to[256]; PJ *pj; } cache[CACHE_SIZE];
static int cached;

/*
 * Definition of one system; for the output system the zone codes are one lower
 * (-14, -16). Zones are read only where the system has them.
 */
static int crs_def(char *def, int cs, int zone, int width, int out)
{
	int code = 0;
	switch (cs) {
	case Cs42:
		if (width == 3)
			code = zone == 15 ? 3329 : zone == 18 ? 3330 : zone == 21 ? 3331 : zone == 24 ? 3332 : 0;
		else if (width == 6)
			code = zone == 15 ? 3333 : zone == 21 ? 3334 : 0;
		else
			return ERR_WIDTH_IN - out;
		break;
	case Cs65:
		code = zone == 1 ? 3120 : zone >= 2 && zone <= 5 ? 2170 + zone : 0;
		break;
	case Cs92: code = 2180; break;
	case Cs2000:
		code = zone == 15 ? 2176 : zone == 18 ? 2177 : zone == 21 ? 2178 : zone == 24 ? 2179 : 0;
		break;
	case CsUTM:
		code = zone == 33 || zone == 34 ? 32600 + zone : 0;
		break;
	case CsGUGIK80: code = 3328; break;
	case CsBLHKrassovsky: code = 4179; break;
	case CsBLHWGS84: code = 4326; break;
	case CsXYZWGS84: code = 4978; break;
	case CsXYZKrassovsky:
		/* named datum: PROJ joins it to its own transformations for Pulkovo 1942(58) */
		strcpy(def, "GEODCRS[\"Pulkovo 1942(58)\",DATUM[\"Pulkovo 1942(58)\",ELLIPSOID[\"Krassowsky 1940\",6378245,298.3]],"
			"CS[Cartesian,3],AXIS[\"X\",geocentricX],AXIS[\"Y\",geocentricY],AXIS[\"Z\",geocentricZ],LENGTHUNIT[\"metre\",1]]");
		return 0;
	default:
		return cs < 0 || cs >= CsCount ? ERR_SYSTEM : ERR_NO_SYSTEM;
	}
	if (code == 0)
		return ERR_ZONE_IN - out;
	sprintf(def, "EPSG:%d", code);
	return 0;
}

static int geocentric(int cs)
{
	return cs == CsXYZKrassovsky || cs == CsXYZWGS84;
}

/* Transformation from one system to another, or to its own geodetic system when to is "". */
static PJ *operation(const char *from, const char *to)
{
	PJ *pj = NULL, *crs, *geod, *raw;
	int i;
	for (i = 0; i < cached; i++)
		if (strcmp(cache[i].from, from) == 0 && strcmp(cache[i].to, to) == 0)
			return cache[i].pj;
	if (*to) {
		raw = proj_create_crs_to_crs(ctx, from, to, NULL);
	} else {
		crs = proj_create(ctx, from);
		geod = crs ? proj_crs_get_geodetic_crs(ctx, crs) : NULL;
		raw = geod ? proj_create_crs_to_crs_from_pj(ctx, crs, geod, NULL, NULL) : NULL;
		proj_destroy(geod);
		proj_destroy(crs);
	}
	if (raw) {
		/* longitude/easting first, whatever the system's own axis order */
		pj = proj_normalize_for_visualization(ctx, raw);
		proj_destroy(raw);
	}
	if (pj && cached < CACHE_SIZE) {
		strcpy(cache[cached].from, from);
		strcpy(cache[cached].to, to);
		cache[cached++].pj = pj;
	}
	return pj;
}

/* Area of use of a system in degrees; the whole globe where PROJ names none. */
static void area(const char *def, double *south, double *west, double *north, double *east)
{
	PJ *crs = proj_create(ctx, def);
	if (!crs || !proj_get_area_of_use(ctx, crs, west, south, east, north, NULL)) {
		*south = -90; *west = -180; *north = 90; *east = 180;
	}
	proj_destroy(crs);
}

/* Whether the point, in the system's own coordinates, lies in its area of use (geocentric: the globe). */
static int in_area(const char *def, int cs, PJ_COORD c)
{
	double s, w, n, e;
	PJ *pj;
	if (geocentric(cs))
		return 1;
	if (!(pj = operation(def, "")))
		return 0;
	c = proj_trans(pj, PJ_FWD, c);
	area(def, &s, &w, &n, &e);
	return c.lpz.lam >= w && c.lpz.lam <= e && c.lpz.phi >= s && c.lpz.phi <= n;
}

int geoCarto_init(void)
{
	if (!ctx)
		ctx = proj_context_create();
	return ctx ? 0 : ERR_UNDEFINED;
}

int geoCartoTrans_convertEx(double *outx, double *outy, double *outz,
	double inx, double iny, double inz,
	int coordIn, int coordOut, int zoneIn, int zoneOut, int zoneInWidth, int zoneOutWidth,
	int ignoreErrors, int correct65MatToEmp, int correct65EmpToMat)
{
	char in[256], out[256];
	int err;
	PJ *pj;
	PJ_COORD c, r;
	(void)ignoreErrors;
	if (!outx || !outy || !outz)
		return ERR_NULL;
	if ((err = crs_def(in, coordIn, zoneIn, zoneInWidth, 0)) != 0 ||
		(err = crs_def(out, coordOut, zoneOut, zoneOutWidth, 1)) != 0)
		return err;
	/* no 1965 correction data here */
	if (correct65MatToEmp || correct65EmpToMat)
		return ERR_NO_SYSTEM;
	if (geoCarto_init() != 0 || !(pj = operation(in, out)))
		return ERR_UNDEFINED;
	/* X is the northing or latitude, Y the easting or longitude; geocentric X, Y, Z stay */
	c = geocentric(coordIn) ? proj_coord(inx, iny, inz, 0) : proj_coord(iny, inx, inz, 0);
	r = proj_trans(pj, PJ_FWD, c);
	if (r.xyz.x == HUGE_VAL)
		return ERR_UNDEFINED;
	*outx = geocentric(coordOut) ? r.xyz.x : r.xyz.y;
	*outy = geocentric(coordOut) ? r.xyz.y : r.xyz.x;
	*outz = r.xyz.z;
	if (!in_area(in, coordIn, c) || !in_area(out, coordOut, r))
		return ERR_RANGE;
	return 0;
}

int geoCartoTrans_getCoordSysRange(double *pBlb, double *pLlb, double *pBru, double *pLru,
	int coordIn, int zoneIn, int zoneInWidth)
{
	char def[256];
	int err;
	if (!pBlb || !pLlb || !pBru || !pLru)
		return ERR_NULL;
	if ((err = crs_def(def, coordIn, zoneIn, zoneInWidth, 0)) != 0)
		return err;
	if (geoCarto_init() != 0)
		return ERR_UNDEFINED;
	area(def, pBlb, pLlb, pBru, pLru);
	return 0;
}

/* Angles: every part of a split angle carries the angle's sign. */
int geoCartoTrans_degToDegMinSec(double *pdDeg, double *pdMin, double *pdSec, double dDeg)
{
	double a = fabs(dDeg), sign = dDeg < 0 ? -1 : 1, d, m, s;
	if (!pdDeg || !pdMin || !pdSec)
		return ERR_NULL;
	d = floor(a);
	m = floor((a - d) * 60);
	s = ((a - d) * 60 - m) * 60;
	*pdDeg = sign * d;
	*pdMin = sign * m;
	*pdSec = sign * s;
	return 0;
}

double geoCartoTrans_degMinSecToDeg(double dDeg, double dMin, double dSec)
{
	return dDeg + dMin / 60 + dSec / 3600;
}

double geoCartoTrans_degToRad(double dDeg)
{
	return dDeg * M_PI / 180;
}

double geoCartoTrans_radToDeg(double dRad)
{
	return dRad * 180 / M_PI;
}

double geoCartoTrans_degMinSecToRad(double dDeg, double dMin, double dSec)
{
	return geoCartoTrans_degToRad(geoCartoTrans_degMinSecToDeg(dDeg, dMin, dSec));
}

int geoCartoTrans_radToDegMinSec(double *pdDeg, double *pdMin, double *pdSec, double dRad)
{
	return geoCartoTrans_degToDegMinSec(pdDeg, pdMin, pdSec, geoCartoTrans_radToDeg(dRad));
}
