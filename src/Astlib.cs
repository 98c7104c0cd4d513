/*
 * Collects static astronomy routines: calendar and Julian-day conversions, sidereal time,
 * coordinate transforms, rise, set and transit times, and Kepler-orbit positions for the Sun, Moon
 * and planets. Results come back through out parameters, and the routines chain into each other. A
 * Julian day is turned into centuries and days from an epoch, then into orbital elements and a
 * mean anomaly. kepler solves for the eccentric anomaly, ellip_sub_argument and
 * helio_equ_coordinates build heliocentric equatorial vectors, and equatorial turns the
 * Earth-relative difference into right ascension and declination. Angles are degrees, except right
 * ascension, sidereal times and clock times, which are hours. The only shared state is the set of
 * public static fields.
 */
using System;

namespace User
{

	/// <summary>
	/// Every method is static and allocates its own arrays, so calls share no buffers; the writable
	/// static fields below are the only state that carries between calls.
	/// </summary>
	public class Astlib
	{


		/// <summary>
		/// These constants are plain public static fields, not const or readonly, so an assignment
		/// anywhere changes every later calculation that reads them.
		/// </summary>
		public static double Gaussian_const = 0.01720209895;
		public static double Light_speed = 2.99792458e+8;
		public static double Light_timeunit = 499.004782;
		public static double Equrad_earth = 6.37814e+6;
		public static double Gravitation = 6.672e-11;
		/// <summary>
		/// Fixed obliquity in degrees, read by ellip_sub_argument to tilt orbit vectors from
		/// ecliptic to equatorial axes; the Moon path uses the date-dependent value from ecliptic()
		/// instead.
		/// </summary>
		public static double Ecliptic = 23.43929111;
		public static double Solar_parallax = 8.794148;
		public static double Helio_gravitation = 1.32712438e+20;
		public static double Solar_mass = 1.9891e+30;
		/// <summary>
		/// sun_equ_coordinates multiplies the geocentric distance by this factor so that it can be
		/// divided into lengths given in metres, such as Geo_radius.
		/// </summary>
		public static double Unit_distance = 1.4959787e+11;
		/// <summary>
		/// Length in metres read by hight_parallax and by sun_equ_coordinates for the Sun's
		/// parallax.
		/// </summary>
		public static double Geo_radius = 6.371012e+6;


		//-----------------------------------------------------------

		public static double JulianDate(double year, double month, double day) {

			// Returns a Julian day for a calendar date, choosing the Julian-calendar or Gregorian
			// formula from a rough decimal year gamma; a fractional day carries straight into the
			// result.
			double gamma;
			double result = 0;

			// gamma must be taken before the January/February shift below, which would move those
			// months into the previous year. Example 2000-01-01: 2000 + 0 + 1/365.25 ≈ 2000.0027,
			// so the Gregorian branch is used.
			gamma = year + (month-1)/12 + day/365.25;

			// January and February are counted as months 13 and 14 of the previous year, so the
			// leap day falls at the end of the counted year and the floor(30.59·(month − 2)) month
			// offsets stay regular.
			if(month <= 2){
				year = year -1;
				month = month + 12;
			}

			// Below this threshold the formula is the same one JulianCalendarToJulianDate uses.
			if(gamma < 1582.763689){
				
				result = Math.Floor(year*365.25) + Math.Floor(30.59*(month-2)) + day + 1721086.5;
			}

			// From this threshold on, the 400-year and 100-year leap-day corrections are applied,
			// as in GregorianToJulianDate; 2000-01-01 yields 2451544.5.
			if(gamma >= 1582.791067){
				result=Math.Floor(year*365.25)+Math.Floor(year/400)-Math.Floor(year/100)+Math.Floor(30.59*(month-2))+day+1721088.5;
			}

			// A gamma strictly between the two thresholds matches neither formula, and the method
			// returns the literal 1582.791067 rather than a value in the Julian-day range.
			if(gamma >= 1582.763689 && gamma < 1582.791067){
				result = 1582.791067;
			}		
			return result;
		}

		public static void GreenwichSiderealTime(double jdy, out double gst){
			// Computes an approximate sidereal time in hours from a linear rate on days counted
			// from 2440000.5; unlike SiderealTime2000 it does not split off the time of day first.
			double t;
			t = jdy - 2440000.5;
			double result, ip, result2;
			// Whole and fractional days are multiplied separately, but the sum is simply t +
			// 0.0027378·t.
			result2 = Math2.modf(t, out ip);
			result = t + 0.27378 * (ip*0.01) + 0.27378*result2*0.01;
			// The phase at t = 0 is added and only the fractional day is kept, scaled to hours.
			// Example: jdy = 2440000.5 gives t = 0, result 0.67052, gst = 16.09248 h.
			result = result + 0.67052;
			result2 = Math2.modf(result, out ip);
			result2 = result2 * 24;
			gst = result2;

		}
	//-----------------------------------------------------------

		public static void HoursToHms(double h, out double hh, out double mn, out double ss) {
			// Splits decimal hours into hours, minutes and seconds using the fractions from
			// Math2.modf, then carries any overflow upward. Example: 1.5 gives 1 h 30 m 0 s, and
			// 25.25 gives 1 h 15 m 0 s after the 24-hour wrap.
			double minutes;
			minutes = Math2.modf(h , out hh);
			minutes = minutes * 60.0;
			double minuteFraction;
			minuteFraction = Math2.modf(minutes, out mn);
			double second;
			second = minuteFraction * 60.0;
			// Seconds above 59.99 would show as 60. Math.Max clamps the remainder at zero, so
			// 59.995 s becomes 0 s and mn gains one.
			while (second > 59.99) {
				second = Math.Max(second - 60.0, 0.0);
				mn = mn + 1;
			}
			// A carried minute can push mn to 60, which then rolls into hh.
			while (mn > 59.99) {
				mn = mn - 60.0;
				hh = hh + 1;
			}
			// The wrap only works upward; negative hours are not brought into 0–24 here.
			while (hh >= 24.0) {
				hh = hh - 24.0;
		    }
			ss = second;
	}
		//-----------------------------------------------------------

		public static void dmstodeg(double dd, double dm, double ds, out double deg)
		{
			// Only dd sets the sign. With dd negative, dm and ds are negated, so (−10, 30, 0)
			// gives −10.5. When dd is 0, the sign comes from dm and ds as they are passed.
			if (dd < 0) {
				dm = -dm;
				ds = -ds;
			}
			deg = ds / 3600.0 + dm / 60.0 + dd;
		}

		//-----------------------------------------------------------
		public static void degtodms(double deg, out double dd, out double mn, out double ss) {

			// Splits decimal degrees in the same way as HoursToHms, with the same 59.99 carries,
			// wraps degrees below 360, and for negative input leaves the sign on dd only, so the
			// output matches what dmstodeg expects.
			double mn2;
			double degrees = deg;
			double minutes,minuteFraction,seconds;
			minutes=Math2.modf(degrees , out degrees);
			minutes = minutes * 60.0;
			minuteFraction = Math2.modf(minutes, out mn2);
			seconds = minuteFraction*60.0;
			// These carries only fire for positive parts; for a negative deg, the parts from
			// Math2.modf are still negative until the sign flip below.
			while (seconds > 59.99) {
				seconds = Math.Max(seconds - 60.0, 0.0);
				mn2 = mn2 + 1;
			}
			while (mn2 > 59.99) {
				mn2 = mn2 - 60.0;
				degrees = degrees + 1;
			}
			while (degrees >= 360.0) {
				degrees = degrees - 360.0;
			}
			// Example −10.5: modf gives −10 and −0.5, so mn2 is −30. The flip yields (−10, 30, 0),
			// which dmstodeg turns back into −10.5.
			if (deg < 0) {
				mn2 = -mn2;
				seconds = -seconds;
			}
			dd = degrees;
			mn = mn2;
			ss = seconds;

		}

		//-----------------------------------------------------------
		public static void HmsToHours(double hh, double mn, double ss, out double hour) {

			// Adds the three parts as given, with no sign handling, so a negative time needs all
			// three parts negative.
			hour = ss / 3600.0 + mn / 60.0 + hh;

		}

		//-----------------------------------------------------------
		public static void JulianDateToYmd(double jd, out double yy, out double mm, out double dd) {
			// Chooses the calendar from the Julian day. Values at or above 2299160.5 go to jdtog
			// and lower values to JulianDateToJulianCalendar; both return the time of day as a
			// fraction of dd.
			double year = 0.0;
			double month = 0.0;
			double day = 0.0;
		
			if (jd >= 2299160.5) {//gregorian calendar
				jdtog(jd, out year, out month, out day);
			}
			if (jd < 2299160.5) {//Julian calendar
				JulianDateToJulianCalendar(jd, out year, out month, out day);
			}
			yy = year;
			mm = month;
			dd = day;
}

		//-----------------------------------------------------------
		public static void jdtog(double jd, out double yy, out double mm, out double dd) {
			// Converts a Julian day to a Gregorian date using only floors. b offsets the whole day
			// count, c counts 36524.25-day centuries, d is the day within that century, em is the
			// year within it, and f is a day count in a March-based year. g is the month index in
			// 30.59-day steps, and h is 1 for January and February, which moves them into the
			// following year.
			double a = jd;
			double b = Math.Floor(a) + 68569.0;
			double c = Math.Floor(b / 36524.25);
			double d = b - Math.Floor(c * 36524.25 + 0.75);
			double day;
			double em = Math.Floor((d + 1) / 365.2425);
			double f = d - Math.Floor(em * 365.25) + 31;
			double g = Math.Floor(f / 30.59);
			double ip;
			double h = Math.Floor(g / 11);

			// l = g − 12h + 2 maps g = 1…10 to March…December and g = 11, 12 to January and
			// February.
			double l = g - 12.0 * h + 2.0;
			double y2 = (c - 49.0) * 100.0 + em + h;
			double fraction = Math2.modf(a, out ip);
			// Julian days begin at noon, so 0.5 plus the fraction of jd is added to the day.
			// Example jd = 2451545.0: c = 68, d = 36465, em = 99, f = 337, g = 11, h = 1, giving
			// month 1, year (68 − 49)·100 + 99 + 1 = 2000 and day 337 − 336 + 0.5 = 1.5.
			day = f - Math.Floor(g * 30.59) + 0.5+fraction;
			yy = y2;
			mm = l;
			dd = day;
		}

		//-----------------------------------------------------------
		public static void JulianDateToJulianCalendar(double jd, out double yy, out double mm, out double dd) {
			// Follows the same steps as jdtog, but uses a plain 36525-day century and its own day
			// offset in b, with no Gregorian century rule, so the date it returns is in the Julian
			// calendar.
			double a = jd;
			double b = Math.Floor(a) + 68607.0;
			double c = Math.Floor(b / 36525.0);
			double d = b - Math.Floor(c * 36525.0);
			double day;
			double em = Math.Floor((d + 1) / 365.25);
			double f = d - Math.Floor(em * 365.25) + 31;
			double g = Math.Floor(f / 30.59);
			double h = Math.Floor(g / 11);
			double ip;
			double l = g - h * 12.0 + 2.0;
			double y2 = (c - 49.0) * 100.0 + em + h;
			double fraction = Math2.modf(a, out ip);
			day = f - Math.Floor(g * 30.59) + 0.5+fraction;
			yy = y2;
			mm = l;
			dd = day;
		}

		//-----------------------------------------------------------

		public static void JulianToGregorian(double jy, double jm, double jd, out double gy, out double gm, out double gd) {
			// Converts a Julian-calendar date to a Gregorian one by way of a Julian day:
			// JulianCalendarToJulianDate first, then jdtog.
			double jyy = jy;
			double julianDate;
			JulianCalendarToJulianDate(jyy, jm, jd, out julianDate);
			double gm2,gd2;
			jdtog(julianDate, out gy, out gm2, out gd2);
			// Only the size of the year matters for the 400-year test below, so a negative year is
			// made positive.
			if (jyy < 0)
				jyy = jyy * -1;
			double modulo = Math2.fmod(jyy, 400);
			// When the Julian year is not a multiple of 400 and the Gregorian result falls on
			// February 29 or later in February, it is moved into March with 28 days removed, so
			// 2/29 becomes 3/1 and 2/29.5 becomes 3/1.5.
			if (modulo > 0 && gm2 == 2 && gd2 >= 29) {
				gm2 = 3;
				gd2 = gd2 - 28;
			}
			gm = gm2;
			gd = gd2;
		}

		//-----------------------------------------------------------

		public static int JulianCalendarToJulianDate(double yy, double mm, double dd, out double jjdy) {
			// Converts a Julian-calendar date to a Julian day with the month shift from JulianDate
			// and no century rule, and always returns 1. Example 2000-01-01: y = 1999, m = 13,
			// giving 730134 + 336 + 1 + 1721086.5 = 2451557.5, which is 13 days after the
			// Gregorian 2000-01-01 value.
			double y = yy;
			double m = mm;
			double day = dd;
			if (m <= 2) {
				y = y - 1;
				m = m + 12;
			}
			double days = Math.Floor(y * 365.25) + Math.Floor(30.59 * (m - 2)) + day + 1721086.5;
			jjdy = days;
			return 1;
		}

		//-----------------------------------------------------------

		public static int GregorianToJulianDate(double yy, double mm, double dd, out double gjdy) {
			// Applies the same formula JulianDate uses past its upper threshold, with no threshold
			// test, and always returns 1.
			double y = yy;
			double m = mm;
			double day = dd;
			if (m <= 2) {
				y = y - 1;
				m = m + 12;
			}
			// Example 2000-01-01: y = 1999, m = 13, giving floor(730134.75) + 4 − 19 +
			// floor(336.49) + 1 + 1721088.5 = 2451544.5.
			double days = Math.Floor(y * 365.25) + Math.Floor(y / 400) - Math.Floor(y / 100) + Math.Floor(30.59 * (m - 2)) + day + 1721088.5;
			gjdy = days;
			return 1;
		}

		//-----------------------------------------------------------

		public static void GregorianToJulian(double gy, double gm, double gd, out double jy, out double jm, out double jd) {
			// Converts a Gregorian date to a Julian-calendar date through a Julian day; the
			// constant return value of GregorianToJulianDate is not needed.
			double gjdy;
			GregorianToJulianDate(gy, gm, gd, out gjdy);
			JulianDateToJulianCalendar(gjdy, out jy, out jm, out jd);
		}

		//-----------------------------------------------------------

		public static void ToModifiedJulianDate(double jd, out double mjdy) {
			// Gives the Modified Julian Date: 2451545.0 becomes 51544.5.
			mjdy = jd - 2400000.5;

		}

		//-----------------------------------------------------------

		public static  void ModifiedJulianDateToJ2000(double mjdy, out double tyear, out double tday) {
			// Uses the same epoch as JulianDateToJ2000Centuries, expressed as an MJD (2451545.0 −
			// 2400000.5 = 51544.5). tday is days from that epoch and tyear is centuries of 36525
			// days.
			double days;
			days = mjdy - 51544.5;
			tyear = days / 36525.0;
			tday = days;

		}

		//-----------------------------------------------------------

		public static void JulianDateToJ2000Centuries(double jd, out double tyear, out double tday) {
			double days;
			// tday counts days and tyear counts 36525-day centuries from JD 2451545.0. The element
			// polynomials take tyear and the mean-anomaly rates take tday. Example: jd = 2488070.0
			// gives tday = 36525 and tyear = 1.
			days = jd - 2451545.0;
			tyear = days / 36525.0;
			tday = days;
		}
      //-----------------------------------------------------------

		public static void SiderealTime2000(double jd, out double gst) {
			double tyear,tday,T,hour,GST,J0,res1;
			// devide_jd splits jd into the Julian day of the preceding 0h (J0) and the hour of
			// day. The sidereal time at J0 comes from a polynomial in centuries since J2000, and
			// the elapsed hours are then added at the rate 1.002737915.
			devide_jd(jd, out J0, out hour);
			JulianDateToJ2000Centuries(J0, out tyear, out tday);
			GST = 8640184.812866 * tyear + 0.093104 * tyear * tyear;
			// The linear and quadratic terms are divided by 86400 to get days; the fractional day
			// times 24 gives hours, and the constant 6.697374558 h is added.
			GST = GST / 86400.0;
			res1 = Math2.modf(GST, out T);
			res1 = res1 * 24.0;
			res1 = res1 + 6.697374558;
			// The 0h value is folded with Math2.hour24 before the time of day is added.
			res1 = Math2.hour24(res1);
			GST = res1 + 1.002737915 * hour;
			// Folds the sum back down by whole days; the test is strict, so exactly 24.0 is
			// returned unchanged.
			while (GST > 24.0) {
				GST = GST - 24.0;
			}
			gst = GST;
		}
		//-----------------------------------------------------------


		public static void JulianDateTo1900Centuries(double jd, out double tyear, out double tday) {

			double T;

			// Days and centuries from JD 2415020.0. moon_equ_coordinates uses this epoch to drive
			// the moon_cele series.
			T = jd - 2415020.0;
			tyear = T / 36525;
			tday = T;

		}
		//-----------------------------------------------------------

		public static void devide_jd(double jdy, out double jdp, out double hour) {
			// Splits a Julian day, which starts at noon, into the Julian day of the preceding
			// midnight (ending in .5) and the hour since that midnight.
			double result, result2;
			result2 = Math2.modf(jdy, out result);
			result = result - 0.5;
			result2 = result2 - 0.5;
			// A fraction below 0.5 means the time is after midnight but before the noon start of
			// the Julian day; adding 1 fixes the wrap. Example 2451545.25: 0.25 − 0.5 + 1 = 0.75,
			// giving 18 h with jdp = 2451544.5.
			if (result2 < 0.0) {
				result2 = result2 + 1.0;
			}
			result2 = result2 * 24.0;
			// Hours before noon belong to the next civil day. Example 2451545.75: fraction 0.25
			// gives hour 6, and jdp becomes 2451544.5 + 1 = 2451545.5.
			if (result2 < 12.0) {
				result = result + 1.0;
			}
			jdp = result;
			hour = result2;

		}
		//-----------------------------------------------------------

		public static void LocalSiderealTime(double jd, double logitude, double timegap, out double st) {
			double jdp, h, result, GST;
			double hour;
			// The day is split by devide_jd. If the hour is below timegap, the day steps back and
			// the hour gains 24, so hour stays at or above timegap; with timegap 9 and hour 5, jdp
			// drops by one and hour becomes 29.
			devide_jd(jd, out jdp, out hour);
			if (hour < timegap) {
				jdp = jdp - 1.0;
				hour = hour + 24.0;
			}
			// The 0h day is moved earlier by timegap/24 before SiderealTime2000 is evaluated
			// there. The longitude, converted from degrees to hours, and the unscaled hour are
			// then added and folded with hour24.
			jdp = jdp - (timegap / 24.0);

			h = Math2.degtoh(logitude);
			SiderealTime2000(jdp, out GST);

			result = GST + h + hour;
			result = Math2.hour24(result);
			st = result;
		}
	//-----------------------------------------------------------

		public static int meridian(double jd, double LST, double logitude, double timegap, out double transit1, out double transit2) {

			// Turns a target sidereal time LST into a clock time for the day of jd. The sidereal
			// difference LST − longitude − GST is divided by the rate 1.002737915 to get solar
			// hours, and timegap is added. The while loop runs at most twice, because a is 1 on
			// the second pass and that pass always reaches a break.
			double result, GST, jd1;
			int a = 0;
			int check = 1;
			double fact = 0;

			jd1 = jd;

			transit2 = 0.0;
			// The longitude is converted from degrees to hours so that it can be subtracted from
			// LST.
			logitude = Math2.degtoh(logitude);
			while (check == 1) {
				SiderealTime2000(jd1, out GST);
				result = (LST - logitude - GST) / 1.002737915;
				// fact is the clock time in hours; a value of 24 or more moves jd1 back a day
				// before any further pass.
				fact = result + timegap;
				if (fact >= 24.0) {
					jd1 = jd1 - 1.0;
				}

				// The first pass ends if fact is not earlier than timegap; otherwise a is set and
				// the loop repeats once.
				if (a == 1 || fact >= timegap) {

					if (fact < 0) {
						// A negative time is moved into the following day by adding 24 minus the
						// constant 0.065530557777.
						fact = fact + 24.0 - 0.065530557777;
						break;
					} else {
						break;
					}

				} else {
					a = 1;
				}
			}
			transit1 = fact;
			// Beyond 23.9344722220 h, the method returns 1 and sets transit2 to transit1 −
			// 23.9344722220; for example, 23.95 h gives about 0.0155 h. Otherwise transit2 stays 0
			// and the method returns 0.
			if (transit1 > 23.9344722220) {
				transit2 = transit1 - 23.9344722220;
				return 1;
			} else {
				return 0;
			}
		}

		//-----------------------------------------------------------

		public static double JulianDateWithTime(double yy, double mm, double dd, double hh, double timegap) {

			// Builds the Julian day of a clock time. JulianDate gives 0h of the date, and hh is
			// shifted back by timegap. Example 2000-01-01, hh 3, timegap 9: hh becomes −6 and then
			// 18, the day drops to 2451543.5, and the result is 2451543.5 + 0.75 = 2451544.25.
			double result;
			result = JulianDate(yy, mm, dd);
			hh = hh - timegap;
			// Only a single day is borrowed, so the shift assumes hh − timegap is not below −24.
			if (hh < 0.0) {
				hh = hh + 24.0;
				result = result - 1.0;
			}
			hh = hh / 24;
			result = result + hh;

			return result;
		}

		//-----------------------------------------------------------
		public static void moon_age2000(double tyear, double tday, out double moon_elongation, out double moon_age) {
			double elongation, age;
			// The elongation polynomial in degrees uses tday in days and tyear in centuries from
			// J2000, folded by deg360.
			elongation = 297.850207 + 12.19074911757 * tday - 0.0010264 * tyear * tyear;
			elongation = Math2.deg360(elongation);

			// The age value's fractional part is scaled by 360. Example with tyear = 0 and
			// elongation 180: 180/129600·29.53058885 ≈ 0.04101, times 360 ≈ 14.77.
			age = elongation / 129600.0 * 29.53058885 + 0.00000022 * tyear;
			double T;
			age=Math2.modf(age, out T);
			age = age * 360.0;

			moon_elongation = elongation;
			moon_age = age;
		}

		//-----------------------------------------------------------

		public static void el_axis(double e, double a, out double b) {
			// b = a·√(1 − e²); e = 0.6 and a = 5 give 4. A real root needs |e| ≤ 1.
			b = Math.Sqrt(a * a * (1.0 - e * e));
		}

		//-----------------------------------------------------------

		public static void kepler(double ma, double ec, out double ea) {
			double ma1, aa, bb, dd, ma2, diff;
			// Solves E − e·sin E = M in degrees by Newton iteration. krad is the eccentricity
			// expressed in degrees so that it can be added to angles, and the first guess is M +
			// krad·sin M.
			double krad = ec * 180.0 / Math.PI;

			aa = ma + krad * Math2.sind(ma);
			ma1 = ma;
			//MA (Mean Anomaly)

			do {

				ma2 = aa - krad * Math2.sind(aa);
				// The mean-anomaly error of the current guess is divided by the derivative 1 −
				// e·cos E to get the correction.
				dd = (ma1 - ma2) / (1.0 - ec * Math2.cosd(aa));
				bb = aa + dd;
				// The error is measured before the correction is applied, so the returned bb is
				// one Newton step past the last guess that was checked. The loop stops once the
				// error is at most 0.00001 degree. With ec = 0, the first pass has zero error and
				// ea equals ma.
				diff = Math2.fabs(ma1 - ma2);

				aa = bb;
			} while (diff > 0.00001);

			ea = bb;

		}

		//-----------------------------------------------------------

		public static void ellip_sub_argument(double a, double b, double Peri, double Node, double Inc, out double[] A, out double[] B) {
   			// Builds the two orbit-plane axis vectors that helio_equ_coordinates combines. P
   			// points toward perihelion and Q lies 90° ahead of it in the orbit plane; both are
   			// rotated into equatorial axes with the fixed Ecliptic field, and then A = a·P and B =
   			// b·Q. Peri, Node and Inc are degrees, in the order stored at indexes 0–2 of the
   			// *_elements arrays.
   			int i;
			double cp_si, sin_peri, cos_peri, sin_node, cos_node, sin_inc, cos_inc, sin_ecl, cos_ecl, sp_sn, sp_cn, sp_si, cp_sn, cp_cn;
			double[] Q = new double[3];
			double[] AA = new double[3];
			double[] BB = new double[3];
			double[] P = new double[3];

			sin_peri = Math2.sind(Peri);
			cos_peri = Math2.cosd(Peri);
			sin_node = Math2.sind(Node);
			cos_node = Math2.cosd(Node);
			sin_inc = Math2.sind(Inc);
			cos_inc = Math2.cosd(Inc);
			sin_ecl = Math2.sind(Ecliptic);
			cos_ecl = Math2.cosd(Ecliptic);

			// Angle products are precomputed because each one appears in both P and Q.
			sp_sn = sin_peri * sin_node;
			sp_cn = sin_peri * cos_node;
			sp_si = sin_peri * sin_inc;
			cp_sn = cos_peri * sin_node;
			cp_cn = cos_peri * cos_node;
			cp_si = cos_peri * sin_inc;

			P[0] = cp_cn - sp_sn * cos_inc;
			// The x components stay as they are, while y and z mix the ecliptic y and z parts
			// through cos and sin of Ecliptic; this is the rotation from ecliptic to equatorial
			// axes.
			P[1] = (sp_cn * cos_inc + cp_sn) * cos_ecl - sp_si * sin_ecl;
			P[2] = sp_si * cos_ecl + (sp_cn * cos_inc + cp_sn) * sin_ecl;

			Q[0] = -sp_cn - cp_sn * cos_inc;
			Q[1] = (cp_cn * cos_inc - sp_sn) * cos_ecl - cp_si * sin_ecl;
			Q[2] = cp_si * cos_ecl + (cp_cn * cos_inc - sp_sn) * sin_ecl;

			for (i = 0; i <= 2; i++) {
				AA[i] = a * P[i];
			}
			for (i = 0; i <= 2; i++) {
				BB[i] = b * Q[i];
			}
			A = AA;
			B = BB;

		}
	
	//---------------------------------------------------------------------
		public static void helio_equ_coordinates(double[] A, double[] B, double E, double e, out double[] Helio) {
			int i;

			double[] Helio2 = new double[3];
			// Gives the position in the frame of A and B: r = A·(cos E − e) + B·sin E, with E the
			// eccentric anomaly from kepler. At E = 0 this is a·(1 − e)·P, the perihelion point,
			// in the same unit as the semi-axes.
			double sinE = Math2.sind(E);
			double cosE_e = Math2.cosd(E) - e;
		

			for (i = 0; i <= 2; i++) {
				Helio2[i] = A[i] * cosE_e + B[i] * sinE;
			}
			Helio = Helio2;

		}


		//=----------------------------------------------------------
		public static void geo_equ_coordinates(double[] PP, double[] EP, out double[] Geo) {

			int i;
			double[] Geo2 = new double[3];

			// Subtracts Earth's heliocentric vector from the body's, giving the vector from Earth
			// to the body. Both inputs must share a frame and a unit, which holds when both come
			// from helio_equ_coordinates.
			for (i = 0; i <= 2; i++) {
				Geo2[i] = PP[i] - EP[i];
			}
			Geo = Geo2;

		}

		//--------------------------------------------------------------
		public static void helio_distance(double a, double e, double E, out double r) {

			// r = a(1 − e·cos E). Example: a = 1, e = 0.5, E = 0 gives 0.5, the same length
			// helio_equ_coordinates gives at E = 0.
			r = a * (1.0 - e * Math2.cosd(E));//Heliocentric distance
		}

		//=---------------------------------------------------------

		public static void geo_distance(double[] Geo, out double delta) {

			// Euclidean length of the first three components.
			double xx;
			double yy;
			xx = Geo[0];
			xx = xx * xx;
			yy = Geo[1];
			yy = yy * yy;
			double zz = Geo[2];
			zz = zz * zz;
			delta = Math.Sqrt(xx + yy + zz);//Geocentric distance
		
		}
		//--------------------------------------------------------------

		public static void ecliptic(double jd, out double inclination) {

			double tyear, tday;
			JulianDateToJ2000Centuries(jd, out tyear, out tday);
			// Obliquity in degrees as a cubic in centuries from J2000. At jd 2451545.0 it returns
			// 23.439291, close to the Ecliptic field, and the linear term lowers it by about
			// 0.013° per century.
			inclination = 0.0000005036 * tyear * tyear * tyear - 0.000000164 * tyear * tyear - 0.01300417 * tyear + 23.439291;
        }

		//-----------------------------------------------------------

		public static void conv_equtohori(double RA, double dec, double Lat, double lst, out double Azimuth, out double Hight)
		{

			double ra_deg, lst_deg, hour_angle, result;

			// RA and lst are converted from hours to degrees, and the hour angle is taken as RA −
			// LST.
			ra_deg = RA / 24.0 * 360.0;
			lst_deg = lst / 24.0 * 360.0;

			hour_angle = ra_deg - lst_deg;

			double cose, sine, result2;
			// The altitude comes from the spherical cosine rule, and the azimuth's sine and cosine
			// parts from the same triangle.
			result = Math2.asind(Math2.sind(Lat) * Math2.sind(dec) + Math2.cosd(Lat) * Math2.cosd(dec) * Math2.cosd(hour_angle));
			sine = Math2.cosd(dec) * Math2.sind(hour_angle);
			cose = -Math2.cosd(Lat) * Math2.sind(dec) + Math2.sind(Lat) * Math2.cosd(dec) * Math2.cosd(hour_angle);
			// −atan of the ratio loses the quadrant, so 180° is added for a negative cose. The
			// azimuth therefore lies between −90° and 270° and is not folded into 0–360.
			result2 = -Math2.atand(sine / cose);
			if (cose < 0.0) {
				result2 = result2 + 180.0;
			}
			Azimuth = result2;
			Hight = result;
		}

		//-----------------------------------------------------------

		public static void vector_conv_equtohori(double[] Vector, double lat,  double lst, out double Azimuth, out double Hight) {

			double sin_lat, cos_lat, cos_lst, sin_lst, azimuth, x, y;

			double[,] lat_matrix = new double[3, 3];
			double[,] lst_matrix = new double[3, 3];
			double[,] matrix_product = new double[3, 3];
			double[,] ansVector = new double[3, 3];
			double[,] Vector2 = new double[3, 3];
			int l = 3;

			lst = Math2.htodeg(lst);

			sin_lat = Math2.sind(lat);
			cos_lat = Math2.cosd(lat);
			// A rotation about the second axis, built from sin and cos of latitude.
			lat_matrix[0, 0] = sin_lat;
			lat_matrix[0, 1] = 0;
			lat_matrix[0, 2] = -(cos_lat);
			lat_matrix[1, 0] = 0;
			lat_matrix[1, 1] = 1;
			lat_matrix[1, 2] = 0;
			lat_matrix[2, 0] = cos_lat;
			lat_matrix[2, 1] = 0;
			lat_matrix[2, 2] = sin_lat;
			cos_lst = Math2.cosd(lst);
			sin_lst = Math2.sind(lst);
			// A rotation about the third axis by the sidereal angle.
			lst_matrix[0,0] = cos_lst;
			lst_matrix[0,1] = sin_lst;
			lst_matrix[0,2] = 0.0;
			lst_matrix[1,0] = -sin_lst;
			lst_matrix[1,1] = cos_lst;
			lst_matrix[1,2] = 0.0;
			lst_matrix[2,0] = 0.0;
			lst_matrix[2,1] = 0.0;
			lst_matrix[2,2] = 1.0;

			// Math2.MultiplyMatrices combines the two rotation matrices, with lat_matrix as the
			// first operand and lst_matrix as the second.
			Math2.MultiplyMatrices(l, lat_matrix, lst_matrix, out matrix_product);

            // The vector goes into column 0 of a 3×3 matrix, with the other columns zero, so that
            // the matrix routine can apply the rotation; the result is read back from column 0.
            Vector2[0, 0] = Vector[0];
			Vector2[0, 1] = 0.0;
			Vector2[0, 2] = 0.0;
			Vector2[1, 0] = Vector[1];
			Vector2[1, 1] = 0.0;
			Vector2[1, 2] = 0.0;
			Vector2[2, 0] = Vector[2];
			Vector2[2, 1] = 0.0;
			Vector2[2, 2] = 0.0;
			Math2.MultiplyMatrices(l, matrix_product, Vector2, out ansVector);


			x = ansVector[0, 0];
			y = ansVector[1, 0];
			// The azimuth is −atan(y/x), shifted by 180° for negative x, so it lies between −90°
			// and 270°. The altitude is asin of the third component, which is only a valid angle
			// when Vector has unit length, as vector() returns.
			azimuth = -Math2.atand(y / x);

			if(x < 0){
				azimuth = azimuth + 180.0;
			}

			Azimuth = azimuth;
			Hight = Math2.asind(ansVector[2, 0]);

		}

		//--------------------------------------------------------------------
		public static void parallactic_angle(double ra, double dec, double lst, double lat, double h, out double C) {

			// Gives the parallactic angle in degrees from the hour angle (lst − ra)·15, latitude,
			// declination and altitude h. Both parts are divided by the same cos h, which does not
			// change the atan2d result while cos h > 0; at h = ±90° the divisor is zero.
			double sinc = Math2.cosd(lat) * Math2.sind((lst - ra) * 15.0);
			sinc = sinc / Math2.cosd(h);
			double cosc = (Math2.cosd(dec) * Math2.sind(lat) - Math2.sind(dec) * Math2.cosd(lat) * Math2.cosd((lst - ra) * 15.0)) / Math2.cosd(h);
			C = Math2.atan2d(sinc, cosc);
		}
		//------------------------------------------------------------------------
		public static void polar_parallactic_angle(double ra1, double dec1, double ra2, double dec2, out double d, out double P) {
			double result, cosc, sinc;
			// d is the angular distance between two points (RA in hours, Dec in degrees) by the
			// cosine rule, and P is the direction from the first point to the second.
			result = Math2.acosd(Math2.sind(dec1) * Math2.sind(dec2) + Math2.cosd(dec1) * Math2.cosd(dec2) * Math2.cosd((ra2 - ra1) * 15));
			// Both parts are divided by sin d. This does not change the atan2 result for distinct
			// points, but when the points coincide, d is 0 and the division is by zero.
			sinc = Math2.cosd(dec2) * Math2.sind((ra2 - ra1) * 15) / Math2.sind(result);
			cosc = (Math2.cosd(dec1) * Math2.sind(dec2) - Math2.sind(dec1) * Math2.cosd(dec2) * Math2.cosd((ra2 - ra1) * 15)) / Math2.sind(result);
			d = result;
			P = Math2.atan2d(sinc, cosc);
		}

		//--------------------------------------------------------------
		public static double hight_parallax(double hight) {
			double h, result;
			// Returns an angle in degrees from an observer height in metres: asin(h/√(h² +
			// 2h·Geo_radius)). A height of 100 m gives about 0.16°. Zero returns early because the
			// formula would be 0/0.
			if (hight == 0) {
				return 0.0;
			}

			h = hight;
			result = Math2.asind((h / Math.Sqrt(h*h+2.0*h*Geo_radius)));
			return result;
		}
		public static void equatorial(double[] Geo, double delta, out double RA, out double Dec) {
			double z, RA2, DEC2, x, y;

			x = Geo[0];
			y = Geo[1];
			z = Geo[2];

			// Dec = asin(z/delta). delta must be the vector's length, as geo_distance supplies, or
			// asin can receive a value beyond ±1.
			DEC2 = z / delta;

			DEC2 = Math2.asind(DEC2);

			// RA comes back in degrees with the range set by Math2.atan2d; callers convert it to
			// hours and fold it with hour24.
			RA2 = Math2.atan2d(y, x);
			RA = RA2;
			Dec = DEC2;

		}

		public static void moon_cele(double T, out double lamda, out double beta, out double pararax, out double distance) {
			double Llambda, D, M, Mdash, F, A1, A3, E, lamda1, beta1, parallax1, distance1;
			double T2,T3;
			// T is centuries from JD 2415020.0, as moon_equ_coordinates passes it. The mean
			// arguments are cubic in T and receive small periodic corrections. Longitude, latitude
			// and parallax are then sums of sine or cosine terms over combinations of D, M, Mdash
			// and F, and the distance is derived from the parallax.
			T2 = T*T;
			T3 = T*T*T;
			Llambda = 270.434164 + (481267.8831 * T) - 0.001133 * T2 + 0.0000019 * T3;//Brown ecliptic longitude
			M = 358.475833 + 35999.0498 * T - 0.00015 * T2 - 0.0000033 * T3;//Mean anomaly - sun
			Mdash = 296.104608 + 477198.8491 * T + 0.009192 * T2 + 0.0000144 * T3;//Mean anomaly - moon
			D = 350.737486 + 445267.1142 * T - 0.001436 * T2 + 0.0000019 * T3;//Mean elongation
			F = 11.250889 + 483202.0251 * T - 0.0032110 * T2 - 0.0000003 * T3;//Argument of latitude
			A3 = 259.183275 - 1934.142 * T + 0.002078 * T2 + 0.0000022 * T3;//longitude of moon's ascending node
			//correction
			Llambda = Llambda + 0.000233 * Math2.sind(51.2 + 20.2 * T) + 0.003964 * Math2.sind(346.56 + 132.87 * T - 0.0091731 * T2) + 0.001964 * Math2.sind(A3);
			M = M - 0.001778 * Math2.sind(51.2 + 20.2 * T);
			Mdash = Mdash + 0.000817 * Math2.sind(51.2 + 20.2 * T) + 0.003964 * Math2.sind(346.56 + 132.87 * T - 0.0091731 * T2) + 0.002541 * Math2.sind(A3);
			D = D + 0.002011 * Math2.sind(51.2 + 20.2 * T) + 0.003964 * Math2.sind(346.56 + 132.87 * T - 0.0091731 * T2) + 0.001964 * Math2.sind(A3);
			F = F + 0.003964 * Math2.sind(346.56 + 132.87 * T - 0.0091731 * T2) - 0.024691 * Math2.sind(A3) - 0.004328 * Math2.sind(A3 + 275.05 - 2.3 * T);
			// Every series term containing M once is multiplied by E, and every term with 2M by A1
			// = E², so their weight changes with T.
			E = 1 - 0.002495 * T - 0.00000752 * T2;
			A1 = E * E;
			//----longitude----
			lamda1 = Llambda + 6.288750 * Math2.sind(Mdash) + 1.274018 * Math2.sind(2 * D - Mdash) + 0.658309 * Math2.sind(2 * D) + 0.213616 * Math2.sind(2 * Mdash) - 0.185596 * Math2.sind(M) * E - 0.114336 * Math2.sind(2 * F) + 0.058793 * Math2.sind(2 * D - 2 * Mdash) + 0.057212 * Math2.sind(2 * D - M - Mdash) * E + 0.053320 * Math2.sind(2 * D + Mdash) + 0.045874 * Math2.sind(2 * D - M) * E + 0.041024 * Math2.sind(Mdash - M) * E - 0.034718 * Math2.sind(D) - 0.030465 * Math2.sind(M + Mdash) * E + 0.015326 * Math2.sind(2 * D - 2 * F) - 0.012528 * Math2.sind(2 * F + Mdash) - 0.010980 * Math2.sind(2 * F - Mdash) + 0.010674 * Math2.sind(4 * D - Mdash) + 0.010034 * Math2.sind(3 * Mdash) + 0.008548 * Math2.sind(4 * D - 2 * Mdash) - 0.007910 * Math2.sind(M - Mdash + 2 * D) * E - 0.006783 * Math2.sind(2 * D + M) * E + 0.005162 * Math2.sind(Mdash - D) + 0.005000 * Math2.sind(M + D) * E + 0.004049 * Math2.sind(Mdash - M + 2 * D) * E + 0.003996 * Math2.sind(2 * Mdash + 2 * D) + 0.003862 * Math2.sind(4 * D) + 0.003665 * Math2.sind(2 * D - 3 * Mdash) + 0.002695 * Math2.sind(2 * Mdash - M) * E + 0.002602 * Math2.sind(Mdash - 2 * F - 2 * D) + 0.002396 * Math2.sind(2 * D - M - 2 * Mdash) * E - 0.002349 * Math2.sind(Mdash + D) + 0.002249 * Math2.sind(2 * D - 2 * M) * A1 - 0.002125 * Math2.sind(2 * Mdash + M) * E - 0.002079 * Math2.sind(2 * M) * A1 + 0.002059 * Math2.sind(2 * D - Mdash - 2 * M) * A1 - 0.001773 * Math2.sind(Mdash + 2 * D - 2 * F) - 0.001595 * Math2.sind(2 * F + 2 * D) + 0.001220 * Math2.sind(4 * D - M - Mdash) * E - 0.001110 * Math2.sind(2 * Mdash + 2 * F) + 0.000892 * Math2.sind(Mdash - 3 * D) - 0.000811 * Math2.sind(M + Mdash + 2 * D) * E + 0.000761 * Math2.sind(4 * D - M - 2 * Mdash) * E + 0.000717 * Math2.sind(Mdash - 2 * M) * A1 + 0.000704 * Math2.sind(Mdash - 2 * M - 2 * D) * A1 + 0.000693 * Math2.sind(M - 2 * Mdash + 2 * D) * E + 0.000598 * Math2.sind(2 * D - M - 2 * F) * E + 0.000550 * Math2.sind(Mdash + 4 * D) + 0.000538 * Math2.sind(4 * Mdash) + 0.000521 * Math2.sind(4 * D - M) * E + 0.000486 * Math2.sind(2 * Mdash - D);
			// Only the longitude is folded to 0–360; D, M, Mdash and F are left unreduced and
			// passed straight to Math2.sind.
			lamda1 = Math2.deg360(lamda1);
			// -----latitude-----
			double beta2 = 5.1281890 * Math2.sind(F) + 0.2806060 * Math2.sind(Mdash + F) + 0.2776930 * Math2.sind(Mdash - F) + 0.1732380 * Math2.sind(2 * D - F) + 0.0554130 * Math2.sind(2 * D + F - Mdash) + 0.0462720 * Math2.sind(2 * D - F - Mdash) + 0.0325730 * Math2.sind(2 * D + F) + 0.0171980 * Math2.sind(2 * Mdash + F) + 0.0092670 * Math2.sind(2 * D + Mdash - F) + 0.0088230 * Math2.sind(2 * Mdash - F) + 0.0082470 * Math2.sind(2 * D - M - F) * E + 0.0043230 * Math2.sind(2 * D - F - 2 * Mdash) + 0.0042000 * Math2.sind(2 * D + F + Mdash) + 0.0033720 * Math2.sind(F - M - 2 * D) * E + 0.0024720 * Math2.sind(2 * D + F - M - Mdash) * E + 0.0022220 * Math2.sind(2 * D + F - M) * E + 0.0020720 * Math2.sind(2 * D - F - M - Mdash) * E + 0.0018770 * Math2.sind(F - M + Mdash) * E + 0.0018280 * Math2.sind(4 * D - F - Mdash) - 0.0018030 * Math2.sind(F + M) * E - 0.0017500 * Math2.sind(3 * F) + 0.0015700 * Math2.sind(Mdash - M - F) * E - 0.0014870 * Math2.sind(F + D) - 0.0014810 * Math2.sind(F + M + Mdash) * E + 0.0014170 * Math2.sind(F - M - Mdash) * E + 0.0013500 * Math2.sind(F - M) * E + 0.0013300 * Math2.sind(F - D) + 0.0011060 * Math2.sind(F + 3 * Mdash) + 0.0010200 * Math2.sind(4 * D - F) + 0.0008330 * Math2.sind(F + 4 * D - Mdash) + 0.0007810 * Math2.sind(Mdash - 3 * F) + 0.0006700 * Math2.sind(F + 4 * D - 2 * Mdash) + 0.0006060 * Math2.sind(2 * D - 3 * F) + 0.0005970 * Math2.sind(2 * D + 2 * Mdash - F) + 0.0004920 * Math2.sind(2 * D + Mdash - M - F) * E + 0.0004500 * Math2.sind(2 * Mdash - F - 2 * D) + 0.0004390 * Math2.sind(3 * Mdash - F) + 0.0004230 * Math2.sind(F + 2 * D + 2 * Mdash) + 0.0004220 * Math2.sind(2 * D - F - 3 * Mdash) - 0.0003670 * Math2.sind(M + F + 2 * D - Mdash) * E - 0.0003530 * Math2.sind(M + F + 2 * D) * E + 0.0003310 * Math2.sind(F + 4 * D) + 0.0003170 * Math2.sind(2 * D + F - M + Mdash) * E + 0.0003060 * Math2.sind(2 * D - 2 * M - F) * A1 - 0.0002830 * Math2.sind(Mdash + 3 * F);

			// The latitude sum is scaled by (1 − W1 − W2), two small factors that depend on A3.
			double W1 = 0.0004664 * Math2.cosd(A3);
			double W2 = 0.0000754 * Math2.cosd(A3 + 275.05 - 2.3 * T);
			beta1 = beta2 * (1 - W1 - W2);
			//---parallax----
			parallax1 = 0.950724 + 0.051818 * Math2.cosd(Mdash)
            + 0.009531 * Math2.cosd(2 * D - Mdash)
            + 0.007843 * Math2.cosd(2 * D)
            + 0.002824 * Math2.cosd(2 * Mdash)
            + 0.000857 * Math2.cosd(2 * D + Mdash)
            + 0.000533 * Math2.cosd(2 * D - M) * E
            + 0.000401 * Math2.cosd(2 * D - M - Mdash) * E
            + 0.000320 * Math2.cosd(Mdash - M) * E
            - 0.000271 * Math2.cosd(D)
            - 0.000264 * Math2.cosd(M + Mdash) * E
            - 0.000198 * Math2.cosd(2 * F - Mdash)
            + 0.000173 * Math2.cosd(3 * Mdash)
            + 0.000167 * Math2.cosd(4 * D - Mdash)
            - 0.000111 * Math2.cosd(M) * E
            + 0.000103 * Math2.cosd(4 * D - 2 * Mdash)
            - 0.000084 * Math2.cosd(2 * Mdash - 2 * D)
            - 0.000083 * Math2.cosd(2 * D + M) * E
            + 0.000079 * Math2.cosd(2 * D + 2 * Mdash)
            + 0.000072 * Math2.cosd(4 * D)
            + 0.000064 * Math2.cosd(2 * D - M + Mdash) * E
            - 0.000063 * Math2.cosd(2 * D + M - Mdash) * E
            + 0.000041 * Math2.cosd(M + D) * E
            + 0.000035 * Math2.cosd(2 * Mdash - M) * E
            - 0.000033 * Math2.cosd(3 * Mdash - 2 * D)
            - 0.000030 * Math2.cosd(Mdash + D)
            - 0.000029 * Math2.cosd(2 * F - 2 * D)
            - 0.000029 * Math2.cosd(2 * Mdash + M) * E
            + 0.000026 * Math2.cosd(2 * D - 2 * M) * A1
            - 0.000023 * Math2.cosd(2 * F - 2 * D + Mdash)
            + 0.000019 * Math2.cosd(4 * D - M - Mdash) * E;
			//-----distance----
			distance1 = 6378.14 / Math2.sind(parallax1);
			// The distance is 6378.14 / sin(parallax), in the unit of 6378.14. A parallax of
			// 0.950724° gives about 384,400, and moon_equ_coordinates divides 1738.59 by it for
			// the radius.
			lamda = lamda1;
			beta = beta1;
			pararax = parallax1;
			distance = distance1;
		}




		public static void SunHeliocentricVector(double jd0, out double[] Helio) {

			// Computes a series for the Sun. tt is days from JD 2440000.0, t0 is years and t0d2 is
			// centuries. The longitude e2 and radius r are a linear mean part, terms in ms and
			// 2ms, and many small periodic terms; x, y and z are then formed from them with fixed
			// tilt factors and small corrections. The result is a new three-element array.
			double tt, t0, t0d2, a1, c1, c2, r0, ec1, ec2, ms, m0, p, lm, z1, ov1, ov2, q1, q2, e2, r;
			double x0, y0, z0;
			double[] h = new double[16];
			double[] vec = new double[3];
			double lon_sum = 0.0;
			double r_sum = 0.0;
			tt = jd0 - 2440000.0;
			t0 = tt / 365.25;
			t0d2 = t0 / 100.0;
			a1 = 0.985609104 * tt - 0.0000058 * t0d2 * t0d2;
			c1 = 1.91618 - 0.00479 * t0d2;
			c2 = 0.02003 - 0.0001 * t0d2;
			r0 = 1.0001398 - 0.0000007 * t0d2;
			ec1 = 0.0167207 - 0.00004179 * t0d2;
			ec2 = 0.0001398 - 0.0000007 * t0d2;
			ms = 138.77 + 0.9856003 * tt;
			z1 = 16.22 - 225.1844 * t0;
			ov1 = 32.34 - 450.3688 * t0;
			ov2 = 3.48 - 90.3783 * t0;
			q1 = 199.5 - 315.5628 * t0;
			q2 = 5.37 + 44.4277 * t0;
			// Only indexes 1 to 15 of h are filled and read.
			h[1] = 228.27 - 675.5533 * t0;
			h[2] = 7.97 - 337.1815 * t0;
			h[3] = 290.23 + 22.809 * t0;
			h[4] = 102.68 - 145.7817 * t0;
			h[5] = 287.31 - 314.3724 * t0;
			h[6] = 197.2 + 45.6181 * t0;
			h[7] = 272.37 - 329.6447 * t0;
			h[8] = 327.46 + 30.3458 * t0;
			h[9] = 6.67 - 659.2893 * t0;
			h[10] = 123.09 - 299.2989 * t0;
			h[11] = 151.84 - 628.9435 * t0;
			h[12] = 141.83 - 347.7726 * t0;
			h[13] = 111.72 + 12.2179 * t0;
			h[14] = 245.0 + 0.202 * t0;
			h[15] = 160.01 + 1.5027 * t0;

			m0 = 315.65 + 12.1907491 * tt;
			p = 176.03 - 0.8742433 * tt;
			lm = 0.43 + 13.2293506 * tt;

			// lon_sum is in units of 0.00001° and r_sum in units of 0.0000001; they are scaled
			// where they enter e2 and r.
			lon_sum = lon_sum + 134.0 * Math2.sind(z1) + 154.0 * Math2.sind(ov1) + 69.0 * Math2.sind(ov2) + 43.0 * Math2.sind(q1) + 28.0 * Math2.sind(q2) + 19.0 * Math2.sind(h[1]) + 57.0 * Math2.sind(h[2]) + 49.0 * Math2.sind(h[3]) + 12.0 * Math2.sind(h[4]) + 14.0 * Math2.sind(h[5]) + 16.0 * Math2.sind(h[6]) + 200.0 * Math2.sind(h[7]) + 72.0 * Math2.sind(h[8]) + 76.0 * Math2.sind(h[9]) + 45.0 * Math2.sind(h[10]) + 15.0 * Math2.sind(h[11]) + 12.0 * Math2.sind(h[12]) + 9.0 * Math2.sind(h[13]) + 178.0 * Math2.sind(h[14]) + 52.0 * Math2.sind(h[15]);
			r_sum = r_sum + 54.0 * Math2.cosd(z1) + 157.0 * Math2.cosd(ov1) + 20.0 * Math2.cosd(ov2) + 34.0 * Math2.cosd(q1) + 24.0 * Math2.cosd(h[1]) + 47.0 * Math2.cosd(h[2]) + 11.0 * Math2.cosd(h[5]) + 163.0 * Math2.cosd(h[7]) + 93.0 * Math2.cosd(h[9]) + 34.0 * Math2.cosd(h[10]) + 18.0 * Math2.cosd(h[11]) + 10.0 * Math2.cosd(h[12]);
			e2 = 60.91042 + a1 + c1 * Math2.sind(ms) + c2 * Math2.sind(2 * ms) + (29.0 * Math2.sind(3 * ms) + 179.0 * Math2.sind(m0) - 12.0 * Math2.sind(p) + lon_sum) * 0.00001;
			r = r0 - ec1 * Math2.cosd(ms) - ec2 * Math2.cosd(2 * ms) + (-18.0 * Math2.cosd(3 * ms) + 307.0 * Math2.cosd(m0) - 31.0 * Math2.cosd(p) + r_sum) * 0.0000001;
			x0 = r * Math2.cosd(e2);
			// y0 and z0 multiply r·sin e2 by two fixed factors and add corrections in units of
			// 0.000001.
			y0 = 0.917437 * r * Math2.sind(e2) + ((17.0 + 0.9 * t0) * Math2.sind(e2 + 6.0) - Math2.sind(lm)) * 0.000001;
			z0 = 0.3978812 * r * Math2.sind(e2) + (-(39.0 + 2.1 * t0) * Math2.sind(e2 + 6.0) + 3.0 * Math2.sind(lm)) * 0.000001;
			vec[0] = x0;
			vec[1] = y0;
			vec[2] = z0;
			Helio = vec;
		}

		//----------------------------------------------------
		public static int riset(double jd, double RA, double dec, double logitude, double Lat, double timegap, out double rlst, out double slst, out double A) {
			// Computes rise and set times for a fixed RA in hours and Dec in degrees. alpha is the
			// horizon hour angle acos(−tan dec·tan Lat), widened by h0, which is the 0.575° offset
			// divided by cos Lat·cos dec·sin alpha. meridian turns the sidereal times RA ∓ (alpha
			// + h0) into clock times, and the method returns 1 if either meridian call returned 1.
			double h0_circ, alpha, h0, rise, set1, cosA, asin_A, not_using;
			int rise_check, set_check;
			int check = 0;

			h0_circ = 0.575;
			// Needs |tan dec·tan Lat| ≤ 1, meaning the object rises and sets. Outside that range
			// acos has no real value, and at the limits sin alpha is 0, so h0 divides by zero.
			alpha = Math2.acosd(-Math2.tand(dec) * Math2.tand(Lat));
			h0 = h0_circ / (Math2.cosd(Lat) * Math2.cosd(dec) * Math2.sind(alpha));
			double sindec_coslat = Math2.sind(dec) / Math2.cosd(Lat);
			cosA = -(Math2.cosd(dec)) * Math2.sind(alpha + h0);
			// For the azimuth, a sin dec / cos Lat at or below 0.0001 uses the asin form;
			// otherwise the absolute value of the atan form is used.
			if (sindec_coslat <= 0.0001) {
				asin_A = Math2.asind(-Math2.cosd(dec) * Math2.sind(alpha));
			} else {
				asin_A = Math2.fabs(Math2.atand(cosA / sindec_coslat));
			}
			// For negative dec the azimuth is reflected to 180 − A, and a result of 180 or more
			// becomes 360 minus it.
			if (dec < 0) {
				asin_A = 180 - asin_A;
				if (asin_A >= 180) {
					asin_A = 360 - asin_A;
				}
			}
			A = asin_A;
			//--------------------------
			alpha = Math2.degtoh(alpha);
			h0 = Math2.degtoh(h0);
			rise = RA - alpha - h0;
			set1 = RA + alpha + h0;
			rise_check = meridian(jd, rise, logitude, timegap, out rise, out not_using);
			rlst = rise;
			set_check = meridian(jd, set1, logitude, timegap, out set1, out not_using);
			slst = set1;
			if (rise_check == 1 || set_check == 1) check = 1;
			return check;
		}

		//---------------------------------------------------------
		public static void sunmoon_rise(double jd, double RA, double dec, double radi, double para, double hightpara, double logitude, double Lat, double timegap, out double rlst, out double A) {
			// Works like the rise half of riset, but the altitude offset also includes the body's
			// radius, its parallax and hightpara: (0.575 + radi − para + hightpara), all in
			// degrees, like the Radius and Pararax outputs of sun_equ_coordinates. The status
			// returned by meridian is discarded, so transit2 cases are not reported.
			double h0_circ, alpha, h01, h0, rise;
			double asin_A, cosA, not_using;
			double sindec_coslat;

			h0_circ = 0.575;
			alpha = Math2.acosd(-Math2.tand(dec) * Math2.tand(Lat));//hour-angle

			// The offset is divided by cos Lat·cos dec·sin alpha to convert an altitude shift into
			// an hour-angle shift, the same conversion riset uses for h0.
			h01 = (h0_circ + radi - para + hightpara) / (Math2.cosd(Lat) * Math2.cosd(dec) * Math2.sind(alpha));
			sindec_coslat = Math2.sind(dec) / Math2.cosd(Lat);
			cosA = -Math2.cosd(dec) * Math2.sind(alpha + h01);
            if (sindec_coslat <= 0.0001) {
				asin_A = Math2.asind(-Math2.cosd(dec) * Math2.sind(alpha));
			} else {
				asin_A = Math2.fabs(Math2.atand(cosA / sindec_coslat));
			}
			if (dec < 0) {
				asin_A = 180.0 - asin_A;
				if (asin_A >= 180.0) {
					asin_A = 360.0 - asin_A;
				}
			}
			A = asin_A;


			//----------------
			alpha = Math2.degtoh(alpha);
			h0 = Math2.degtoh(h01);
			rise = RA - alpha - h0;
			meridian(jd, rise, logitude, timegap, out rise, out not_using);
			rlst = rise;
		}

		//----------------------------------------
		public static void sunmoon_set(double jd, double RA, double dec, double radi, double para, double hightpara, double logitude, double Lat, double timegap, out double slst, out double A) {
			// The set counterpart of sunmoon_rise: the same alpha, offset and azimuth steps, with
			// RA + alpha + h0 as the sidereal set time.
			double h0_circ, alpha, A1, h0, set1;
			double not_using, cosA, azimuth;

			h0_circ = 0.575;
			alpha = Math2.acosd(-Math2.tand(dec) * Math2.tand(Lat));
			A1 = (h0_circ + radi - para + hightpara) / (Math2.cosd(Lat) * Math2.cosd(dec) * Math2.sind(alpha));

			double sindec_coslat = Math2.sind(dec) / Math2.cosd(Lat);
			cosA = -Math2.cosd(dec) * Math2.sind(alpha + A1);

			if (sindec_coslat <= 0.0001) {
				azimuth = Math2.asind(-Math2.cosd(dec) * Math2.sind(alpha));
			} else {
				azimuth = Math2.fabs(Math2.atand(cosA / sindec_coslat));
			}

			if (dec < 0) {
				azimuth = 180.0 - azimuth;
				if (azimuth >= 180.0) {
					azimuth = 360.0 - azimuth;
				}
			}
			A = azimuth;

			//----------------------

			alpha = Math2.degtoh(alpha);
			h0 = Math2.degtoh(A1);
			set1 = RA + alpha + h0;
			meridian(jd, set1, logitude, timegap, out set1, out not_using);
			slst = set1;
		}

		//---------------------------------------------------------//----------
		public static void vector(double RA, double Dec, out double[] Direction) {
			// Gives the unit direction vector for RA in hours and Dec in degrees; RA 6 h and Dec 0
			// give about (0, 1, 0).
			double ra_deg,x,y,z;
			double[] dir = new double[3];

			ra_deg = Math2.htodeg(RA);
			//---------------------------------------------------------------------
			x = Math2.cosd(Dec) * Math2.cosd(ra_deg);
			y = Math2.cosd(Dec) * Math2.sind(ra_deg);
			z = Math2.sind(Dec);

			dir[0] = x;
			dir[1] = y;
			dir[2] = z;

			Direction = dir;

		}


		//--------------------------------------------------------------------

		public static void ecl_vector(double lamda, double beta, out double[] Direction) {

			// Same layout as vector(), but for ecliptic longitude and latitude that are already in
			// degrees.
			double[] dir = new double[3];

			dir[0] = Math2.cosd(beta) * Math2.cosd(lamda);
			dir[1] = Math2.cosd(beta) * Math2.sind(lamda);
			dir[2] = Math2.sind(beta);
			Direction = dir;
		}
			

		public static void ConvertEqutohori(double RA, double dec, double Lat, double lst, out double Azimuth, out double Hight)
		{


			// Repeats the computation of conv_equtohori, including the RA − LST hour angle and the
			// −90° to 270° azimuth range; a change to one is not carried into the other.
			double ra_deg, lst_deg, hour_angle,result;

			ra_deg = RA / 24.0 * 360.0;
			lst_deg = lst / 24.0 * 360.0;

			hour_angle = ra_deg - lst_deg;

			double cose, sine, result2;
			result = Math2.asind(Math2.sind(Lat) * Math2.sind(dec) + Math2.cosd(Lat) * Math2.cosd(dec) * Math2.cosd(hour_angle));
			sine = Math2.cosd(dec) * Math2.sind(hour_angle);
			cose = -Math2.cosd(Lat) * Math2.sind(dec) + Math2.sind(Lat) * Math2.cosd(dec) * Math2.cosd(hour_angle);
			result2 = -Math2.atand(sine / cose);
			if (cose < 0.0) {
				result2 = result2 + 180.0;
			}
			Azimuth = result2;
			Hight = result;
		}





		//--------------------------------------------------------------------
		public static void VectorConvertEqutohori(double[] Vector, double lat, double lst, out double Azimuth, out double Hight) {

			// Uses the same matrices, steps and output ranges as vector_conv_equtohori.
			double sin_lat,  cos_lat,  cos_lst, sin_lst, azimuth, x, y;

			double[,] lat_matrix = new double[3,3];
			double[,] lst_matrix = new double[3, 3];
			double[,] matrix_product = new double[3, 3];
			double[,] ansVector = new double[3, 3];
			double[,] Vector2 = new double[3, 3];
			int l = 3;

			lst = Math2.htodeg(lst);

			sin_lat = Math2.sind(lat);
			cos_lat = Math2.cosd(lat);
			lat_matrix[0, 0] = sin_lat;
			lat_matrix[0, 1] = 0;
			lat_matrix[0, 2] = -(cos_lat);
			lat_matrix[1, 0] = 0;
			lat_matrix[1, 1] = 1;
			lat_matrix[1, 2] = 0;
			lat_matrix[2, 0] = cos_lat;
			lat_matrix[2, 1] = 0;
			lat_matrix[2, 2] = sin_lat;
			cos_lst = Math2.cosd(lst);
			sin_lst = Math2.sind(lst);
			lst_matrix[0,0] = cos_lst;
			lst_matrix[0,1] = sin_lst;
			lst_matrix[0,2] = 0.0;
			lst_matrix[1,0] = -sin_lst;
			lst_matrix[1,1] = cos_lst;
			lst_matrix[1,2] = 0.0;
			lst_matrix[2,0] = 0.0;
			lst_matrix[2,1] = 0.0;
			lst_matrix[2,2] = 1.0;

			Math2.MultiplyMatrices(l, lat_matrix, lst_matrix, out matrix_product);

            Vector2[0, 0] = Vector[0];
			Vector2[0, 1] = 0.0;
			Vector2[0, 2] = 0.0;
			Vector2[1, 0] = Vector[1];
			Vector2[1, 1] = 0.0;
			Vector2[1, 2] = 0.0;
			Vector2[2, 0] = Vector[2];
			Vector2[2, 1] = 0.0;
			Vector2[2, 2] = 0.0;
			Math2.MultiplyMatrices(l, matrix_product, Vector2, out ansVector);


			x = ansVector[0, 0];
			y = ansVector[1, 0];
			azimuth = -Math2.atand(y / x);

			if(x < 0){
				azimuth = azimuth + 180.0;
			}

			Azimuth = azimuth;
			Hight = Math2.asind(ansVector[2, 0]);

		}
	//-----------------------------------------------------------

		public static void conv_equtoecl(double ra, double dec, double inc, out double lamda, out double beta) {
			// Converts equatorial to ecliptic coordinates. The direction vector is rotated about
			// axis 0 by inc, lamda comes from atan(y/x) plus 180° for negative x and lies between
			// −90° and 270° unfolded, and beta is asin z. ra is expected in hours.
			double x, y, z, angle;
			double[] ra_dec = new double[3];
			double[] last = new double[3];
			vector(ra, dec, out ra_dec);
			// last is passed as an ordinary array and read afterwards, so it must already hold
			// three elements for the rotation to fill.
			Math2.RotateVectorAroundAxis(ra_dec, 0, inc, last);
			x = last[0];
			y = last[1];
			z = last[2];
			angle = Math2.atand(y / x);
			if (x < 0) {
				angle = angle + 180;
			}
			beta = Math2.asind(z);
			lamda = angle;
		}

		//-----------------------------------------------------------

		public static void conv_ecltoequ(double lamda, double beta, double inc, out double ra, out double dec) {
			// The inverse of conv_equtoecl: the ecliptic vector is rotated by −inc and the angle
			// is converted to hours. ra therefore lies between −6 h and 18 h until a caller folds
			// it, as moon_equ_coordinates does with hour24.
			double x, y, z, angle;
			double[] ra_dec = new double[3];
			double[] last = new double[3];
			ecl_vector(lamda, beta, out ra_dec);
			inc = -inc;
			Math2.RotateVectorAroundAxis(ra_dec, 0, inc, last);
			x = last[0];
			y = last[1];
			z = last[2];
			angle = Math2.atand(y / x);
			if (x < 0){
				angle = angle + 180;
			}
			angle = Math2.degtoh(angle);
			dec = Math2.asind(z);
			ra = angle;
		}

		//-----------------------------------------------------------

		public static void earth_M0(double tyear, double tday, out double M0) {
			// Mean anomaly in degrees: linear in tday (days) with a small quadratic term in tyear
			// (centuries), folded by deg360. At tday = tyear = 0 it is 357.5291.
			double m0;
			m0 = 357.5291 + 0.9856002817*tday - 0.0001561*tyear * tyear;
			m0 = Math2.deg360(m0);
			M0 = m0;
		}
//-------------------------------------------------------

		public static void earth_elements(double tyear, double tday, out double[] Elements) {

			// Fills the five-slot layout that the *_equ_coordinates methods read: [0] perihelion
			// angle measured from the node, [1] node, [2] inclination, [3] eccentricity, [4]
			// semi-major axis. Unlike the planet versions, Earth's perihelion term uses tday and
			// its inclination is a fixed 0.0065°.
			double[] elements = new double[5];
			double peri, node, inc, ecc, tyear_sq;
			//-------------------------------------------------------------------
			tyear_sq = tyear * tyear;
			node = 174.87633333 + 0.91366666*tyear;
			node = Math2.deg360(node);
			// Subtracting node turns the longitude-of-perihelion polynomial into the angle from
			// the node that ellip_sub_argument expects as Peri.
			peri = 102.937348 + 0.0000470783*tday + 0.0004597*tyear_sq - node;
			peri = Math2.deg360(peri);
			inc = 0.0065;
			ecc = 0.01670862 - 0.0000420400*tyear - 0.000000124*tyear_sq;
			elements[0] = peri;
			elements[1] = node;
			elements[2] = inc;
			elements[3] = ecc;
			elements[4] = 1.00000102;
			Elements = elements;
		}


//----------------------------------------------------
		public static void mars_M0(double tyear, double tday, out double M0) {
			// Mean anomaly: a longitude polynomial minus the same bracket that mars_elements uses
			// before it subtracts node, folded to 0–360. The two copies of that bracket must stay
			// equal.
			double m0;
			m0 = 355.433275 + 0.5240710876*tday + 0.000311*tyear * tyear - (336.060234 + 1.8410446*tyear + 0.0001351*tyear * tyear);
			m0 = Math2.deg360(m0);
			M0 = m0;
		}
//-------------------------------------------------------

		public static void mars_elements(double tyear, out double[] Elements) {

			// Same layout as earth_elements. Each angle is a polynomial in tyear, the axis is
			// constant, and node and perihelion angle are folded with deg360.
			double[] elements = new double[5];
			double peri, node, inc, ecc, axis, tyear_sq;
			//-------------------------------------------------------------------
			tyear_sq = tyear * tyear;
			//------------------
			node = 49.558093 + 0.7720956*tyear + 0.0000161*tyear_sq;
			node = Math2.deg360(node);
			//------------------
			peri = 336.060234 + 1.8410446*tyear + 0.0001351*tyear_sq - node;
			peri = Math2.deg360(peri);
			//------------------
			inc = 1.849726 - 0.0006011*tyear + 0.0000128*tyear_sq;
			//------------------
			ecc = 0.09340062 + 0.0000904840*tyear - 0.000000081*tyear_sq;
			//------------------
			axis = 1.52367934;

			//------------------
			elements[0] = peri;
			elements[1] = node;
			elements[2] = inc;
			elements[3] = ecc;
			elements[4] = axis;
			Elements = elements;
		}
//--------------------------------------------------
		public static void mercury_M0(double tyear, double tday, out double M0) {
			// Mean anomaly on the pattern of mars_M0; the subtracted bracket matches the one in
			// mercury_elements.
			double m0;
			m0 = 252.250906 + 4.09237706363*tday + 0.000304*tyear * tyear - (77.456119 + 1.5564775*tyear + 0.0002959*tyear * tyear);
			m0 = Math2.deg360(m0);
			M0 = m0;
		}
//-------------------------------------------------------

		public static void mercury_elements(double tyear, out double[] Elements) {
			// Mercury elements in the earth_elements layout, with a constant axis.
			double[] elements = new double[5];
			double peri, node, ecc, inc, tyear_sq, axis;
			//-------------------------------------------------------------------
			tyear_sq = tyear * tyear;

			//------------------
			node = 48.330893 + 1.1861882*tyear + 0.0001759*tyear_sq;
			node = Math2.deg360(node);
			//------------------
			peri = 77.456119 + 1.5564775*tyear + 0.0002959*tyear_sq - node;
			peri = Math2.deg360(peri);
			//------------------
			inc = 7.004986 + 0.0018215*tyear - 0.0000181*tyear_sq;
			//------------------
			ecc = 0.20563175 + 0.0000204060*tyear - 0.000000028*tyear_sq;
			//------------------
			axis = 0.38709831;
			//------------------
			elements[0] = peri;
			elements[1] = node;
			elements[2] = inc;
			elements[3] = ecc;
			elements[4] = axis;
			Elements = elements;
		}

		//--------------------------------------------------
		public static void venus_M0(double tyear, double tday, out double M0) {
			// Mean anomaly on the pattern of mars_M0; the bracket matches venus_elements,
			// including its negative quadratic term.
			double m0;
			m0 = 181.979801 + 1.60216873457*tday + 0.0003106*tyear * tyear - (131.563707 + 1.4022289*tyear - 0.0010729*tyear * tyear);
			m0 = Math2.deg360(m0);
			M0 = m0;
		}
//-------------------------------------------------------

		public static void venus_elements(double tyear, out double[] Elements) {
			// Venus elements in the same five-slot layout, with a constant axis.
			double[] elements = new double[5];
			double peri, node, ecc, inc, tyear_sq, axis;
			//-----------------------------------------------------
			tyear_sq = tyear * tyear;
			node = 76.67992 + 0.9011204*tyear + 0.0004066*tyear_sq;
			node = Math2.deg360(node);
			peri = 131.563707 + 1.4022289*tyear - 0.0010729*tyear_sq - node;
			peri = Math2.deg360(peri);
			inc = 3.394662 + 0.0010037*tyear - 0.0000009000*tyear_sq;
			ecc = 0.00677188 - 0.0000477650*tyear + 0.00000009700*tyear_sq;
			axis = 0.72332982;
			elements[0] = peri;
			elements[1] = node;
			elements[2] = inc;
			elements[3] = ecc;
			elements[4] = axis;
			Elements = elements;
		}
		//----------------------
		public static void jupiter_M0(double tyear, double tday, out double M0) {
			// Mean anomaly on the pattern of mars_M0; the bracket matches jupiter_elements.
			double m0;
			m0 = 34.351484 + 0.08312943981*tday + 0.0002237*tyear * tyear - (14.331309 + 1.6126383*tyear + 0.0010314*tyear * tyear);
			m0 = Math2.deg360(m0);
			M0 = m0;
		}
		//--------------------
		public static void jupiter_elements(double tyear, out double[] Elements) {
			// Jupiter elements in the same layout; here the axis also drifts linearly with tyear.
			double[] elements = new double[5];
			double peri, node, ecc, inc, tyear_sq, axis;
			//-----------------------------------------------------
			tyear_sq = tyear * tyear;
			//------------------
			node = 100.464441 + 1.0209542*tyear + 0.0004011*tyear_sq;
			node = Math2.deg360(node);
			//------------------
			peri = 14.331309 + 1.6126383*tyear + 0.0010314*tyear_sq - node;
			peri = Math2.deg360(peri);
			//------------------
			inc = 1.303270 - 0.0054966*tyear + 0.0000046000*tyear_sq;
			//------------------
			ecc = 0.04849485 + 0.0001632440*tyear - 0.0000004720*tyear_sq;
			//------------------
			axis = 5.20260319 + 0.0000001913*tyear;
			//------------------
			elements[0] = peri;
			elements[1] = node;
			elements[2] = inc;
			elements[3] = ecc;
			elements[4] = axis;
			Elements = elements;
		}
//----------------------------------------------------------------

		public static void saturn_M0(double tyear, double tday, out double M0) {
			// Mean anomaly on the pattern of mars_M0; the bracket matches saturn_elements.
			double m0;
			m0 = 50.077471 + 0.03349790593*tday + 0.0005195*tyear * tyear - (93.056787 + 1.9637685*tyear + 0.0008375*tyear * tyear);
			m0 = Math2.deg360(m0);
			M0 = m0;
		}
//-------------------------------------------------------

		public static void saturn_elements(double tyear, out double[] Elements) {

			// Saturn elements in the same layout, with a linearly drifting axis.
			double[] elements = new double[5];
			double peri, node, ecc, inc, tyear_sq, axis;
			//-------------------------------------------------------------------
			tyear_sq = tyear * tyear;
			//------------------
			node = 113.665524 + 0.8770949*tyear - 0.0001208*tyear_sq;
			node = Math2.deg360(node);
			//------------------
			peri = 93.056787 + 1.9637685*tyear + 0.0008375*tyear_sq - node;
			peri = Math2.deg360(peri);
			//------------------
			inc = 2.488878 - 0.0037362*tyear - 0.0000152*tyear_sq;
			//------------------
			ecc = 0.05550862 - 0.0003468180*tyear - 0.0000006460*tyear_sq;
			//------------------
			axis = 9.5549096 - 0.000002139*tyear;
			//------------------
			elements[0] = peri;
			elements[1] = node;
			elements[2] = inc;
			elements[3] = ecc;
			elements[4] = axis;
			Elements = elements;

		}
//-----------------------------------------------------

		public static void uranus_M0(double tyear, double tday, out double M0) {
			// Mean anomaly on the pattern of mars_M0; the bracket matches uranus_elements.
			double m0;
			m0 = 314.055005 + 0.01176903644*tday + 0.0003043*tyear * tyear - (173.005159 + 1.4863784*tyear + 0.0002145 * tyear * tyear);
			m0 = Math2.deg360(m0);
			M0 = m0;
		}
//-------------------------------------------------------

		public static void uranus_elements(double tyear, out double[] Elements) {

			// Uranus elements in the same layout, with a linearly drifting axis.
			double[] elements = new double[5];
			double peri, node, ecc, inc, tyear_sq, axis;
			//-------------------------------------------------------------------
			tyear_sq = tyear * tyear;
			//------------------
			node = 74.005947 + 0.5211258*tyear + 0.0013399*tyear_sq;
			node = Math2.deg360(node);
			//------------------
			peri = 173.005159 + 1.4863784*tyear + 0.0002145*tyear_sq - node;
			peri = Math2.deg360(peri);
			//------------------
			inc = 0.773196 + 0.0007744*tyear + 0.0000375*tyear_sq;
			//------------------
			ecc = 0.0462959 - 0.0000273370*tyear + 0.00000007900*tyear_sq;
			//------------------
			axis = 19.2184461 - 0.000000037*tyear;
			//------------------
			elements[0] = peri;
			elements[1] = node;
			elements[2] = inc;
			elements[3] = ecc;
			elements[4] = axis;
			Elements = elements;
		}

		public static void neptune_M0(double tyear, double tday, out double M0) {
			// Mean anomaly on the pattern of mars_M0; the bracket matches neptune_elements.
			double m0;
			m0 = 304.348665 + 0.00602007691*tday + 0.0003093*tyear * tyear - (48.123691 + 1.4262678*tyear + 0.0003792*tyear * tyear);
			m0 = Math2.deg360(m0);
			M0 = m0;
		}
//-------------------------------------------------------

		public static void neptune_elements(double tyear, out double[] Elements) {
			// Neptune elements in the same layout, with a linearly drifting axis.
			double[] elements = new double[5];
			double peri, node, ecc, inc, axis, tyear_sq;
			//-------------------------------------------------------------------
			tyear_sq = tyear * tyear;
			//------------------
			node = 131.784057 + 1.1022035*tyear + 0.000260*tyear_sq;
			node = Math2.deg360(node);
			//------------------
			peri = 48.123691 + 1.4262678*tyear + 0.0003792*tyear_sq - node;
			peri = Math2.deg360(peri);
			//------------------
			inc = 1.769952 - 0.00930820*tyear - 0.0000071000*tyear_sq;
			//------------------
			ecc = 0.00898809 + 0.0000064080*tyear - 0.00000000100*tyear_sq;
			//------------------
			axis = 30.1103869 - 0.00000016600*tyear;
			//------------------
			elements[0] = peri;
			elements[1] = node;
			elements[2] = inc;
			elements[3] = ecc;
			elements[4] = axis;
			Elements = elements;

		}

		public static void pluto_M0(double tyear, double tday, out double M0) {
			// Mean anomaly on the pattern of mars_M0, but with a negative quadratic term in the
			// longitude part; the bracket matches pluto_elements.
			double m0;
			m0 = 238.467028 + 0.00401595755*tday - 0.0090561*tyear * tyear - (224.14163 + 1.3900789*tyear + 0.0003019*tyear * tyear);
			m0 = Math2.deg360(m0);
			M0 = m0;

		}

		public static void pluto_elements(double tyear, out double[] Elements) {
			// Pluto elements in the same layout; the axis is quadratic in tyear.
			double[] elements = new double[5];
			double peri, node, ecc, inc, axis, tyear_sq;
			//-------------------------------------------------------------------
			tyear_sq = tyear * tyear;
			//------------------
			node = 110.318223 + 1.3506963*tyear + 0.0004014*tyear_sq;
			node = Math2.deg360(node);
			//------------------
			peri = 224.14163 + 1.3900789*tyear + 0.0003019*tyear_sq - node;
			peri = Math2.deg360(peri);
			//------------------
			inc = 17.145104 - 0.00549810*tyear - 0.0000384000*tyear_sq;
			//------------------
			ecc = 0.24900535 + 0.0000388500*tyear - 0.000000562*tyear_sq;
			//------------------
			axis = 39.5403429 + 0.00313105*tyear - 0.00003792*tyear_sq;
			//------------------
			elements[0] = peri;
			elements[1] = node;
			elements[2] = inc;
			elements[3] = ecc;
			elements[4] = axis;
			Elements = elements;

		}
//------------------------------
		public static void sun_equ_coordinates(double jdy, out double RA, out double DEC, out double Distance, out double Radius, out double Pararax) {

			// Gives the Sun as seen from Earth. Earth's heliocentric vector is built through the
			// Kepler steps and then negated. RA comes out in hours and Dec in −90..90; Distance is
			// in the axis unit of earth_elements, and Radius and Pararax are angles in degrees
			// from 695990000.0 and Geo_radius over the distance in metres.
			double tyear, node, m0, E, peri, delta, ra, dec;
			double[] el = new double[5];

			double ecc, minor, tday, inc, axis;
			double[] AA = new double[3];
			double[] BB = new double[3];
			double[] helio = new double[3];
			double[] geo = new double[3];
			JulianDateToJ2000Centuries(jdy, out tyear, out tday);
			earth_elements(tyear, tday, out el);
			earth_M0(tyear, tday, out m0);

			// kepler takes the eccentricity directly from el[3]; E is in degrees.
			kepler(m0, el[3], out E);
			//----------------------------------------------
			peri = el[0]; 
			node = el[1]; 
			inc = el[2]; 
			ecc = el[3]; 
			axis = el[4]; 
			//----------------------------------------------
			el_axis(ecc, axis, out minor);
			ellip_sub_argument(axis, minor, peri, node, inc, out AA, out BB);
		
			helio_equ_coordinates(AA, BB, E, ecc, out helio);
			// Negating the Earth vector gives the vector from Earth to the Sun, which equatorial
			// then reads.
			geo[0] = -(helio[0]);
			geo[1] = -(helio[1]);
			geo[2] = -(helio[2]);
		
			geo_distance(geo, out delta);
			equatorial(geo, delta, out ra, out dec);


			ra = Math2.degtoh(ra);
			ra = Math2.hour24(ra);
			// asind yields −90..90, deg360 maps negative values to 270..360, and the next step
			// maps them back, so −10 becomes 350 and then −10 again.
			dec = Math2.deg360(dec);
			if (dec > 90.0) {
				dec = dec - 360.0;
			}
			RA = ra;
			DEC = dec;
			Distance = delta;
			Radius = Math2.asind(695990000.0 / (delta * Unit_distance));
			Pararax = Math2.asind(Geo_radius / (delta * Unit_distance));
		}




		//--------------------------------------------------------------------
		public static void mercury_equ_coordinates(double jdy, out double RA, out double DEC, out double distance) {
			// Gives a planet's geocentric RA in hours and Dec in degrees. Earth's and the planet's
			// heliocentric equatorial vectors each go through elements, mean anomaly, kepler,
			// el_axis, ellip_sub_argument and helio_equ_coordinates. Their difference is converted
			// by equatorial, and distance is its length in the elements' axis unit.
			double tyear, tday, earth_m0, star_m0, earth_E, star_E, earth_ecc, star_ecc, earth_axis, star_axis, earth_minor, star_minor, earth_peri, star_peri, earth_node, star_node, earth_inc, star_inc, delta, ra, dec;
			double[] star_helio = new double[3];
			double[] earth_helio = new double[3];
			double[] earth_el = new double[5];
			double[] earth_A = new double[3];
			double[] earth_B = new double[3];
			double[] geo = new double[3];
			double[] star_el = new double[5];
			double[] star_A = new double[3];
			double[] star_B = new double[3];
			JulianDateToJ2000Centuries(jdy, out tyear, out tday);
			//----------earth
			earth_elements(tyear, tday, out earth_el);
			// earth_M0 and earth_elements need both tday and tyear, while the planet element
			// routines take only tyear.
			earth_M0(tyear, tday, out earth_m0);
			kepler(earth_m0, earth_el[3], out earth_E);
			earth_peri = earth_el[0];
			earth_node = earth_el[1];
			earth_inc = earth_el[2];
			earth_ecc = earth_el[3];
			earth_axis = earth_el[4];
			el_axis(earth_ecc, earth_axis, out earth_minor);
			ellip_sub_argument(earth_axis, earth_minor, earth_peri, earth_node, earth_inc, out earth_A, out earth_B);
			helio_equ_coordinates(earth_A, earth_B, earth_E, earth_ecc, out earth_helio);
			//----------mercury
			mercury_elements(tyear, out star_el);
			mercury_M0(tyear, tday, out star_m0);
			kepler(star_m0, star_el[3], out star_E);
			star_peri = star_el[0];
			star_node = star_el[1];
			star_inc = star_el[2];
			star_ecc = star_el[3];
			star_axis = star_el[4];
			el_axis(star_ecc, star_axis, out star_minor);
			ellip_sub_argument(star_axis, star_minor, star_peri, star_node, star_inc, out star_A, out star_B);
			helio_equ_coordinates(star_A, star_B, star_E, star_ecc, out star_helio);
			// Planet minus Earth gives the vector from Earth to the planet, which the distance and
			// angle steps then measure.
			geo_equ_coordinates(star_helio, earth_helio, out geo);
			geo_distance(geo, out delta);
			equatorial(geo, delta, out ra, out dec);

			// RA goes from degrees to hours and is folded into 0–24, and Dec is brought into
			// −90..90 as in sun_equ_coordinates.
			ra = Math2.degtoh(ra);
			ra = Math2.hour24(ra);
			dec = Math2.deg360(dec);
			if (dec > 90.0) {
				dec = dec - 360.0;
			}
			RA = ra;
			DEC = dec;
			distance = delta;
		}
	//-------------------------------------------------------------------------
		public static void venus_equ_coordinates(double jdy, out double RA, out double DEC, out double distance) {
			// Same steps as mercury_equ_coordinates, using venus_elements and venus_M0; a change
			// made in one copy of this pipeline is not shared by the others.
			double tyear, tday, earth_m0, star_m0, earth_E, star_E, earth_ecc, star_ecc, earth_axis, star_axis, earth_minor, star_minor, earth_peri, star_peri, earth_node, star_node, earth_inc, star_inc, delta, ra, dec;
			double[] star_helio = new double[3];
			double[] earth_helio = new double[3];
			double[] earth_el = new double[5];
			double[] earth_A = new double[3];
			double[] earth_B = new double[3];
			double[] geo = new double[3];
			double[] star_el = new double[5];
			double[] star_A = new double[3];
			double[] star_B = new double[3];
			JulianDateToJ2000Centuries(jdy, out tyear, out tday);
			//----------earth
			earth_elements(tyear, tday, out earth_el);
			earth_M0(tyear, tday, out earth_m0);
			kepler(earth_m0, earth_el[3], out earth_E);
			earth_peri = earth_el[0];
			earth_node = earth_el[1];
			earth_inc = earth_el[2];
			earth_ecc = earth_el[3];
			earth_axis = earth_el[4];
			el_axis(earth_ecc, earth_axis, out earth_minor);
			ellip_sub_argument(earth_axis, earth_minor, earth_peri, earth_node, earth_inc, out earth_A, out earth_B);
			helio_equ_coordinates(earth_A, earth_B, earth_E, earth_ecc, out earth_helio);
			//----------venus
			venus_elements(tyear, out star_el);
			venus_M0(tyear, tday, out star_m0);
			kepler(star_m0, star_el[3], out star_E);
			star_peri = star_el[0];
			star_node = star_el[1];
			star_inc = star_el[2];
			star_ecc = star_el[3];
			star_axis = star_el[4];
			el_axis(star_ecc, star_axis, out star_minor);
			ellip_sub_argument(star_axis, star_minor, star_peri, star_node, star_inc, out star_A, out star_B);
			helio_equ_coordinates(star_A, star_B, star_E, star_ecc, out star_helio);
			geo_equ_coordinates(star_helio, earth_helio, out geo);
			geo_distance(geo, out delta);
			equatorial(geo, delta, out ra, out dec);

			ra = Math2.degtoh(ra);
			ra = Math2.hour24(ra);
			dec = Math2.deg360(dec);
			if (dec > 90.0) {
				dec = dec - 360.0;
			}
			RA = ra;
			DEC = dec;
			distance = delta;
		}
		public static void mars_equ_coordinates(double jdy, out double RA, out double DEC, out double distance) {
			// Same steps as mercury_equ_coordinates, using mars_elements and mars_M0.
			double tyear, tday, earth_m0, star_m0, earth_E, star_E, earth_ecc, star_ecc, earth_axis, star_axis, earth_minor, star_minor, earth_peri, star_peri, earth_node, star_node, earth_inc, star_inc, delta, ra, dec;
			double[] star_helio = new double[3];
			double[] earth_helio = new double[3];
			double[] earth_el = new double[5];
			double[] earth_A = new double[3];
			double[] earth_B = new double[3];
			double[] geo = new double[3];
			double[] star_el = new double[5];
			double[] star_A = new double[3];
			double[] star_B = new double[3];
			JulianDateToJ2000Centuries(jdy, out tyear, out tday);
			//----------earth
			earth_elements(tyear, tday, out earth_el);
			earth_M0(tyear, tday, out earth_m0);
			kepler(earth_m0, earth_el[3], out earth_E);
			earth_peri = earth_el[0];
			earth_node = earth_el[1];
			earth_inc = earth_el[2];
			earth_ecc = earth_el[3];
			earth_axis = earth_el[4];
			el_axis(earth_ecc, earth_axis, out earth_minor);
			ellip_sub_argument(earth_axis, earth_minor, earth_peri, earth_node, earth_inc, out earth_A, out earth_B);
			helio_equ_coordinates(earth_A, earth_B, earth_E, earth_ecc, out earth_helio);
			//----------mars
			mars_elements(tyear, out star_el);
			mars_M0(tyear, tday, out star_m0);
			kepler(star_m0, star_el[3], out star_E);
			star_peri = star_el[0];
			star_node = star_el[1];
			star_inc = star_el[2];
			star_ecc = star_el[3];
			star_axis = star_el[4];
			el_axis(star_ecc, star_axis, out star_minor);
			ellip_sub_argument(star_axis, star_minor, star_peri, star_node, star_inc, out star_A, out star_B);
			helio_equ_coordinates(star_A, star_B, star_E, star_ecc, out star_helio);
			geo_equ_coordinates(star_helio, earth_helio, out geo);
			geo_distance(geo, out delta);
			equatorial(geo, delta, out ra, out dec);

			ra = Math2.degtoh(ra);
			ra = Math2.hour24(ra);
			dec = Math2.deg360(dec);
			if (dec > 90.0) {
				dec = dec - 360.0;
			}
			RA = ra;
			DEC = dec;
			distance = delta;
		}
		//--------------------------------------------------------------------------------------------
		public static void jupiter_equ_coordinates(double jdy, out double RA, out double DEC, out double distance) {
			// Same steps as mercury_equ_coordinates, using jupiter_elements and jupiter_M0.
			double tyear, tday, earth_m0, star_m0, earth_E, star_E, earth_ecc, star_ecc, earth_axis, star_axis, earth_minor, star_minor, earth_peri, star_peri, earth_node, star_node, earth_inc, star_inc, delta, ra, dec;
			double[] star_helio = new double[3];
			double[] earth_helio = new double[3];
			double[] earth_el = new double[5];
			double[] earth_A = new double[3];
			double[] earth_B = new double[3];
			double[] geo = new double[3];
			double[] star_el = new double[5];
			double[] star_A = new double[3];
			double[] star_B = new double[3];
			JulianDateToJ2000Centuries(jdy, out tyear, out tday);
			//----------earth
			earth_elements(tyear, tday, out earth_el);
			earth_M0(tyear, tday, out earth_m0);
			kepler(earth_m0, earth_el[3], out earth_E);
			earth_peri = earth_el[0];
			earth_node = earth_el[1];
			earth_inc = earth_el[2];
			earth_ecc = earth_el[3];
			earth_axis = earth_el[4];
			el_axis(earth_ecc, earth_axis, out earth_minor);
			ellip_sub_argument(earth_axis, earth_minor, earth_peri, earth_node, earth_inc, out earth_A, out earth_B);
			helio_equ_coordinates(earth_A, earth_B, earth_E, earth_ecc, out earth_helio);
			//----------jupiter
			jupiter_elements(tyear, out star_el);
			jupiter_M0(tyear, tday, out star_m0);
			kepler(star_m0, star_el[3], out star_E);
			star_peri = star_el[0];
			star_node = star_el[1];
			star_inc = star_el[2];
			star_ecc = star_el[3];
			star_axis = star_el[4];
			el_axis(star_ecc, star_axis, out star_minor);
			ellip_sub_argument(star_axis, star_minor, star_peri, star_node, star_inc, out star_A, out star_B);
			helio_equ_coordinates(star_A, star_B, star_E, star_ecc, out star_helio);
			geo_equ_coordinates(star_helio, earth_helio, out geo);
			geo_distance(geo, out delta);
			equatorial(geo, delta, out ra, out dec);

			ra = Math2.degtoh(ra);
			ra = Math2.hour24(ra);
			dec = Math2.deg360(dec);
			if (dec > 90.0) {
				dec = dec - 360.0;
			}
			RA = ra;
			DEC = dec;
			distance = delta;
		}
		//--------------------------------------------------------------------------------------------
		public static void saturn_equ_coordinates(double jdy, out double RA, out double DEC, out double distance) {
			// Same steps as mercury_equ_coordinates, using saturn_elements and saturn_M0.
			double tyear, tday, earth_m0, star_m0, earth_E, star_E, earth_ecc, star_ecc, earth_axis, star_axis, earth_minor, star_minor, earth_peri, star_peri, earth_node, star_node, earth_inc, star_inc, delta, ra, dec;
			double[] star_helio = new double[3];
			double[] earth_helio = new double[3];
			double[] earth_el = new double[5];
			double[] earth_A = new double[3];
			double[] earth_B = new double[3];
			double[] geo = new double[3];
			double[] star_el = new double[5];
			double[] star_A = new double[3];
			double[] star_B = new double[3];
			JulianDateToJ2000Centuries(jdy, out tyear, out tday);
			//----------earth
			earth_elements(tyear, tday, out earth_el);
			earth_M0(tyear, tday, out earth_m0);
			kepler(earth_m0, earth_el[3], out earth_E);
			earth_peri = earth_el[0];
			earth_node = earth_el[1];
			earth_inc = earth_el[2];
			earth_ecc = earth_el[3];
			earth_axis = earth_el[4];
			el_axis(earth_ecc, earth_axis, out earth_minor);
			ellip_sub_argument(earth_axis, earth_minor, earth_peri, earth_node, earth_inc, out earth_A, out earth_B);
			helio_equ_coordinates(earth_A, earth_B, earth_E, earth_ecc, out earth_helio);
			//----------saturn
			saturn_elements(tyear, out star_el);
			saturn_M0(tyear, tday, out star_m0);
			kepler(star_m0, star_el[3], out star_E);
			star_peri = star_el[0];
			star_node = star_el[1];
			star_inc = star_el[2];
			star_ecc = star_el[3];
			star_axis = star_el[4];
			el_axis(star_ecc, star_axis, out star_minor);
			ellip_sub_argument(star_axis, star_minor, star_peri, star_node, star_inc, out star_A, out star_B);
			helio_equ_coordinates(star_A, star_B, star_E, star_ecc, out star_helio);
			geo_equ_coordinates(star_helio, earth_helio, out geo);
			geo_distance(geo, out delta);
			equatorial(geo, delta, out ra, out dec);

			ra = Math2.degtoh(ra);
			ra = Math2.hour24(ra);
			dec = Math2.deg360(dec);
			if (dec > 90.0) {
				dec = dec - 360.0;
			}
			RA = ra;
			DEC = dec;
			distance = delta;
		}
		///--------------------------
		public static void uranus_equ_coordinates(double jdy, out double RA, out double DEC, out double distance) {
			// Same steps as mercury_equ_coordinates, using uranus_elements and uranus_M0.
			double tyear, tday, earth_m0, star_m0, earth_E, star_E, earth_ecc, star_ecc, earth_axis, star_axis, earth_minor, star_minor, earth_peri, star_peri, earth_node, star_node, earth_inc, star_inc, delta, ra, dec;
			double[] star_helio = new double[3];
			double[] earth_helio = new double[3];
			double[] earth_el = new double[5];
			double[] earth_A = new double[3];
			double[] earth_B = new double[3];
			double[] geo = new double[3];
			double[] star_el = new double[5];
			double[] star_A = new double[3];
			double[] star_B = new double[3];
			JulianDateToJ2000Centuries(jdy, out tyear, out tday);
			//----------earth
			earth_elements(tyear, tday, out earth_el);
			earth_M0(tyear, tday, out earth_m0);
			kepler(earth_m0, earth_el[3], out earth_E);
			earth_peri = earth_el[0];
			earth_node = earth_el[1];
			earth_inc = earth_el[2];
			earth_ecc = earth_el[3];
			earth_axis = earth_el[4];
			el_axis(earth_ecc, earth_axis, out earth_minor);
			ellip_sub_argument(earth_axis, earth_minor, earth_peri, earth_node, earth_inc, out earth_A, out earth_B);
			helio_equ_coordinates(earth_A, earth_B, earth_E, earth_ecc, out earth_helio);
			//----------uranus
			uranus_elements(tyear, out star_el);
			uranus_M0(tyear, tday, out star_m0);
			kepler(star_m0, star_el[3], out star_E);
			star_peri = star_el[0];
			star_node = star_el[1];
			star_inc = star_el[2];
			star_ecc = star_el[3];
			star_axis = star_el[4];
			el_axis(star_ecc, star_axis, out star_minor);
			ellip_sub_argument(star_axis, star_minor, star_peri, star_node, star_inc, out star_A, out star_B);
			helio_equ_coordinates(star_A, star_B, star_E, star_ecc, out star_helio);
			geo_equ_coordinates(star_helio, earth_helio, out geo);
			geo_distance(geo, out delta);
			equatorial(geo, delta, out ra, out dec);

			ra = Math2.degtoh(ra);
			ra = Math2.hour24(ra);
			dec = Math2.deg360(dec);
			if (dec > 90.0) {
				dec = dec - 360.0;
			}
			RA = ra;
			DEC = dec;
			distance = delta;
		}
		// ---
		public static void neptune_equ_coordinates(double jdy, out double RA, out double DEC, out double distance) {
			// Same steps as mercury_equ_coordinates, using neptune_elements and neptune_M0.
			double tyear, tday, earth_m0, star_m0, earth_E, star_E, earth_ecc, star_ecc, earth_axis, star_axis, earth_minor, star_minor, earth_peri, star_peri, earth_node, star_node, earth_inc, star_inc, delta, ra, dec;
			double[] star_helio = new double[3];
			double[] earth_helio = new double[3];
			double[] earth_el = new double[5];
			double[] earth_A = new double[3];
			double[] earth_B = new double[3];
			double[] geo = new double[3];
			double[] star_el = new double[5];
			double[] star_A = new double[3];
			double[] star_B = new double[3];
			JulianDateToJ2000Centuries(jdy, out tyear, out tday);
			//----------earth
			earth_elements(tyear, tday, out earth_el);
			earth_M0(tyear, tday, out earth_m0);
			kepler(earth_m0, earth_el[3], out earth_E);
			earth_peri = earth_el[0];
			earth_node = earth_el[1];
			earth_inc = earth_el[2];
			earth_ecc = earth_el[3];
			earth_axis = earth_el[4];
			el_axis(earth_ecc, earth_axis, out earth_minor);
			ellip_sub_argument(earth_axis, earth_minor, earth_peri, earth_node, earth_inc, out earth_A, out earth_B);
			helio_equ_coordinates(earth_A, earth_B, earth_E, earth_ecc, out earth_helio);
			//----------neptune
			neptune_elements(tyear, out star_el);
			neptune_M0(tyear, tday, out star_m0);
			kepler(star_m0, star_el[3], out star_E);
			star_peri = star_el[0];
			star_node = star_el[1];
			star_inc = star_el[2];
			star_ecc = star_el[3];
			star_axis = star_el[4];
			el_axis(star_ecc, star_axis, out star_minor);
			ellip_sub_argument(star_axis, star_minor, star_peri, star_node, star_inc, out star_A, out star_B);
			helio_equ_coordinates(star_A, star_B, star_E, star_ecc, out star_helio);
			geo_equ_coordinates(star_helio, earth_helio, out geo);
			geo_distance(geo, out delta);
			equatorial(geo, delta, out ra, out dec);

			ra = Math2.degtoh(ra);
			ra = Math2.hour24(ra);
			dec = Math2.deg360(dec);
			if (dec > 90.0) {
				dec = dec - 360.0;
			}
			RA = ra;
			DEC = dec;
			distance = delta;
		}
	//--------------------------------------------------------------------------------------------
		public static void pluto_equ_coordinates(double jdy, out double RA, out double DEC, out double distance) {
			// Same steps as mercury_equ_coordinates, using pluto_elements and pluto_M0.
			double tyear, tday, earth_m0, star_m0, earth_E, star_E, earth_ecc, star_ecc, earth_axis, star_axis, earth_minor, star_minor, earth_peri, star_peri, earth_node, star_node, earth_inc, star_inc, delta, ra, dec;
			double[] star_helio = new double[3];
			double[] earth_helio = new double[3];
			double[] earth_el = new double[5];
			double[] earth_A = new double[3];
			double[] earth_B = new double[3];
			double[] geo = new double[3];
			double[] star_el = new double[5];
			double[] star_A = new double[3];
			double[] star_B = new double[3];
			JulianDateToJ2000Centuries(jdy, out tyear, out tday);
			//----------earth
			earth_elements(tyear, tday, out earth_el);
			earth_M0(tyear, tday, out earth_m0);
			kepler(earth_m0, earth_el[3], out earth_E);
			earth_peri = earth_el[0];
			earth_node = earth_el[1];
			earth_inc = earth_el[2];
			earth_ecc = earth_el[3];
			earth_axis = earth_el[4];
			el_axis(earth_ecc, earth_axis, out earth_minor);
			ellip_sub_argument(earth_axis, earth_minor, earth_peri, earth_node, earth_inc, out earth_A, out earth_B);
			helio_equ_coordinates(earth_A, earth_B, earth_E, earth_ecc, out earth_helio);
			//----------pluto
			pluto_elements(tyear, out star_el);
			pluto_M0(tyear, tday, out star_m0);
			kepler(star_m0, star_el[3], out star_E);
			star_peri = star_el[0];
			star_node = star_el[1];
			star_inc = star_el[2];
			star_ecc = star_el[3];
			star_axis = star_el[4];
			el_axis(star_ecc, star_axis, out star_minor);
			ellip_sub_argument(star_axis, star_minor, star_peri, star_node, star_inc, out star_A, out star_B);
			helio_equ_coordinates(star_A, star_B, star_E, star_ecc, out star_helio);
			geo_equ_coordinates(star_helio, earth_helio, out geo);
			geo_distance(geo, out delta);
			equatorial(geo, delta, out ra, out dec);

			ra = Math2.degtoh(ra);
			ra = Math2.hour24(ra);
			dec = Math2.deg360(dec);
			if (dec > 90.0) {
				dec = dec - 360.0;
			}
			RA = ra;
			DEC = dec;
			distance = delta;
		}
	//------------------------------------------------------------
		public static void moon_equ_coordinates(double jdy, out double RA, out double DEC, out double distance, out double radius, out double pararax) {
			// Gives the Moon's position. moon_cele supplies ecliptic longitude, latitude, parallax
			// and distance from centuries since JD 2415020.0. conv_ecltoequ converts these with
			// the date's obliquity, RA is folded into 0–24 h and Dec into −90..90, and radius is
			// asin(1738.59/dist) in degrees.
			double tyear, tday, lamda, beta, inc, para, RA2, DEC2, dist, radi;
			//---------------------------------------------------
			//B1900

			JulianDateTo1900Centuries(jdy, out tyear, out tday);
			moon_cele(tyear, out lamda, out beta, out para, out dist);
			//---------B2000----------------------------
			JulianDateToJ2000Centuries(jdy, out tyear, out tday);

			// The obliquity here depends on the date, unlike the fixed Ecliptic field the planet
			// routines use.
			ecliptic(jdy, out inc);
			conv_ecltoequ(lamda, beta, inc, out RA2, out DEC2);
			RA2 = Math2.hour24(RA2);
			DEC2 = Math2.deg360(DEC2);
			if (DEC2 > 90.0) {
				DEC2 = DEC2 - 360.0;
			}

			radi = Math2.asind(1738.59 / (dist));

			RA = RA2;
			DEC = DEC2;
			distance = dist;
			radius = radi;
			pararax = para;
		}



		//---------------------------------------------------------------------------------------------
		public static void conv_DegEquToHori(double DegRA, double DegDec, double Lat, double lst, out double Azimuth, out double Hight)
		{
			// Same as conv_equtohori except that RA is already in degrees, so only lst is
			// converted; the azimuth range is again −90° to 270°.
			double lst_deg, hour_angle;
			//---------------------------------------------------------------------
			lst_deg = lst / 24.0 * 360.0;

			hour_angle = DegRA - lst_deg;

			double cose, sine, result2, result;


			result = Math2.asind(Math2.sind(Lat) * Math2.sind(DegDec) + Math2.cosd(Lat) * Math2.cosd(DegDec) * Math2.cosd(hour_angle));
			sine = Math2.cosd(DegDec) * Math2.sind(hour_angle);
			cose = -Math2.cosd(Lat) * Math2.sind(DegDec) + Math2.sind(Lat) * Math2.cosd(DegDec) * Math2.cosd(hour_angle);
			result2 = -Math2.atand(sine / cose);
			if (cose < 0.0) {
				result2 = result2 + 180.0;
			}
			Azimuth = result2;
			Hight = result;
		}

		//-------------------------------------------------------------------------------


		public static void angular_distance(double RA1, double Dec1, double RA2, double Dec2, out double angular_distance, out double position_angle) {

			double pa, P ;
			// Finds the angular distance and position angle between two points given as RA in
			// hours and Dec in degrees. Example: Dec 0° and 10°, RA 1 h apart: pa ≈ 55.7° and
			// distance ≈ 17.96°.
			RA1 = Math2.htodeg(RA1);
			RA2 = Math2.htodeg(RA2);


			double sin_pa = Math2.cosd(Dec2) * Math2.sind(RA2 - RA1);
			double cos_pa = Math2.cosd(Dec1) * Math2.sind(Dec2) - Math2.sind(Dec1) * Math2.cosd(Dec2) * Math2.cosd(RA2 - RA1);

			double cos_dist= Math2.sind(Dec1) * Math2.sind(Dec2) + Math2.cosd(Dec1) * Math2.cosd(Dec2) * Math2.cosd(RA2 - RA1);
			// atan returns values in −90..90. Adding 180 for a negative cosine part, or 360 for a
			// negative sine part with a non-negative cosine, puts pa into 0..360.
			pa = Math2.atand(sin_pa / cos_pa);
			P = Math2.acosd(cos_dist);
			if (cos_pa >= 0 && sin_pa >= 0) {
				pa = pa;
			}
			if (cos_pa < 0 && sin_pa >= 0) {
				pa = 180.0 + pa;
			}
			if (cos_pa >= 0 && sin_pa < 0) {
				pa = 360.0 + pa;
			}
			if (cos_pa < 0 && sin_pa < 0) {
				pa = 180.0 + pa;
			}
			// R takes the sign of sin_pa relative to sin pa, and Q is cos_dist; their signs choose
			// the quadrant of the distance below.
			double R = sin_pa / Math2.sind(pa);
			double Q = cos_dist;
			// √(sin_pa² + cos_pa²) equals sin d, so this is atan(sin d / cos d). For a negative
			// cos_dist the atan is between −90 and 0, and adding 180 puts it between 90 and 180.
			P = Math2.atand(Math.Sqrt(sin_pa * sin_pa + cos_pa * cos_pa) / cos_dist);

			if (Q >= 0 && R >= 0) {
				P = P;
			}
			if (Q < 0 && R >= 0) {
				P = P + 180.0;
			}
			if (Q < 0 && R < 0) {
				P = 360.0 - P;
			}
			if (Q >= 0 && R < 0) {
				P = P - 360.0;
			}
			angular_distance = P;
			position_angle = pa;
		}

	}

}
