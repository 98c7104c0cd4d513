/*
 * Checks the Astlib calculations against fixed expected values: calendar and Julian Date
 * conversions, positions of the Sun, Moon and planets, coordinate transforms, and rise, set and
 * transit times. All cases use the constant star position and observing place below. Each xUnit
 * Equal with a precision argument rounds both values to that many decimals before comparing them.
 */
using User;
using Xunit;

public class AstlibTests
{
	const double SiriusRA = 6.752, SiriusDec = -16.716, TokyoLon = 139.6953, TokyoLat = 35.6861;

	[Fact]
	public void DatesAndTimes()
	{
		double y, m, d, gst, h, mn, s;
		// The Julian Date of 2000 January 1.5 is the J2000.0 epoch.
		Assert.Equal(2451545.0, Astlib.JulianDate(2000, 1, 1.5));
		Astlib.JulianDateToYmd(2461384.5, out y, out m, out d);
		Assert.Equal(new[] { 2026d, 12, 10 }, new[] { y, m, d });
		// The expected result is 13 days earlier, which is the difference between the Gregorian
		// and Julian calendars in this century.
		Astlib.GregorianToJulian(2026, 12, 10, out y, out m, out d);
		Assert.Equal(new[] { 2026d, 11, 27 }, new[] { y, m, d });
		Astlib.SiderealTime2000(2461385.0, out gst);
		Assert.Equal(17.282, gst, 3);
		// Worked example: 0.752 h × 60 = 45.12 min, giving 45 min, and 0.12 × 60 = 7.2 s. The
		// seconds are rounded to 3 places so that floating-point residue does not break the exact
		// array comparison.
		Astlib.HoursToHms(6.752, out h, out mn, out s);
		Assert.Equal(new[] { 6d, 45, 7.2 }, new[] { h, mn, System.Math.Round(s, 3) });
		Assert.Equal(2, Math2.fmod(5, 3));
	}

	[Fact]
	public void SunMoonAndPlanets()
	{
		double ra, dec, distance, radius, parallax, r, t, days, elongation, age;
		// Each row holds a month, a day and the expected solar declination in degrees, here near
		// the March equinox and the two solstices.
		foreach (var sun in new[] { new[] { 3, 20, -0.2 }, new[] { 6, 21, 23.43 }, new[] { 12, 21, -23.43 } })
		{
			Astlib.sun_equ_coordinates(Astlib.JulianDate(2026, sun[0], sun[1]), out ra, out dec, out distance, out radius, out parallax);
			Assert.Equal(sun[2], dec, 1);
		}
		double jd = Astlib.JulianDate(2026, 1, 10);
		Astlib.sun_equ_coordinates(jd, out ra, out dec, out distance, out radius, out parallax);
		Astlib.jupiter_equ_coordinates(jd, out r, out dec, out distance);
		// If the right-ascension difference rounds to 12 hours, the planet lies opposite the Sun
		// on that date.
		Assert.Equal(12, Math2.hour24(r - ra), 0);
		jd = Astlib.JulianDate(2026, 10, 4);
		Astlib.sun_equ_coordinates(jd, out ra, out dec, out distance, out radius, out parallax);
		Astlib.saturn_equ_coordinates(jd, out r, out dec, out distance);
		Assert.Equal(12, Math2.hour24(r - ra), 0);
		Astlib.JulianDateToJ2000Centuries(Astlib.JulianDate(2026, 12, 9), out t, out days);
		Astlib.moon_age2000(t, days, out elongation, out age);
		// An elongation just under 360° means the Moon is close to new on this date, and one near
		// 180° means it is close to full.
		Assert.InRange(elongation, 350, 360);
		Astlib.JulianDateToJ2000Centuries(Astlib.JulianDate(2026, 12, 24), out t, out days);
		Astlib.moon_age2000(t, days, out elongation, out age);
		Assert.InRange(elongation, 175, 185);
		Astlib.helio_distance(1, 0.0167, 90, out r);
		Assert.Equal(1, r, 6);
	}

	[Fact]
	public void CoordinateConversions()
	{
		double az, h, vectorAz, vectorH, lambda, beta, ra, dec, distance, angle;
		double[] v;
		// The scalar conversion gives the reference. Both vector-based conversions must match it
		// to 6 decimals when given the same latitude and 7.0.
		Astlib.ConvertEqutohori(SiriusRA, SiriusDec, TokyoLat, 7.0, out az, out h);
		Astlib.vector(SiriusRA, SiriusDec, out v);
		Astlib.VectorConvertEqutohori(v, TokyoLat, 7.0, out vectorAz, out vectorH);
		Assert.Equal(az, vectorAz, 6);
		Assert.Equal(h, vectorH, 6);
		Astlib.vector_conv_equtohori(v, TokyoLat, 7.0, out vectorAz, out vectorH);
		Assert.Equal(az, vectorAz, 6);
		Assert.Equal(h, vectorH, 6);
		Astlib.conv_equtoecl(SiriusRA, SiriusDec, Astlib.Ecliptic, out lambda, out beta);
		Assert.Equal(104.07, lambda, 2);
		Assert.Equal(-39.61, beta, 2);
		// Converting back from ecliptic coordinates must return the starting right ascension and
		// declination to 6 decimals.
		Astlib.conv_ecltoequ(lambda, beta, Astlib.Ecliptic, out ra, out dec);
		Assert.Equal(SiriusRA, ra, 6);
		Assert.Equal(SiriusDec, dec, 6);
		Astlib.angular_distance(SiriusRA, SiriusDec, 5.919, 7.407, out distance, out angle);
		Assert.Equal(27.10, distance, 2);
		Assert.Equal(331.91, angle, 2);
	}

	[Fact]
	public void RiseSetAndTransit()
	{
		double jd = Astlib.JulianDate(2026, 12, 10), ra, dec, distance, radius, parallax, rise, set, transit, next, azimuth;
		Astlib.sun_equ_coordinates(jd, out ra, out dec, out distance, out radius, out parallax);
		Astlib.sunmoon_rise(jd, ra, dec, radius, parallax, 0, TokyoLon, TokyoLat, 9, out rise, out azimuth);
		Astlib.sunmoon_set(jd, ra, dec, radius, parallax, 0, TokyoLon, TokyoLat, 9, out set, out azimuth);
		// The solar rise and set times only need to fall within ±5 minutes (5/60 h) of the
		// expected local times for zone +9.
		Assert.InRange(rise, 6.65 - 5 / 60d, 6.65 + 5 / 60d);
		Assert.InRange(set, 16.47 - 5 / 60d, 16.47 + 5 / 60d);
		Astlib.riset(jd, SiriusRA, SiriusDec, TokyoLon, TokyoLat, 9, out rise, out set, out azimuth);
		// Precision 1 compares hours rounded to tenths, so 19:56 means 19.93, which rounds to
		// 19.9.
		Assert.Equal(19 + 56 / 60d, rise, 1);
		Assert.Equal(6 + 25 / 60d, set, 1);
		Astlib.meridian(jd, SiriusRA, TokyoLon, 9, out transit, out next);
		Assert.Equal(1 + 13 / 60d, transit, 1);
	}
}
