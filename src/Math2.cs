/*
 * Static helpers, with no shared state, for trigonometry in degrees, angle and hour conversions,
 * wrapping into [0,360) and [0,24), and 3x3 matrix and axis rotations. The wrap functions and
 * stohms split off a fractional part through modf. The matrix and rotation methods write into
 * arrays they allocate or that the caller passes in.
 */
using System;

namespace User {

public class Math2 {
	public static double degtorad(double deg ) {
		return deg * Math.PI / 180.0;
}

public static double radtodeg(double rad ) {
		return rad * 180.0 / Math.PI;
}

public static double sind(double deg ) {
		return Math.Sin( deg * Math.PI / 180.0 );
}

public static double cosd(double deg ) {
		return Math.Cos( deg * Math.PI / 180.0 );
}

public static double tand(double deg ) {
		return Math.Tan( deg * Math.PI / 180.0 );
}

public static double asind(double x ) {
		return Math.Asin( x ) * 180.0 / Math.PI;
}

public static double acosd(double x ) {
		return Math.Acos( x ) * 180.0 / Math.PI;
}

public static double atand( double x ) {
		return Math.Atan( x ) * 180.0 / Math.PI;
}

public static double atan2d( double y, double x ) {
		return Math.Atan2( y, x ) * 180.0 / Math.PI;
}

/// <summary>
/// At 15 degrees per hour, 90 degrees becomes 6 hours.
/// </summary>
public static double degtoh( double x ) {
		return x / 15.0;
}
public static double htodeg( double x ) {
		return x * 15.0;
}

/// <summary>
/// Takes the signed fraction of x/360 and adds one turn when it is negative, so -30 gives -0.0833,
/// then 0.9167, which times 360 is 330.
/// </summary>
public static double deg360( double x ) {
	double iip;
	double ip = x / 360.0;
	iip = modf( ip, out ip );
		if ( iip < 0.0 ) iip = 1.0 + iip;
		iip = iip * 360.0;
		return iip;
}
public static double hour24( double x ) {
	double iip;
	double   ip = x / 24.0;
	iip = modf( ip, out ip );
		if ( iip < 0.0 ) iip = 1.0 + iip;
		iip = iip * 24.0;
		return iip;
}

/// <summary>
/// Truncates toward zero, so the fraction keeps the sign of x: -2.5 sets ip to -2 and returns -0.5.
/// </summary>
public static double modf( double x, out double ip ) {
		if ( x < 0.0 ) {
			ip = Math.Ceiling( x );
                        return x - ip;
		} else {
			ip=Math.Floor( x );
                        return x - ip;
		}
	}
public static double fmod( double x, double y ) {
		return x % y;
}
public static double fabs( double x ) {
		if ( x < 0 ) return -x;
		else         return x;
}
/// <summary>
/// Puts the whole part of m in mm and the remainder times 60 in ss, so 2.5 gives mm 2 and ss 30.
/// </summary>
public static void stohms( double m, out double mm, out double ss ) {
		double iip;
		iip = modf( m, out mm );
		 ss = iip * 60.0;
}

public static void Array33Multiply( double[,] ArrayInA, double[,] ArrayInB, out double[,] arrmul ) {
		int i, l;

			// The new array starts zeroed, which the += accumulation relies on.
			arrmul = new double[3,3];
				for ( i = 0; i < 3; i++ ) {
				  for ( l = 0; l < 3; l++ ) {
                                        for ( int k = 0; k < 3; k++ ) arrmul[i,l] += ArrayInA[i,k] * ArrayInB[k,l];
				  }
				}
}

public static void  MultiplyMatrices(int ii, double[,] ArrayInA, double[,] ArrayInB, out double[,] arrmul ) {
		int i, l;

			arrmul = new double[ii,ii];
				for ( i = 0; i < ii; i++ ) {
				  for ( l = 0; l < ii; l++ ) {
                                         for ( int k = 0; k < ii; k++ ) arrmul[i,l] += ArrayInA[i,k] * ArrayInB[k,l];
				  }
				}
}

/// <summary>
/// c1 must be a different array from c0, because later lines read c0 elements after earlier c1
/// elements are written. An axis outside 0-2 leaves c1 unchanged. For axis 2, (1,0,0) at 90 degrees
/// gives (0,-1,0).
/// </summary>
public static void RotateVectorAroundAxis(double[] c0, int axis, double ang, double[] c1)
{
	double x;

	x = degtorad(ang);
	switch(axis) {
	case 0: /* x axis */
		c1[0] = c0[0];
		c1[1] = c0[1] * Math.Cos(x) + c0[2] * Math.Sin(x);
		c1[2] = -c0[1] * Math.Sin(x) + c0[2] * Math.Cos(x);
		break;
	case 1: /* y axis */
		c1[0] = c0[0] * Math.Cos(x) - c0[2] * Math.Sin(x);
		c1[1] = c0[1];
		c1[2] = c0[0] * Math.Sin(x) + c0[2] * Math.Cos(x);
		break;
	case 2: /* z axis */
		c1[0] = c0[0] * Math.Cos(x) + c0[1] * Math.Sin(x);
		c1[1] = -c0[0] * Math.Sin(x) + c0[1] * Math.Cos(x);
		c1[2] = c0[2];
		break;
	}
}
}
}
