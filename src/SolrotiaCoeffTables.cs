/*
 * Builds the fixed lookup tables used for audio processing at a 44.1 kHz rate, once per process.
 * They cover decibel-to-gain ramps, shelf scaling, attack and release factors, allpass
 * coefficients over a grid of frequencies and Q values, Linkwitz-Riley second-order coefficients,
 * and power-law compression curves. A static field initializer creates the single instance, whose
 * private constructor calls CreateTables to fill static arrays. The instance properties then hand
 * out those same arrays. FcArray, QArray and ratioArray set the row and column counts the tables
 * depend on, and LinearToDecibel and DecibelToLinear are standalone conversions that need no
 * instance.
 */
#region "Imports"

using System;
#endregion

namespace WelraTia
{
	/// <summary>
	/// This routine just centralizes all the 'lookup tables'.
	/// 
	/// This has been adjusted to a singleton, accessed through DpsCoeffTables.Instance
	/// </summary>
	internal sealed class DpsCoeffTables
	{
		#region Private Members

		// Private Decibel tables - Write access only allowed from the constructor
		private static float[] fUgTable = new float[161];

		/// <summary>
		/// Index ii stands for level = -12 + 0.5*ii dB, so the 49 entries span -12 to +12 dB, and
		/// lowScaleTable and highScaleTable use the same index.
		/// </summary>
		private static float[] fShelfTable = new float[49];
		private static float[] ngTable = new float[100];
		private static float[] fLogTable2 = new float[61];
		private static float[] fLogTable4 = new float[128];
		private static float[] fThreshTable = new float[105];
		private static float[] fLowScaleTable = new float[49];
		private static float[] fHighScaleTable = new float[49];

		// Private release and attack tables - Write access only allowed from the constructor
		private static double[] fReleaseTable = new double[100];
		/// <summary>
		/// Index ii stands for a time of ii+1 milliseconds; see the loop in CreateTables for how
		/// each factor is derived.
		/// </summary>
		private static double[] fAttackTable = new double[100];

		// Private DBE Processing stuff - Write access only allowed from the constructor
		private static float[,] fB0_Table = new float[16, 58];
		private static float[,] fB1_Table = new float[16, 58];
		private static float[,] fK1_Table = new float[16, 58];
		private static float[,] fK2_Table = new float[16, 58];
		/// <summary>
		/// Each row holds six coefficients for one FcArray frequency; the second dimension must
		/// stay 6 because the compute routines write coefs[0] through coefs[5] from the row start.
		/// </summary>
		private static double[,] fLinkwitzRiley_lp_Table = new double[58, 6];
		private static double[,] fLinkwitzRiley_hp_Table = new double[58, 6];
		private static double[,] fLinkwitzRiley_lfcut_Table = new double[20, 6];
		/// <summary>
		/// The first index selects a ratio from ratioArray and the second is a 16-bit magnitude
		/// index that CreateTables scales by 1/2048.
		/// </summary>
		private static double[,]compTable = new double[6, 65536];

		#endregion

		#region "Public Properties"

		// Public Properties - Not writeable outside of the constructor (ReadOnly)
		public float[] ugTable
		{
			// The getter returns the static array itself, so every caller shares the one array
			// that CreateTables filled.
			get { return fUgTable; }
		}

		public float[] shelfTable
		{
			get { return fShelfTable; }
		}

		public float[] logTable2
		{
			get { return fLogTable2; }
		}

		public float[] logTable4
		{
			get { return fLogTable4; }
		}

		public float[] threshTable
		{
			get { return fThreshTable; }
		}

		public float[] lowScaleTable
		{
			get { return fLowScaleTable; }
		}

		public float[] highScaleTable
		{
			get { return fHighScaleTable; }
		}

		public double[] releaseTable
		{
			get { return fReleaseTable; }
		}
		public double[] attackTable
		{
			get { return fAttackTable; }
		}

		public float[,] b0_Table
		{
			get { return fB0_Table; }
		}
		public float[,] b1_Table
		{
			get { return fB1_Table; }
		}
		public float[,] k1_Table
		{
			get { return fK1_Table; }
		}
		public float[,] k2_Table
		{
			get { return fK2_Table; }
		}

		public double[,] LinkwitzRiley_lp_Table
		{
			get { return fLinkwitzRiley_lp_Table; }
		}

		public double[,] LinkwitzRiley_hp_Table
		{
			get { return fLinkwitzRiley_hp_Table; }
		}

		public double[,] LinkwitzRiley_lfcut_Table
		{
			get { return fLinkwitzRiley_lfcut_Table; }
		}

		/// <summary>
		/// 58 frequencies in Hz, matching the second dimension of the allpass tables and the rows
		/// of the Linkwitz-Riley low- and high-pass tables.
		/// </summary>
		public static float[] FcArray = new float[] { 28, 31, 35, 40, 45, 50, 56, 63, 70, 80, 90, 100, 112, 125, 141, 160, 180, 200, 225, 250, 280, 315, 350, 400, 450, 500, 560, 630, 700, 800, 900, 1000, 1120, 1250, 1400, 1600, 1800, 2000, 2250, 2500, 2800, 3150, 3500, 4000, 4500, 5000, 5600, 6300, 7000, 8000, 9000, 10000, 11200, 12500, 14100, 16000, 18000, 20000 };
		/// <summary>
		/// 16 Q values, matching the first dimension of the allpass tables.
		/// </summary>
		public static float[] QArray = new float[] { 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1f, 1.2f, 1.4f, 2f, 2.5f, 3f, 4f, 5f, 6.5f, 8f };

		public static int[] FcDefaults = new int[] { 0, 7, 13, 19, 25, 31, 37, 43, 49, 53, 29, 30, 25 };
		/// <summary>
		/// compTable gets one row per entry here, so its first dimension must equal this length.
		/// </summary>
		public static float[] ratioArray = new float[] { 1, 2, 3, 4, 6, 800 };
		/// <summary>
		/// Mixed into the shelf scale factors in the level table.
		/// </summary>
		public static float allpass_coef = 0.866f;
		/// <summary>
		/// Equals ln(10)/20, so Math.Exp(db * fDbScale) equals 10^(db/20).
		/// </summary>
		public static double fDbScale = Math.Log(10) / 20; // LinearToDecibel(linear) = log10f(linear) * 20.0f;

		#endregion

		#region "Helper functions"
		/// <summary>
		/// Returns 20*log10(linear); a zero or negative input is treated as 1 and yields 0 dB
		/// rather than negative infinity or NaN, and 0.5 gives about -6.02 dB.
		/// </summary>
		public static float LinearToDecibel(float linear)
		{
			if (linear <= 0)
            {
				linear = 1; // No Channel Reference Level
            }
			return (float)(Math.Log10(linear) * 20.0f);
		}

		/// <summary>
		/// Inverse of LinearToDecibel computed as exp(db*ln10/20): 6 dB gives about 1.995 and 0 dB
		/// gives 1.
		/// </summary>
		public static float DecibelToLinear(float db)
        {
			return (float)Math.Exp(db * fDbScale);
		}

		#endregion

		#region "Singleton Constructor"
		// Static Private Instance variable
		private static readonly DpsCoeffTables fInstance = new DpsCoeffTables();

		// Static Constructor - Run prior to all instances
		static DpsCoeffTables()
        {
		}

		// Private Constructor - Used by static constructor to set up tables
		private DpsCoeffTables()
		{
			// Perform table creations here.
			CreateTables();
		}

		// Public Static Instance property
		public static DpsCoeffTables Instance
		{
			// Static initializers run in textual order, so FcArray, QArray, ratioArray,
			// allpass_coef and every table are set before the fInstance initializer calls
			// CreateTables; moving fInstance above them would leave them null during construction.
			get { return fInstance; }
		}

		#endregion

		#region "Private Helper routines for table creation"

		#region "compute_LinkwitzRiley_lp"
		/// <summary>
		/// Computes a second-order low-pass section with Q fixed at 1/sqrt(2), since
		/// sin(theta)/2*sqrt2 equals sin(theta)/(2Q). Because 8*gamma equals 1 + 2*alpha - 2*beta,
		/// the numerator and feedback sums match and the gain at DC is 1; at 1000 Hz the six values
		/// are about 0.0046, 0.0092, 0.0046, 1, -1.799, 0.8175.
		/// </summary>
		private unsafe void compute_LinkwitzRiley_lp(float fc, double* coefs)
		{
			const float fSample = 44100.0f;
			var sqrt2 = (float)Math.Sqrt(2.0);
			var theta_c = 2 * Math.PI * (fc / fSample);
			var prewarped = Math.Sin(theta_c) / 2.0f * sqrt2;
			var alpha = (float)(0.5f * ((1.0f - prewarped) / (1.0f + prewarped)));
			var beta = (float)((0.5 + alpha) * Math.Cos(theta_c));
			var gamma = (0.5f + alpha - beta) / 4.0f;

			coefs[0] = 2 * gamma;
			coefs[1] = 4 * gamma;
			coefs[2] = 2 * gamma;
			coefs[3] = 1;
			coefs[4] = -2 * beta;
			coefs[5] = 2 * alpha;
		}
		#endregion

		#region "compute_LinkwitzRiley_hp"
		/// <summary>
		/// Same construction as the low-pass routine, but gamma uses alpha + beta and the middle
		/// term is negated. At z = -1 the numerator gives 8*gamma = 1 + 2*alpha + 2*beta, matching
		/// the feedback terms, so the gain at the Nyquist frequency is 1.
		/// </summary>
		private unsafe void compute_LinkwitzRiley_hp(float fc, double* coefs)
		{
			const float fSample = 44100.0f;
			var sqrt2 = (float)(Math.Sqrt(2.0));
			var theta_c = 2 * Math.PI * (fc / fSample);
			var prewarped = Math.Sin(theta_c) / 2.0f * sqrt2;
			var alpha = (float)(0.5 * ((1 - prewarped) / (1 + prewarped)));
			var beta = (float)((0.5 + alpha) * Math.Cos(theta_c));
			var gamma = (0.5f + alpha + beta) / 4.0f;

			coefs[0] = 2 * gamma;
			coefs[1] = -4 * gamma;
			coefs[2] = 2 * gamma;
			coefs[3] = 1;
			coefs[4] = -2 * beta;
			coefs[5] = 2 * alpha;
		}
		#endregion

		private unsafe void CreateTables()
		{
			#region "Level table"
			// ========================================================================
			// Level table
			// ========================================================================

			float level = -12;
			int ii;

			for (ii = 0; ii < 49; ii++)
			{
				// Positive levels store the reciprocal gain and nonzero scale factors, while 0 dB
				// and below (ii 0 to 24) store the plain gain with both scale factors zero. At ii
				// = 36 (6 dB), shelf is about 0.501, low scale about 1.035 and high scale about
				// 1.871.
				if (level > 0.0)
				{
					// gain = 10^(-level / 20.0);
					this.shelfTable[ii] = (float)(Math.Pow(10.0, (-level / 20.0)));

					this.lowScaleTable[ii] = 2.0f / (1.0f + this.shelfTable[ii] + allpass_coef * (1.0f - this.shelfTable[ii]));
					this.highScaleTable[ii] = 2.0f / (1.0f + this.shelfTable[ii] - allpass_coef * (1.0f - this.shelfTable[ii]));

				}
				else
				{

					this.lowScaleTable[ii] = 0.0f;
					this.highScaleTable[ii] = 0.0f;

					// gain = 10^(level / 20.0);
					this.shelfTable[ii] = (float)(Math.Pow(10.0, (level / 20.0)));
				}

				level = level + 0.5f;

			}

			#endregion

			// ========================================================================
			// LogTable2 table
			// ========================================================================

			level = -12.0f;

			// Linear gains for -12 to +18 dB in 0.5 dB steps.
			for (ii = 0; ii < 61; ii++)
			{
				this.logTable2[ii] = (float)(Math.Pow(10.0, (level / 20.0)));
				level = level + 0.5f;
			}

			// ========================================================================
			// LogTable4 table
			// ========================================================================

			level = -40.0f;

			// Linear gains for -40 to +23.5 dB in 0.5 dB steps.
			for (ii = 0; ii < 128; ii++)
			{
				this.logTable4[ii] = (float)(Math.Pow(10.0, (level / 20.0f)));
				level = level + 0.5f;
			}

			// ========================================================================
			// ThreshTable
			// ========================================================================

			level = -52.0f;
			float fInverse;
			// Stores the reciprocal of the gain for -52 to 0 dB, so entries fall from about 398 at
			// index 0 to 1 at index 104.
			for (ii = 0; ii < 105; ii++)
			{
				fInverse = (float)Math.Pow(10.0, level / 20.0f);
				this.threshTable[ii] = 1.0f / fInverse;
				level = level + 0.5f;
			}

			// ========================================================================
			// ngTable generate a table on noise gate level
			// ========================================================================

			level = -100.0f;
			// One entry per whole decibel from -100 to -1 dB.
			for (ii = 0; ii < 100; ii++)
			{
				fInverse = (float)(Math.Pow(10.0, level / 20.0f));
				ngTable[ii] = fInverse;
				level = level + 1;
			}

			// ========================================================================
			// ugTable table
			// ========================================================================

			level = -80.0f; // Unit Gain table
			// -80 to 0 dB in 0.5 dB steps, so index 160 is exactly unity gain.
			for (ii = 0; ii < 161; ii++)
			{
				fInverse = (float)(Math.Pow(10.0, (level / 20.0f)));
				this.ugTable[ii] = fInverse;
				level = level + 0.5f;
			}

			// ========================================================================
			// AttackTable and ReleaseTable tables
			// ========================================================================

			level = -12.0f;
			// 44.1 is samples per millisecond at 44.1 kHz, and release uses five times as many
			// samples as attack. Each factor is exp(log10(0.01)/n) = exp(-2/n); for ii = 0 attack
			// is about 0.9557 and release about 0.9910.
			for (ii = 0; ii < 100; ii++)
			{
				this.attackTable[ii] = Math.Exp(Math.Log10(0.01) / (44.1 * 1 * (ii + 1)));
				this.releaseTable[ii] = Math.Exp(Math.Log10(0.01) / (44.1 * 5 * (ii + 1)));
			}

			// ========================================================================
			// this table used for DBE processing
			// ========================================================================

			float Fs = 44100.0f;

			float Fc, Q, w0, cs, b0, b1, k1;

			// DBE Handling
			int iFc_Q;
			int iFc;
			for (iFc_Q = 0; iFc_Q < 16; iFc_Q++)
			{
				Q = QArray[iFc_Q];
				for (iFc = 0; iFc < 58; iFc++)
				{
					Fc = FcArray[iFc];
					w0 = (float)(2.0 * Math.PI * Fc / Fs);
					// If w0/Q reaches pi, Q becomes 1.05*w0/pi, so w0/Q is pi/1.05 and the tangent
					// argument stays under pi/2. For example, 20000 Hz at Q 0.4 gives w0 about
					// 2.85 and a new Q of about 0.952.
					if (w0 / Q >= Math.PI)
					{
						Q = (float)(1.05 * (w0 / Math.PI));
					}
					cs = (float)(-Math.Cos(w0));

					// Allpass coefficient from the tangent of half of w0/Q, then k1 folds in
					// -cos(w0); for 1000 Hz and Q 1, b0 is about 0.867 and k1 about -1.848.
					b0 = (float)((1.0 - Math.Tan(w0 / Q / 2.0f)) / (1.0 + Math.Tan(w0 / Q / 2.0f)));
					b1 = b0;
					k1 = cs * (1.0f + b1);

					// b0_Table receives the allpass coefficient and b1_Table receives k1.
					this.b0_Table[iFc_Q, iFc] = b1;
					this.b1_Table[iFc_Q, iFc] = k1;
				}
			}

			// Linkwitz Riley filter coefficient tables
			{

				unsafe
				{
					int iFcArray;
					int kQArray;

					// for LinkwitzRiley_lp_Table and LinkwitzRiley_hp_Table
					for (iFcArray = 0; iFcArray < 58; iFcArray++)
					{
						Fc = FcArray[iFcArray];
						// fixed pins the array while the pointer is in use; the six doubles of a
						// row are contiguous because multidimensional arrays are stored row by
						// row.
						fixed (double* pCoefs = &LinkwitzRiley_lp_Table[iFcArray, 0])
						{
							this.compute_LinkwitzRiley_lp(Fc, pCoefs);
						}

						fixed (double* pCoefs = &LinkwitzRiley_hp_Table[iFcArray, 0])
						{
							this.compute_LinkwitzRiley_hp(Fc, pCoefs);
						}
					}

					// for LinkwitzRiley_lfcut_Table
					for (kQArray = 0; kQArray < 20; kQArray++)
					{
						// The 20 rows get corner frequencies 20, 40, and so on up to 400 Hz, all
						// built with the high-pass routine.
						int Frequency = 20 * (1 + kQArray);
						fixed (double* pCoefs = &LinkwitzRiley_lfcut_Table[kQArray, 0])
						{
							this.compute_LinkwitzRiley_hp(Frequency, pCoefs);
						}
					}
				} // unsafe
			}

			// Each row holds (i/2048)^(1/ratio - 1), so index 2048 is 1 for every ratio; for ratio
			// 2, i = 8192 gives 0.5.
			for (var iratios = 0; iratios < DpsCoeffTables.ratioArray.Length; iratios++)
			{
				var ratioinv = 1.0 / DpsCoeffTables.ratioArray[iratios];
				for (var i = 0; i < 65536; i++)
				{
					compTable[iratios, i] = 0.0;
					// Index 0 stays 0 because the exponent is negative for ratios above 1, and
					// Math.Pow(0, negative) is infinity.
					if (i != 0)
					{
						compTable[iratios, i] = Math.Pow(i / 2048.0, ratioinv - 1.0);
					}
				}
			}
		}

		#endregion
	} // End of Singleton class DpsCoeffTables
}
