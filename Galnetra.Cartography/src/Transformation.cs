/*
 * Wraps a native coordinate-conversion library behind a configurable object. Callers set the input
 * and output coordinate system, zone number, zone width, an error-ignoring flag and a correction
 * mode, and every instance Transform overload ends in one native call that receives those settings
 * cast to integers. The scalar, array, Coordinate and Point overloads all route through the
 * three-value Transform, which turns the native status code into a TransformationException. Static
 * helpers convert between degrees, degree-minute-second triples and radians, and report a system's
 * coordinate range, without touching instance state. CoordSysFromString maps short text codes onto
 * the enums.
 */
using System;
using System.Runtime.InteropServices;

using Galnetra.Spatial.Geom;

namespace Galnetra.Cartography {
	public class Transformation {
		/// <summary>
		/// The native library receives these as their ordinal positions, from Cs42 = 0 up to
		/// CsXYZWGS84 = 16, so inserting or reordering members changes which system the library is
		/// asked for.
		/// </summary>
		public enum CoordSystem {
			Cs42,
			Cs65,
			Cs70,
			Cs74,
			Cs92,
			Cs2000,

			CsUTM,
			CsRauenberg,
			CsGUGIK80,
			CsPiesz,
			CsZelMo,

			CsWawa25,
			CsWawa75,
			CsBLHKrassovsky,
			CsBLHWGS84,
			CsXYZKrassovsky,
			CsXYZWGS84
		};

		/// <summary>
		/// Values are explicit because the integer itself is passed to the native call as the zone
		/// number. For example, Zn18 goes across as 18.
		/// </summary>
		public enum ZoneNumber {
			Zn1 = 1,
			Zn2 = 2,
			Zn3 = 3,
			Zn4 = 4,
			Zn5 = 5,
			Zn15 = 15,
			Zn18 = 18,
			Zn21 = 21,
			Zn24 = 24,
			Zn33 = 33,
			Zn34 = 34
		};

		/// <summary>
		/// Passed to the native call as the literal width, 3 or 6.
		/// </summary>
		public enum ZoneWidth {
			Zw3 = 3,
			Zw6 = 6
		};

		public enum Ellipsoid {
			Krassovsky,
			WGS84,
			Auto
		};

		/// <summary>
		/// The Correction setter turns this into two integer flags. At most one of them is ever 1,
		/// and None clears both.
		/// </summary>
		public enum Correction65 {
			EmpiricToMathematical,
			MathematicalToEmpiric,
			None
		};

		/// <summary>
		/// These settings are read by every instance Transform call, and none is validated here.
		/// The zone fields start at 0, which matches no named ZoneNumber or ZoneWidth member, so
		/// they reach the native call as 0 until set.
		/// </summary>
		private CoordSystem mCoordSystemIn;
		private CoordSystem mCoordSystemOut;
		private ZoneNumber mZoneNumberIn;
		private ZoneNumber mZoneNumberOut;
		private ZoneWidth mZoneWidthIn;
		private ZoneWidth mZoneWidthOut;

		[DllImport("GeoCarto.dll", EntryPoint = "geoCarto_init", SetLastError = true)]
		private static extern int geoCarto_init();

		/// <summary>
		/// Results come back through the three ref outputs. The int return is a status code, where
		/// 0 means success as ThrowException treats it.
		/// </summary>
		[DllImport("GeoCarto.dll", EntryPoint = "geoCartoTrans_convertEx", SetLastError = true)]
		private static extern int geoCartoTrans_convertEx(ref double outx, ref double outy, ref double outz,
			double inx, double iny, double inz,
			int coordIn, int coordOut,
			int zoneIn, int zoneOut,
			int zoneInWidth, int zoneOutWidth,
			int ignoreErrors,
			int correct65MatToEmp,
			int correct65EmpToMat);

		[DllImport("GeoCarto.dll", EntryPoint = "geoCartoTrans_degToDegMinSec", SetLastError = true)]
		private static extern int geoCartoTrans_degToDegMinSec(ref double pdDeg, ref double pdMin, ref double pdSec, double dDeg);

		[DllImport("GeoCarto.dll", EntryPoint = "geoCartoTrans_degMinSecToDeg", SetLastError = true)]
		private static extern double geoCartoTrans_degMinSecToDeg(double dDeg, double dMin, double dSec);

		[DllImport("GeoCarto.dll", EntryPoint = "geoCartoTrans_degMinSecToRad", SetLastError = true)]
		private static extern double geoCartoTrans_degMinSecToRad(double dDeg, double dMin, double dSec);

		[DllImport("GeoCarto.dll", EntryPoint = "geoCartoTrans_degToRad", SetLastError = true)]
		private static extern double geoCartoTrans_degToRad(double dDeg);

		[DllImport("GeoCarto.dll", EntryPoint = "geoCartoTrans_radToDeg", SetLastError = true)]
		private static extern double geoCartoTrans_radToDeg(double dRad);

		[DllImport("GeoCarto.dll", EntryPoint = "geoCartoTrans_radToDegMinSec", SetLastError = true)]
		private static extern int geoCartoTrans_radToDegMinSec(ref double pdDeg, ref double pdMin, ref double pdSec, double dRad);

		[DllImport("GeoCarto.dll", EntryPoint = "geoCartoTrans_getCoordSysRange", SetLastError = true)]
		private static extern int geoCartoTrans_getCoordSysRange(ref double pBlb, ref double pLlb, ref double pBru, ref double pLru,
			int coordIn, int zoneIn, int zoneInWidth);

		/// <summary>
		/// Runs the library's init entry point once per instance, before any conversion through it.
		/// Its return value is not inspected.
		/// </summary>
		public Transformation() {
			geoCarto_init();
		}

		public CoordSystem CoordSystemIn {
			get { return mCoordSystemIn; }
			set { mCoordSystemIn = value; }
		}

		public CoordSystem CoordSystemOut {
			get { return mCoordSystemOut; }
			set { mCoordSystemOut = value; }
		}

		public ZoneNumber ZoneNumberIn {
			get { return mZoneNumberIn; }
			set { mZoneNumberIn = value; }
		}

		public ZoneNumber ZoneNumberOut {
			get { return mZoneNumberOut; }
			set { mZoneNumberOut = value; }
		}

		public ZoneWidth ZoneWidthIn {
			get { return mZoneWidthIn; }
			set { mZoneWidthIn = value; }
		}

		public ZoneWidth ZoneWidthOut {
			get { return mZoneWidthOut; }
			set { mZoneWidthOut = value; }
		}

		private bool mIgnoreErrors = false;

		/// <summary>
		/// Integer mirror of mIgnoreErrors, kept in step by the setter because the native call
		/// takes the flag as an int.
		/// </summary>
		private int miIgnoreErrors = 0;

		public bool IgnoreErrors {
			get { return mIgnoreErrors; }
			set {
				mIgnoreErrors = value;
				if(mIgnoreErrors)
					miIgnoreErrors = 1;
				else
					miIgnoreErrors = 0;
			}
		}

		private Correction65 mCorrection65 = Correction65.None;
		/// <summary>
		/// Integer flags derived from mCorrection65 by the Correction setter and passed in the
		/// order the native signature expects: MatToEmp first, then EmpToMat.
		/// </summary>
		private int miCorrect65EmpToMat = 0;
		private int miCorrect65MatToEmp = 0;

		public Correction65 Correction {
			get { return mCorrection65; }
			set {
				mCorrection65 = value;
				if(mCorrection65 == Correction65.EmpiricToMathematical)
					miCorrect65EmpToMat = 1;
				else
					miCorrect65EmpToMat = 0;
				if(mCorrection65 == Correction65.MathematicalToEmpiric)
					miCorrect65MatToEmp = 1;
				else
					miCorrect65MatToEmp = 0;
			}
		}

		public void Transform(ref double outX, ref double outY, ref double outZ,
			double inX, double inY, double inZ) {
			int error = geoCartoTrans_convertEx(ref outX, ref outY, ref outZ,
				inX, inY, inZ,
				(int)mCoordSystemIn, (int)mCoordSystemOut,
				(int)ZoneNumberIn, (int)ZoneNumberOut,
				(int)ZoneWidthIn, (int)ZoneWidthOut,
				miIgnoreErrors,
				miCorrect65MatToEmp,
				miCorrect65EmpToMat);

			// When IgnoreErrors is on, only status -20, the out-of-range code, is swallowed. Any
			// other code still goes to ThrowException, which returns for 0 and for codes it does
			// not list. With IgnoreErrors off, -20 throws as well.
			if(error != -20 || !mIgnoreErrors)
				TransformationException.ThrowException(error);
		}

		/// <summary>
		/// Two-dimensional form. Input height is fixed at 0.0, because outZ is passed as inZ while
		/// still zero, and the output height is discarded.
		/// </summary>
		public void Transform(ref double outX, ref double outY, double inX, double inY) {
			double outZ = 0.0;
			Transform(ref outX, ref outY, ref outZ, inX, inY, outZ);
		}

		public void Transform(double[] outX, double[] outY, double[] outZ,
			double[] inX, double[] inY, double[] inZ) {
			// All six arrays must have equal length, otherwise nothing is converted. A null array
			// fails at its Length access before this check can throw.
			if(outX.Length != outY.Length ||
				outY.Length != outZ.Length ||
				outZ.Length != inX.Length ||
				inX.Length != inY.Length ||
				inY.Length != inZ.Length)
				throw new TransformationException("Bad lengths for tables");

			// Points are converted in index order and written straight into the output arrays. If
			// one throws, earlier entries are already overwritten and later ones are left as they
			// were.
			for(int i = 0; i < outX.Length; i++)
				Transform(ref outX[i], ref outY[i], ref outZ[i],
					inX[i], inY[i], inZ[i]);
		}

		/// <summary>
		/// Goes through the 2D overload, so input height is 0 and output height is dropped.
		/// </summary>
		public Coordinate Transform(double x, double y) {
			double outX = 0.0, outY = 0.0;
			Transform(ref outX, ref outY, x, y);
			return new Coordinate(outX, outY);
		}

		/// <summary>
		/// Only X and Y are used. The result is a new Point and the argument is not modified.
		/// </summary>
		public Point Transform(Point point) {
			double outX = 0.0, outY = 0.0;
			Transform(ref outX, ref outY, point.X, point.Y);
			return new Point(outX, outY);
		}

		/// <summary>
		/// Builds a parallel array of the same length. If any point throws, the partly filled
		/// result is lost and the exception propagates.
		/// </summary>
		public Point[] Transform(Point[] points) {
			Point[] result = new Point[points.Length];
			for(int i = 0; i < points.Length; i++)
				result[i] = Transform(points[i]);
			return result;
		}

		/// <summary>
		/// Splits a decimal-degree value into degree, minute and second parts written through the
		/// ref arguments. A nonzero native status is raised via ThrowException.
		/// </summary>
		public static void DegToDegMinSec(ref double deg, ref double min, ref double sec, double degree)  {
			int error = geoCartoTrans_degToDegMinSec(ref deg, ref min, ref sec, degree);
			if(error != 0)
				TransformationException.ThrowException(error);
		}

		/// <summary>
		/// These value-returning helpers pass the native result straight back, with no status
		/// check.
		/// </summary>
		public static double DegMinSecToDeg(double deg, double min, double sec) {
			return geoCartoTrans_degMinSecToDeg(deg, min, sec);
		}

		public static double DegMinSecToRad(double deg, double min, double sec) {
			return geoCartoTrans_degMinSecToRad(deg, min, sec);
		}

		public static double DegToRad(double deg) {
			return geoCartoTrans_degToRad(deg);
		}

		/// <summary>
		/// Converts X and Y independently. Any Z the Point may carry is not copied.
		/// </summary>
		public static Point DegToRad(Point point) {
			return new Point(
				DegToRad(point.X),
				DegToRad(point.Y));
		}

		public static double RadToDeg(double rad) {
			return geoCartoTrans_radToDeg(rad);
		}

		public static Point RadToDeg(Point point) {
			return new Point(
				RadToDeg(point.X),
				RadToDeg(point.Y));
		}

		/// <summary>
		/// Same status handling as DegToDegMinSec, starting from radians.
		/// </summary>
		public static void RadToDegMinSec(ref double deg, ref double min, ref double sec, double rad)  {
			int error = geoCartoTrans_radToDegMinSec(ref deg, ref min, ref sec, rad);
			if(error != 0)
				TransformationException.ThrowException(error);
		}

		/// <summary>
		/// Writes the four bounds for the given system, zone and width into the ref arguments. The
		/// method is static, so instance settings play no part.
		/// </summary>
		public static void GetCoordSysRange(ref double Blb, ref double Llb, ref double Bru, ref double Lru,
			CoordSystem coordSystem, ZoneNumber zoneNumber, ZoneWidth zoneWidth) {
				int error = geoCartoTrans_getCoordSysRange(ref Blb, ref Llb, ref Bru, ref Lru,
					(int)coordSystem, (int)zoneNumber, (int)zoneWidth);
			if(error != 0)
				TransformationException.ThrowException(error);
		}

		/// <summary>
		/// Each comparison is a case-insensitive exact match. Only the outputs the matched code
		/// defines are assigned: for example, "2000.18" sets Cs2000 and Zn18 but leaves zw as
		/// passed, and "70" sets only cs. No match, including a null string (which String.Compare
		/// orders before any string), returns false with all three untouched.
		/// </summary>
		public static bool CoordSysFromString(ref CoordSystem cs, ref ZoneNumber zn, ref ZoneWidth zw, string str) {
			if(String.Compare("42.3.15", str, true) == 0) {
				cs = CoordSystem.Cs42;
				zw = ZoneWidth.Zw3;
				zn = ZoneNumber.Zn15;
			} else if(String.Compare("42.3.18", str, true) == 0) {
				cs = CoordSystem.Cs42;
				zw = ZoneWidth.Zw3;
				zn = ZoneNumber.Zn18;
			} else if(String.Compare("42.3.21", str, true) == 0) {
				cs = CoordSystem.Cs42;
				zw = ZoneWidth.Zw3;
				zn = ZoneNumber.Zn21;
			} else if(String.Compare("42.3.24", str, true) == 0) {
				cs = CoordSystem.Cs42;
				zw = ZoneWidth.Zw3;
				zn = ZoneNumber.Zn24;
			} else if(String.Compare("42.6.15", str, true) == 0) {
				cs = CoordSystem.Cs42;
				zw = ZoneWidth.Zw6;
				zn = ZoneNumber.Zn15;
			} else if(String.Compare("42.6.21", str, true) == 0) {
				cs = CoordSystem.Cs42;
				zw = ZoneWidth.Zw6;
				zn = ZoneNumber.Zn21;
			} else if(String.Compare("65.1", str, true) == 0) {
				cs = CoordSystem.Cs65;
				zn = ZoneNumber.Zn1;
			} else if(String.Compare("65.2", str, true) == 0) {
				cs = CoordSystem.Cs65;
				zn = ZoneNumber.Zn2;
			} else if(String.Compare("65.3", str, true) == 0) {
				cs = CoordSystem.Cs65;
				zn = ZoneNumber.Zn3;
			} else if(String.Compare("65.4", str, true) == 0) {
				cs = CoordSystem.Cs65;
				zn = ZoneNumber.Zn4;
			} else if(String.Compare("65.5", str, true) == 0) {
				cs = CoordSystem.Cs65;
				zn = ZoneNumber.Zn5;
			} else if(String.Compare("70", str, true) == 0) {
				cs = CoordSystem.Cs70;
			} else if(String.Compare("74", str, true) == 0) {
				cs = CoordSystem.Cs74;
			} else if(String.Compare("92", str, true) == 0) {
				cs = CoordSystem.Cs92;
			} else if(String.Compare("2000.15", str, true) == 0) {
				cs = CoordSystem.Cs2000;
				zn = ZoneNumber.Zn15;
			} else if(String.Compare("2000.18", str, true) == 0) {
				cs = CoordSystem.Cs2000;
				zn = ZoneNumber.Zn18;
			} else if(String.Compare("2000.21", str, true) == 0) {
				cs = CoordSystem.Cs2000;
				zn = ZoneNumber.Zn21;
			} else if(String.Compare("2000.24", str, true) == 0) {
				cs = CoordSystem.Cs2000;
				zn = ZoneNumber.Zn24;
			} else if(String.Compare("UTM.33", str, true) == 0) {
				cs = CoordSystem.CsUTM;
				zn = ZoneNumber.Zn33;
			} else if(String.Compare("UTM.34", str, true) == 0) {
				cs = CoordSystem.CsUTM;
				zn = ZoneNumber.Zn34;
			} else if(String.Compare("R", str, true) == 0) {
				cs = CoordSystem.CsRauenberg;
			} else if(String.Compare("GUGIK", str, true) == 0) {
				cs = CoordSystem.CsGUGIK80;
			} else if(String.Compare("Piesz", str, true) == 0) {
				cs = CoordSystem.CsPiesz;
			} else if(String.Compare("ZelMo", str, true) == 0) {
				cs = CoordSystem.CsZelMo;
			} else if(String.Compare("Wawa25", str, true) == 0) {
				cs = CoordSystem.CsWawa25;
			} else if(String.Compare("Wawa75", str, true) == 0) {
				cs = CoordSystem.CsWawa75;
			} else if(String.Compare("BLHKras", str, true) == 0) {
				cs = CoordSystem.CsBLHKrassovsky;
			} else if(String.Compare("BLHWGS84", str, true) == 0) {
				cs = CoordSystem.CsBLHWGS84;
			} else if(String.Compare("XYZKras", str, true) == 0) {
				cs = CoordSystem.CsXYZKrassovsky;
			} else if(String.Compare("XYZWGS84", str, true) == 0) {
				cs = CoordSystem.CsXYZWGS84;
			} else
				return false;
			return true;
		}
	} // Transformation

	/// <summary>
	/// Exception type raised both for native status codes and for mismatched array lengths in the
	/// array Transform.
	/// </summary>
	public class TransformationException : ApplicationException {
		public TransformationException() : base() { }
		public TransformationException(string message) : base(message) { }
		public TransformationException(string message, Exception inner) : base(message, inner) { }

		/// <summary>
		/// Maps each listed status code, from -10 to -22, to its own message. Status 0 returns
		/// without throwing, and so does any code not listed, so this does not throw for every
		/// nonzero value.
		/// </summary>
		public static void ThrowException(int error) {
			switch(error) {
				case 0:     return;
				case -10:   throw new TransformationException("Nieokreślony błąd");
				case -11:   throw new TransformationException("Odwzorowanie nie jest zdefiniowane");
				case -12:   throw new TransformationException("Parametr równy NULL");
				case -13:   throw new TransformationException("Błędny numer pasa dla ukł. wejściowego");
				case -14:   throw new TransformationException("Błędny numer pasa dla ukł. wyjściowego");
				case -15:   throw new TransformationException("Błędna szerokość pasa dla ukł. wejściowego");
				case -16:   throw new TransformationException("Błędna szerokość pasa dla ukł. wyjściowego");
				case -17:   throw new TransformationException("Błędny układ współrzędnych");
				case -18:   throw new TransformationException("Współrzędna mniejsza od zera");
				case -19:   throw new TransformationException("Współrzędna nie została poprawnie zainicjowana");
				case -20:   throw new TransformationException("Współrzędne znajdują się poza dopuszczalnym zakresem");
				case -21:   throw new TransformationException("Błędny parametr");
				case -22:   throw new TransformationException("Błędna skala");
			} // switch
		} // ThrowException
	} // TransformationException
} // namespace
