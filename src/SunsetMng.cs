/*
 * Computes local sunrise and sunset times for a date and place. The date is turned into a day
 * number (MJD), and the sine of the sun's altitude is sampled each hour from a low-precision sun
 * position and sidereal time. calcSunset fits a parabola to every three hourly samples to find
 * where the altitude crosses a fixed angle, then formats the crossings as HH:MM:SS text.
 */
using UnityEngine;
using System;

public class SunsetMng {
	
	private static double SN(double x) // DEG SIN
	{
		return Math.Sin(x*0.017453292519943295);
	}
	
	private static double CS(double x) // DEG COS
	{
		return Math.Cos(x*0.017453292519943295);
	}
	
	private static double TRUNC( double x)
	{
		// The cast truncates toward zero, so -1.5 becomes -1.
		return (int)x;
	}
	
	private static double MJD (DateTime d)
	{
		double jy = d.Year;
		double jm = d.Month;
		double jd = d.Day;
		
		// Packs the date as YYYYMMDD so it can be compared with a single threshold.
		double jx = 10000.0*jy+100.0*jm+jd;
		double jz;
		// January and February count as months 13 and 14 of the previous year.
		if (jm<=2.0)
		{
			jm+= 12.0;
			jy-=1.0;
		}
		// Dates at or below the threshold use a plain every-fourth-year correction; later dates
		// subtract century years and add back every 400th.
		if (jx<=15821004.1)
		{
			jz=-2.0+TRUNC((jy+4716.0)/4.0)-1179.0;
		}
		else
		{
			jz=TRUNC(jy/400.0)-TRUNC(jy/100.0)+TRUNC(jy/4.0);
		}
		jx=365.0*jy-679004.0;
		
		return jx+jz+TRUNC(30.6001*(jm+1.0))+jd;
	}
	
	private static double FRAC(double X)
	{
		X-= TRUNC(X);
		// Keeps the result in [0, 1) for negative inputs as well.
		if (X<0) X = X + 1;
		
		return X;
	}

	/**
	 * Расчет положения Солнца
	 * 
	 * */
	private static MINI_SUN_VALUE MINI_SUN( double T)
	{
		double SIN_EPS;
		double TWOPI;
		double RM;
		double DLM;
		double LP;
		double SIN_L;
		double COS_L;
		double COS_EPS;
		double SIN_DEC;
		double RHO;
		double Y;
		double DEC;
		double RA;
		
		SIN_EPS= 0.39778;
		TWOPI= 6.283185307;
		RM= TWOPI*FRAC(0.993133+99.997361*T);
		DLM= 0.0+6893.0*Math.Sin(RM)+72.0*Math.Sin (2.0*RM);
		LP= TWOPI*FRAC(0.7859453+RM/(TWOPI)+(6191.2*T+DLM)/1296000.0);
		SIN_L= Math.Sin(LP);
		COS_L= Math.Cos(LP);
		COS_EPS =0.91748;
		Y= COS_EPS*SIN_L;
		SIN_DEC =SIN_EPS*SIN_L;
		RHO= Math.Pow(1.0-SIN_DEC*SIN_DEC,0.5);
		
		DEC=360.0/TWOPI*Math.Atan(SIN_DEC/RHO);
		// Uses the half-angle form of atan, so doubling the angle and scaling by 24/2π gives right
		// ascension in hours. Declination above is in degrees.
		RA=48.0/TWOPI*Math.Atan(Y/(COS_L+RHO));
		if (RA<0.0) RA= RA+24.0;
		
		MINI_SUN_VALUE msv = new MINI_SUN_VALUE();
		msv.DEC=DEC;
		msv.RA=RA;
		
		return msv;
	}
	
	private static double LMST (double MJD, double LAMBDA) // INPUT LAMBDA AS WEST,  OUTPUT LMST IS IN HOUR
	{
		double MJ0;
		double T;
		double UT;
		double GMST;
		
		MJ0 = TRUNC(MJD);
		UT =(MJD-MJ0)*24.0;
		
		T= (MJ0-51544.5)/36525.0;
		
		GMST = 6.697374558 + 1.0027379093 * UT + (8640184.812866 + (0.093104 - 0.0000062 * T) * T) * T / 3600.0;
		
		// LAMBDA is divided by 15 to convert degrees to hours. The result is wrapped into [0, 24).
		return 24.0*FRAC((GMST-LAMBDA/15.0)/24.0);
	}
	
	private static double SIN_ALT (
	                       double DATE,
	                       double HOUR,
	                       double LAMBDA,
	                       double CPHI,
	                       double SPHI)
	{
		double MJD;
		double T;
		double RA, DEC, TAU;
		MINI_SUN_VALUE msv;


		
		MJD= DATE+HOUR/24.0;
		T =(MJD-51544.5)/36525.0;
		
		msv = MINI_SUN (T);
		
		RA=msv.RA;
		DEC=msv.DEC;
		
		// Hour angle in degrees, at 15 degrees per hour.
		TAU=15.0*(LMST(MJD, LAMBDA)-RA);
		
		return SPHI*SN(DEC)+CPHI*CS(DEC)*CS(TAU);
	}
	
	private static QUAD_VALUE QUAD (
	                double YMINUS,
	                double Y0,
	                double YPLUS)
	{
		double A, B, C, D, DX;
		
		QUAD_VALUE qv = new QUAD_VALUE();
		qv.NZ = 0;
		// Fits a parabola through the samples at x = -1, 0 and +1. XE and YE give the vertex, and
		// the roots are counted only if they fall inside [-1, 1]. For example, samples -0.5, 0.25
		// and 0.5 give A -0.25 and B 0.5, with roots -0.414 and 2.414, so NZ is 1.
		A = 0.5 * (YMINUS + YPLUS)-Y0;
		B = 0.5 * (YPLUS-YMINUS);
		C = Y0;
		qv.XE = -B / (2.0 * A);
		qv.YE = (A * qv.XE + B) * qv.XE + C;
		D = B*B-4.0 * A * C;
		
		if (D >= 0.0)
		{
			DX = 0.5 * Math.Pow(D, 0.5) / Math.Abs (A);
			qv.ZERO1 = qv.XE-DX;
			qv.ZERO2 = qv.XE+DX;
			
			if (Math.Abs(qv.ZERO1) <= 1.0)
			{
				qv.NZ = qv.NZ + 1;
			}
			if (Math.Abs(qv.ZERO2) <= 1.0)
			{
				qv.NZ = qv.NZ + 1;
			}
			if (qv.ZERO1 < -1.0)
			{
				// Moves the in-range root into ZERO1 so that the single-root case can read ZERO1.
				qv.ZERO1 = qv.ZERO2;
			}
		}
		
		return qv;
	}
	
	/// <summary>
	/// Formats fractional hours; for example, 6.5 becomes "06:30:00". Seconds and minutes carry
	/// over at 60, and hour 24 wraps to 0.
	/// </summary>
	private static string WHM (double UT)
	{
		int H;
		int M;
		int S;
		H= (int)TRUNC(UT);
		UT=UT-H;
		M=(int)TRUNC(60.0*UT);
		UT=UT-1.0*M/60.0;
		S= (int)TRUNC(3600.0*UT);
		if (S>59)
		{
			S= 0;
			M= M+ 1;
		}
		if (M>59)
		{
			M= 0;
			H= H+ 1;
		}
		if (H>23)
		{
			H= 0;
		}
		return (H>9?string.Empty:"0")+H+':'+(M>9?string.Empty:"0")+M+':'+(S>9?string.Empty:"0")+S;
	}
	
	/**
	 * Алгоритм расчета восхода-заката солнца
	 **/
	public static SunsetValue calcSunset(DateTime d/*Текущая дата*/, double longitude/*Место долгота*/, double latitude/*Место широта*/, double UTC/*Смещение локального времени*/)
	{
		const double SUN_ANG=-0.8333333333333334; // -(50.0/60.0);
		double A0 = SN( SUN_ANG );
		
		double CPSI, SPSI;
		double HMINUS, H0, HPLUS;
		
		double SUNRISE, SUNSET;
		double HOUR1;
		QUAD_VALUE qv;
		
		bool EXISTS;
		bool RISES;
		bool SETS;
		
		
		double PSI = latitude;
		// Converts the hour offset into a fraction of a day, so that the hours used below are
		// local.
		double ZONE = 1.0 * UTC / 24.0 ;

		
		double LAMBDA = longitude;
		double DAY = MJD(d)-ZONE;
		CPSI =CS(PSI);
		SPSI =SN(PSI);
		
		HOUR1=1.0;
		// Sign at hour 0. If the sun never rises or sets, this decides between always visible and
		// always invisible.
		HMINUS=SIN_ALT(DAY,HOUR1-1-(0.0), LAMBDA, CPSI, SPSI) - A0;
		EXISTS=(HMINUS>0.0);
		RISES=false;
		SETS=false;
		SUNRISE=0.0;
		SUNSET=0.0;
		// Looks at the windows centred on hours 1, 3, …, 23, each covering ±1 hour, so 12 passes
		// span the whole day. The loop stops early once both events are found.
		do
		{
			H0=SIN_ALT(DAY, HOUR1, LAMBDA, CPSI,SPSI) - A0;
			HPLUS=SIN_ALT(DAY, HOUR1+1, LAMBDA, CPSI,SPSI) - A0;
			qv = QUAD (HMINUS,H0,HPLUS);
			switch (qv.NZ) {
				case 1: 
				{
					// If the altitude was below the threshold at the start of the window, the
					// crossing is a rise; otherwise it is a set.
					if (HMINUS<0.0)
					{
						SUNRISE=HOUR1+qv.ZERO1;
						RISES=true;
					}
					else
					{
						SUNSET=HOUR1+qv.ZERO1;
						SETS=true;
					}
					break;
				}
				case 2: 
				{
					// A vertex below zero means the curve dips, so the later root is the rise.
					if (qv.YE<0.0)
					{
						SUNRISE=HOUR1+qv.ZERO2;
						SUNSET=HOUR1+qv.ZERO1;
					}
					else
					{
						SUNRISE=HOUR1+qv.ZERO1;
						SUNSET=HOUR1+qv.ZERO2;
					}
					RISES=true;
					SETS=true;
					break;
				}
			}
			// Reuses the end sample as the next window's start.
			HMINUS = HPLUS;
			HOUR1=HOUR1+2;
		}while (!((HOUR1 >= 25) || ((RISES) && (SETS))));

		SunsetValue sv = new SunsetValue ();

		if (RISES || SETS)
		{
			if (RISES) {
				sv.sunrise = WHM (SUNRISE);
			}  else {
				sv.sunrise = "----- ";
			}
			if (SETS) {
				sv.sunset = WHM(SUNSET);
			} else {
				sv.sunset = "----- ";
			}
		}
		else
			if (EXISTS) {
				sv.sunrise = "   always visible ";
			} else {
				sv.sunset = "  always invisible";
			}


		return sv;
	}

}
