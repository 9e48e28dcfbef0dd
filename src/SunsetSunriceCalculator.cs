/*
 * Computes sunrise and sunset clock times for one calendar day at a given longitude, latitude and
 * UTC offset. Calculate turns the date into a day number at local midnight, then samples the sine
 * of the sun's altitude every hour through SIN_ALT, which uses MINI_SUN for the sun's position and
 * LMST for sidereal time. QUAD fits a parabola to each three-hour window of samples and finds
 * where it crosses the horizon threshold. WHM formats the hours found, and Calculate cuts them to
 * "HH:MM" in a SunsetValue.
 */
using UnityEngine;
using System;


public class SunsetSunriceCalculator {

/// <summary>
/// SN and CS take degrees; the constant is pi/180, which converts degrees to radians.
/// </summary>
static double SN(double x){
	return Math.Sin(x * 0.01745329251994330);
}
static double CS(double x){
	return Math.Cos(x * 0.01745329251994330);
}
 /// <summary>
 /// The cast to int truncates toward zero, so TRUNC(-1.5) is -1, not -2.
 /// </summary>
 static double TRUNC(double x) {
	return (int)x;
}
// MJD
static double MJD(DateTime d){
	// Only the calendar fields are read, so the time of day in d has no effect and the result is
	// the day number at 0h.
	double YEAR1 = d.Year;
	double MONTH1 = d.Month;
	double DAY1 = d.Day;
	
	// ymd packs the date as year*10000 + month*100 + day before January and February are shifted,
	// so the comparison below sees the unshifted date.
	double ymd = 10000.0 * YEAR1 + 100.0 * MONTH1 + DAY1;
	// January and February count as months 13 and 14 of the previous year; a January gives
	// TRUNC(30.6001*14) = TRUNC(428.4) = 428 in the month term.
	if(MONTH1 <= 2.0){
		MONTH1 += 12.0;
		YEAR1 = YEAR1 - 1.0;
	}
	double LEAP = 0;
	if(ymd <= 1582.10041E4){
		LEAP = -2.0+TRUNC((YEAR1+4716.0)/4.0)-1179.0;	
	}
	else{
		LEAP = TRUNC(YEAR1 / 400.0)-TRUNC(YEAR1 / 100.0)+TRUNC(YEAR1 / 4.0);
	}
	// ymd is reused here for the day count from whole years.
	ymd = 365.0 * YEAR1 - 679004.0; 
	
	return ymd+LEAP+TRUNC(30.6001*(MONTH1+1.0))+DAY1;
}

/// <summary>
/// Returns the fractional part in [0, 1), even for negatives: FRAC(-0.25) gives -0.25 - 0 + 1 =
/// 0.75.
/// </summary>
static double FRAC(double X){
	X = X - TRUNC(X);
	if(X<0) X = X + 1.0;
	return X;
}


/// <summary>
/// Takes T in centuries of 36525 days from MJD 51544.5 and returns the sun's declination in degrees
/// and its right ascension in hours.
/// </summary>
static MINI_SUN_VALUE MINI_SUN(double T){
	double PI = 3.1415926535;
	double DTR = PI/180.0;
	
	double RTD = 1.0 / DTR;
	double TPI = 2.0*PI;

	double SIN_EPS = 0.39778;
	double COS_EPS = 0.91748;
	
	double RM = TPI*FRAC(0.993133+99.997361*T);
	double DLM = 6893.0*Math.Sin(RM)+72.0*Math.Sin(2.0*RM);
	// DLM and 6191.2*T are in arcseconds, and dividing by 1296000 (360*3600) turns them into
	// fractions of a full turn.
	double L = TPI*FRAC(0.7859453+RM/TPI+(6191.2*T+DLM)/1296.0E3);
	double SIN_L = Math.Sin(L);
	double COS_L = Math.Cos(L);
	double X = COS_EPS*SIN_L;
	double Y = SIN_EPS*SIN_L;
	// Z is sqrt(1 - Y*Y), the cosine of the declination, so Atan(Y/Z) gives the declination
	// without Asin.
	double Z = Math.Pow(1.0-Y*Y, 0.5);
	
	double DEC = RTD*Math.Atan(Y/Z);
	// The half-angle form 2*atan(X/(cos L + Z)) gives hours in (-12, 12); the next line moves
	// negatives into [0, 24).
	double RA = (2.0*RTD/15.0)*Math.Atan(X/(COS_L+Z));
	if(RA<0.0) RA=RA+24.0;
	
	MINI_SUN_VALUE result = new MINI_SUN_VALUE();
	result.DEC = DEC;
	result.RA = RA;

	return result;
}
// local mean sidereal time (hrs)
static double  LMST(double MJD, double LAMBDA){
	// UT is the hours elapsed since MJD0's midnight, and T_UT1 counts centuries from that
	// midnight. Because LAMBDA is subtracted, a LAMBDA of 15 lowers the result by one hour. The
	// result is kept in [0, 24).
	double MJD0 = TRUNC(MJD);
	double UT = (MJD - MJD0) * 24.0;
	double T_UT1 = (MJD0-51544.5)/36525.0;
	double GMST = 6.697374558+1.0027379093*UT+((8640184.812866+(0.093104-6.2E-6*T_UT1)*T_UT1)*T_UT1)/3600.0;
	return 24.0 * FRAC((GMST-(LAMBDA/15.0))/24.0);
}
/// <summary>
/// DATE is a day number and HOUR an offset in hours from it. The result is sin(PHI)sin(DEC) +
/// cos(PHI)cos(DEC)cos(TAU), the sine of the sun's altitude.
/// </summary>
static double SIN_ALT(double DATE, double HOUR, double LAMBDA, double CPHI, double SPHI){
	double MJD = DATE + HOUR / 24.0;
	double T = (MJD-51544.5) / 36525.0;

	MINI_SUN_VALUE ms = MINI_SUN(T);

	// TAU is the hour angle in degrees (15 per hour). It is not reduced to a range, since CS is
	// periodic.
	double TAU = 15.0*(LMST(MJD,LAMBDA) - ms.RA);
	return SPHI*SN(ms.DEC)+CPHI*CS(ms.DEC)*CS(TAU);
}

/// <summary>
/// Fits y = A*x*x + B*x + C through (-1, Y_MINUS), (0, Y_0) and (1, Y_PLUS). With -0.2, 0.1, 0.2: A
/// = -0.1, B = 0.2, C = 0.1, XE = 1, YE = 0.2, DX ≈ 1.414, so the roots are -0.414 and 2.414 and NZ
/// is 1.
/// </summary>
static QUAD_VALUE QUAD(double Y_MINUS, double Y_0, double Y_PLUS){
	QUAD_VALUE q = new QUAD_VALUE();
	q.NZ = 0;
	
	double A = 0.5 * (Y_MINUS+Y_PLUS)-Y_0;
	double B = 0.5 * (Y_PLUS - Y_MINUS);
	double C = Y_0;

	q.XE = -B/(2.0*A);
	q.YE = (A*q.XE+B)*q.XE+C;

	
	double DIS = B*B - 4.0*A*C;
	if(DIS >= 0.0){
		double DX=0.5*Math.Pow(DIS,0.5)/Math.Abs(A);
		
		q.ZERO1 = q.XE-DX;
		q.ZERO2 = q.XE+DX;
		
		// Only roots inside [-1, 1] are counted; roots outside fall in neighbouring windows.
		if(Math.Abs(q.ZERO1)<=1.0) q.NZ = q.NZ+1;
		if(Math.Abs(q.ZERO2)<=1.0) q.NZ = q.NZ+1;
		// When just one root counts, this makes ZERO1 hold it, and callers read ZERO1 for the NZ
		// == 1 case.
		if(q.ZERO1 < -1.0) q.ZERO1=q.ZERO2;
	}
	
	return q;
}
static string WHM(double UT)
//	convert decimal hours to hours, minutes, seconds in string format
{
	// For 6.5: JHR = 6, MIN = 30, JSEC = 0, which gives "06:30:00".
	int JHR = (int)TRUNC(UT);
	UT -= JHR;
	
	int MIN = (int)TRUNC(60.0 * UT);
	UT -= 1.0*MIN/60.0;

	int JSEC = (int)TRUNC(3600.0*UT);
	// Overflowing seconds carry into minutes and overflowing minutes into hours. An hour of 24 or
	// more then wraps to 0.
	if(JSEC >= 60){
		JSEC = 0;
		MIN++;
	}
	if(MIN >= 60){
		MIN = 0;
		JHR++;
	}
	
	if(JHR >= 24) JHR = 0;
	string NIL = "";
	return (JHR>9?NIL:"0")+JHR+':' + (MIN>9?NIL:"0") + MIN + ':'+(JSEC>9?NIL:"0") +JSEC;
}
/// <summary>
/// d gives the local calendar date and UTC the offset in hours. BEGIN_MJD is local midnight in
/// universal time (UTC = 3 subtracts 0.125 day), so the hours found are local clock times.
/// </summary>
public static SunsetValue Calculate(DateTime d, double longitude, double latitude, double UTC){

	// sin(-50 minut)
	double ALPHA = SN(-50.0 / 60.0);    
	
	//            longitude & latitude
	double     LAMBDA = longitude;
	double     PHI = latitude;
	
	//                               --- current month, day, year ---                       
	double BEGIN_MJD = MJD(d) - (1.0*UTC/24.0);
	
	
	//                 ---  sin(phi), cos(phi) ---
	double SPHI = SN(PHI) ;
	double CPHI = CS(PHI) ;
	
	// The altitude at hour 0 seeds SS, the left end of the first window.
	double sin_alt = SIN_ALT(BEGIN_MJD,1.0-1.0,LAMBDA,CPHI,SPHI);

	double SS = sin_alt-ALPHA;
	
	// IS_SUNRISE is read only when no crossing is found, to pick between the two "always"
	// messages.
	bool IS_SUNRISE = SS > 0.0;
	
	
	bool RISES = false, SETS = false;
	double SUNRISE = 0.0 ;
	double SUNSET = 0.0;
	// Windows are centred on I = 1, 3, …, 23 and each spans hours I-1 to I+1, so twelve windows
	// cover the day. SS carries the previous window's right end forward.
	for(double I=1.0;I<=24.0-1.0;I+=2.0){
	
		// let SZ, SX be SS(h) for  h = I, I + 1
 		double SZ = SIN_ALT(BEGIN_MJD,I,LAMBDA,CPHI,SPHI)-ALPHA;
		double SX = SIN_ALT(BEGIN_MJD,I+1.0,LAMBDA,CPHI,SPHI)-ALPHA;
		QUAD_VALUE q = QUAD(SS,SZ,SX);
		
		switch(q.NZ){
			case 1:
				// Rising from below the horizon means a sunrise.
				if(SS < 0){
					// The event time is the window centre plus the root offset; for I = 7 and
					// ZERO1 = -0.414 it is 6.586 hours.
					SUNRISE=I+q.ZERO1;
					RISES = true;
				}
				else{
					SUNSET=I+q.ZERO1;
					SETS = true;
				}
				break;
				
			case 2:
				// A vertex below the threshold means the curve opens upward, so the sun sets at
				// the first root and rises at the second.
				if(q.YE < 0.0)
				{
					SUNRISE=I+q.ZERO2;
					SUNSET=I+q.ZERO1;
				}
				else{
					SUNRISE=I+q.ZERO1;
					SUNSET=I+q.ZERO2;
				}
				RISES = true;
				SETS  = true;
				break;
		}
		SS = SX;
		
	//  SUNRISE/SUNSET FLAGS
		
				
	if(RISES && SETS) break;
		
		
	}
	
	
	SunsetValue returnValue = new SunsetValue();
	if(RISES || SETS){
		if(RISES){
			returnValue.sunrise = WHM(SUNRISE);
		}else{
			// This six-character placeholder is cut to "-----" by the Remove calls below.
			returnValue.sunrise = "----- ";
		}
		if(SETS){
			returnValue.sunset = WHM(SUNSET);
		}else{
			returnValue.sunset = "----- ";
		}
	}
	else{
		// The sun stays above or below the horizon all day, so both fields say so, untrimmed.
		if(IS_SUNRISE){
			returnValue.sunrise = returnValue.sunset = ("   always visible ");
		}
		else{
			returnValue.sunrise = returnValue.sunset = ("  always invisible");
		}
		return returnValue;
	}
	// Keeps only the first five characters, turning "HH:MM:SS" into "HH:MM" and "----- " into
	// "-----".
	returnValue.sunrise = returnValue.sunrise.Remove(5,returnValue.sunrise.Length + 1 - 6);
	returnValue.sunset = returnValue.sunset.Remove(5,returnValue.sunset.Length + 1 - 6);
	return returnValue;
}
}


/// <summary>
/// Holds Calculate's result: "HH:MM" or "-----" per field, or the same "always" message in both.
/// </summary>
public class SunsetValue{
	public string sunrise;
	public string sunset;
}
