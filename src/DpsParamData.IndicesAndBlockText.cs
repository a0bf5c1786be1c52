/*
 * Formats the DSP parameters held by DpsParamData as text for export. ArmIndicesString and
 * BgkrString are the public entry points: the first writes every raw index and flag as one
 * brace-wrapped, comma-separated list, and the second writes the karaoke settings as name/value
 * lines. The private helpers each write one processing block in one of several layouts. The first
 * layout writes a name line and then its values, either as floats or, when isFixed is set, as ints
 * scaled by g_scale. The "Ver2" layout derives values from the dB and Hz properties. The
 * "Melvibex" layouts write unnamed hex words built with DPS_Fixed, as 8-digit words or, in the
 * 4Pt1 variants, 6-digit words.
 */
using System.ComponentModel;
using System.Text;

namespace WelraTia
{
	public partial class DpsParamData : INotifyPropertyChanged
	{
		/// <summary>
		/// Builds a C-style initializer such as "{a, b, ..., z};" from the current indices, flags
		/// and enum values. The values carry no names, so a value's meaning comes only from its
		/// position in the list.
		/// </summary>
		public string ArmIndicesString()
		{
			// The opening brace goes in before the try block, so even a failed build returns text
			// that starts with "{".
			StringBuilder stringBuilder = new StringBuilder("{");
			try
			{
				// Every value except the last is followed by ", ". Inserting, removing or
				// reordering any line shifts every value after it.
				stringBuilder.Append(InputFcIdx).Append(", ");
				stringBuilder.Append(InputGainIdx).Append(", ");
				stringBuilder.Append(Shelf1GainIdx).Append(", ");
				stringBuilder.Append(Shelf2GainIdx).Append(", ");
				stringBuilder.Append(Thresh1Idx).Append(", ");
				stringBuilder.Append(Ratio1Idx).Append(", ");
				stringBuilder.Append(Attack1Idx).Append(", ");
				stringBuilder.Append(Release1Idx).Append(", ");
				stringBuilder.Append(MakeupGain1Idx).Append(", ");
				stringBuilder.Append(Shelf3GainIdx).Append(", ");
				stringBuilder.Append(Shelf4GainIdx).Append(", ");
				stringBuilder.Append(GainIdx1).Append(", ");
				stringBuilder.Append(QIdx1).Append(", ");
				stringBuilder.Append(FcIdx1).Append(", ");
				stringBuilder.Append(GainIdx2).Append(", ");
				stringBuilder.Append(QIdx2).Append(", ");
				stringBuilder.Append(FcIdx2).Append(", ");
				stringBuilder.Append(GainIdx3).Append(", ");
				stringBuilder.Append(QIdx3).Append(", ");
				stringBuilder.Append(FcIdx3).Append(", ");
				stringBuilder.Append(GainIdx4).Append(", ");
				stringBuilder.Append(QIdx4).Append(", ");
				stringBuilder.Append(FcIdx4).Append(", ");
				stringBuilder.Append(GainIdx5).Append(", ");
				stringBuilder.Append(QIdx5).Append(", ");
				stringBuilder.Append(FcIdx5).Append(", ");
				stringBuilder.Append(GainIdx6).Append(", ");
				stringBuilder.Append(QIdx6).Append(", ");
				stringBuilder.Append(FcIdx6).Append(", ");
				stringBuilder.Append(GainIdx7).Append(", ");
				stringBuilder.Append(QIdx7).Append(", ");
				stringBuilder.Append(FcIdx7).Append(", ");
				stringBuilder.Append(GainIdx8).Append(", ");
				stringBuilder.Append(QIdx8).Append(", ");
				stringBuilder.Append(FcIdx8).Append(", ");
				stringBuilder.Append(GainIdx9).Append(", ");
				stringBuilder.Append(QIdx9).Append(", ");
				stringBuilder.Append(FcIdx9).Append(", ");
				stringBuilder.Append(GainIdx10).Append(", ");
				stringBuilder.Append(QIdx10).Append(", ");
				stringBuilder.Append(FcIdx10).Append(", ");
				stringBuilder.Append(CompLoFcIdx).Append(", ");
				stringBuilder.Append(Thresh2Idx).Append(", ");
				stringBuilder.Append(Ratio2Idx).Append(", ");
				stringBuilder.Append(Attack2Idx).Append(", ");
				stringBuilder.Append(Release2Idx).Append(", ");
				stringBuilder.Append(MakeupGain2Idx).Append(", ");
				stringBuilder.Append(Thresh3Idx).Append(", ");
				stringBuilder.Append(Ratio3Idx).Append(", ");
				stringBuilder.Append(Attack3Idx).Append(", ");
				stringBuilder.Append(Release3Idx).Append(", ");
				stringBuilder.Append(MakeupGain3Idx).Append(", ");
				stringBuilder.Append(OutputGainIdx).Append(", ");
				// Each bool is written as 1 or 0 so the list stays purely numeric.
				stringBuilder.Append(InputFcBypass ? 1 : 0).Append(", ");
				// This writes one bypass slot per bell band, tags 0 to 9, and matches the ten
				// GainIdx/QIdx/FcIdx triples written above.
				for (int i = 0; i < 10; i++)
				{
					stringBuilder.Append(GetBypassForTag(i) ? 1 : 0).Append(", ");
				}
				// The output AGC mode is spread over three 0/1 slots, the multiband, midband and
				// highband bypasses in ARM parameter order (as GetCurrentStateArmData writes them).
				// FullBand gives 1,0,0, LowOnly gives 0,1,1, 2Band gives 0,0,1, and any other mode
				// gives 0,0,0.
				stringBuilder.Append(OutputAgcMode == OutputAgcType.AgcTypeFullBand ? 1 : 0).Append(", ");
				stringBuilder.Append(OutputAgcMode == OutputAgcType.AgcTypeLowOnly ? 1 : 0).Append(", ");
				stringBuilder.Append(OutputAgcMode == OutputAgcType.AgcTypeLowOnly || OutputAgcMode == OutputAgcType.AgcType2Band ? 1 : 0).Append(", ");
				// UserEqPosition and the Sw, noise-gate and virtual-bass values that follow are
				// written as stored, with no conversion.
				stringBuilder.Append(UserEqPosition).Append(", ");
				stringBuilder.Append(XOverSwIdx).Append(", ");
				stringBuilder.Append(ShelfSwLoGainIdx).Append(", ");
				stringBuilder.Append(ShelfSwHiGainIdx).Append(", ");
				stringBuilder.Append(ThreshSwIdx).Append(", ");
				stringBuilder.Append(RatioSwIdx).Append(", ");
				stringBuilder.Append(AttackSwIdx).Append(", ");
				stringBuilder.Append(ReleaseSwIdx).Append(", ");
				stringBuilder.Append(MakeupGainSwIdx).Append(", ");
				stringBuilder.Append(MGainSwIdx).Append(", ");
				stringBuilder.Append(SGainSwIdx).Append(", ");
				stringBuilder.Append(LoGainSwIdx).Append(", ");
				stringBuilder.Append(MidGainSwIdx).Append(", ");
				stringBuilder.Append(NoiseGateReleaseIdx).Append(", ");
				stringBuilder.Append(NoiseGateHysteresisIdx).Append(", ");
				stringBuilder.Append(NoiseGateFloorIdx).Append(", ");
				stringBuilder.Append(NoiseGateHoldIdx).Append(", ");
				stringBuilder.Append(NoiseGateThreshIdx).Append(", ");
				// This slot is inverted: an enabled virtual bass writes 0 and a disabled one
				// writes 1, so it acts as a bypass flag.
				stringBuilder.Append(VirtualBassEnabled ? 0 : 1).Append(", ");
				stringBuilder.Append(VirtualBassRecLevel).Append(", ");
				stringBuilder.Append(VirtualBassThresh).Append(", ");
				stringBuilder.Append(VirtualBassLevelTarget).Append(", ");
				stringBuilder.Append(VirtualBassMaxBoost).Append(", ");
				stringBuilder.Append(VirtualBassResponseTime).Append(", ");
				// The enum-typed values are cast to int, so the list holds their numeric values
				// and not their names.
				stringBuilder.Append((int)ResonantLpfQIdx).Append(", ");
				stringBuilder.Append((int)ResonantLpfFreqIdx).Append(", ");
				stringBuilder.Append((int)SignalFlowMode).Append(", ");
				stringBuilder.Append((int)LorsarenAgcMode).Append(", ");
				stringBuilder.Append(CompHiFcIdx).Append(", ");
				stringBuilder.Append((int)HighAgcMode).Append(", ");
				stringBuilder.Append(Agc1ReleaseMode).Append(", ");
				// A constant 0 sits between each AGC's release mode and its look-ahead flag, so
				// each of the four AGCs takes three slots.
				stringBuilder.Append("0").Append(", ");
				stringBuilder.Append(Agc1LookAhead ? 1 : 0).Append(", ");
				stringBuilder.Append(Agc2ReleaseMode).Append(", ");
				stringBuilder.Append("0").Append(", ");
				stringBuilder.Append(Agc2LookAhead ? 1 : 0).Append(", ");
				stringBuilder.Append(Agc3ReleaseMode).Append(", ");
				stringBuilder.Append("0").Append(", ");
				stringBuilder.Append(Agc3LookAhead ? 1 : 0).Append(", ");
				stringBuilder.Append(AgcSwReleaseMode).Append(", ");
				stringBuilder.Append("0").Append(", ");
				stringBuilder.Append(AgcSwLookAhead ? 1 : 0).Append(", ");
				stringBuilder.Append(UserStereoWideBypass ? 1 : 0).Append(", ");
				stringBuilder.Append(NoiseGateBypass ? 1 : 0).Append(", ");
				// This is inverted like the virtual bass slot: an enabled W limiter writes 0.
				stringBuilder.Append(WLimiterEnabled ? 0 : 1).Append(", ");
				// This slot is always the constant 160, whatever the current state.
				stringBuilder.Append(160).Append(", ");
				stringBuilder.Append(WLimiterThreshIdx).Append(", ");
				stringBuilder.Append(WLimiterCeilIdx).Append(", ");
				// Only the last value closes the list, with "};" instead of ", ".
				stringBuilder.Append((int)WLimiterRelease).Append("};");
			}
			catch (System.Exception ex)
			{
				// Any exception is printed and swallowed. The partial text built so far is still
				// returned, without the closing "};".
				System.Console.WriteLine(ex.Message);
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Writes one name line and then a 1 or 0 line, the same two-line shape used by the other
		/// ToString helpers.
		/// </summary>
		private string BypassToString(bool bypass, string name)
		{
			return $"{name}\n{(bypass ? 1 : 0)}\n";
		}

		private string BypassBandsToString()
		{
			string result = "";
			// The same flags as ArmIndicesString, here in multiband, highband, midband order. An
			// unlisted mode returns an empty string, which leaves out all three lines.
			switch (OutputAgcMode)
			{
			case OutputAgcType.AgcType2Band:
				result = $"{"bypassMultiband"}\n{0}\n{"bypassHighband"}\n{1}\n{"bypassMidband"}\n{0}\n";
				break;
			case OutputAgcType.AgcTypeLowOnly:
				result = $"{"bypassMultiband"}\n{0}\n{"bypassHighband"}\n{1}\n{"bypassMidband"}\n{1}\n";
				break;
			case OutputAgcType.AgcTypeFullBand:
				result = $"{"bypassMultiband"}\n{1}\n{"bypassHighband"}\n{0}\n{"bypassMidband"}\n{0}\n";
				break;
			case OutputAgcType.AgcType3Band:
				result = $"{"bypassMultiband"}\n{0}\n{"bypassHighband"}\n{0}\n{"bypassMidband"}\n{0}\n";
				break;
			}
			return result;
		}

		/// <summary>
		/// Writes the same three band flags as BypassBandsToString, in the same order, as bare
		/// 8-digit hex words with no names. An unlisted mode returns an empty string.
		/// </summary>
		private string BypassBandsToMelvibex()
		{
			string result = "";
			switch (OutputAgcMode)
			{
			case OutputAgcType.AgcType2Band:
				result = $"{0:x8}\n{1:x8}\n{0:x8}\n";
				break;
			case OutputAgcType.AgcTypeLowOnly:
				result = $"{0:x8}\n{1:x8}\n{1:x8}\n";
				break;
			case OutputAgcType.AgcTypeFullBand:
				result = $"{1:x8}\n{0:x8}\n{0:x8}\n";
				break;
			case OutputAgcType.AgcType3Band:
				result = $"{0:x8}\n{0:x8}\n{0:x8}\n";
				break;
			}
			return result;
		}

		/// <summary>
		/// This matches BypassBandsToMelvibex but uses 6-digit hex words.
		/// </summary>
		private string BypassBandsToMelvibex4Pt1()
		{
			string result = "";
			switch (OutputAgcMode)
			{
			case OutputAgcType.AgcType2Band:
				// In "x6" the 6 is a minimum width: a value that needs more digits, such as a
				// negative int, prints in full.
				result = $"{0:x6}\n{1:x6}\n{0:x6}\n";
				break;
			case OutputAgcType.AgcTypeLowOnly:
				result = $"{0:x6}\n{1:x6}\n{1:x6}\n";
				break;
			case OutputAgcType.AgcTypeFullBand:
				result = $"{1:x6}\n{0:x6}\n{0:x6}\n";
				break;
			case OutputAgcType.AgcType3Band:
				result = $"{0:x6}\n{0:x6}\n{0:x6}\n";
				break;
			}
			return result;
		}

		/// <summary>
		/// In fixed mode the gain is multiplied by g_scale and cast to int, which truncates toward
		/// zero. Otherwise the float is written as is.
		/// </summary>
		private string GainToString(float gain, string name, bool isFixed = false)
		{
			if (isFixed)
			{
				return $"{name}\n{(int)(gain * g_scale)}\n";
			}
			return $"{name}\n{gain}\n";
		}

		/// <summary>
		/// The two modes write different field lists. Fixed mode adds the complements (1 - attack)
		/// and (1 - release) and puts makeupGain before inverseThreshold, so a reader must know
		/// which mode produced the text.
		/// </summary>
		private string CompressorToString(compressor comp, string name, bool isFixed = false)
		{
			string text = "";
			if (isFixed)
			{
				// inverseThreshold is scaled into a long rather than an int, so a product beyond
				// the int range still fits.
				text += $"{name}\n{(int)(comp.attack * g_scale)}\n{(int)(comp.release * g_scale)}\n{(int)((1.0 - comp.attack) * g_scale)}\n{(int)((1.0 - comp.release) * g_scale)}\n{(int)(comp.makeupGain * g_scale)}\n{(long)(comp.inverseThreshold * g_scale)}\n{comp.ratioIndex}\n";
			}
			else
			{
				text += $"{name}\n{comp.attack}\n{comp.release}\n{comp.makeupGain}\n{comp.inverseThreshold}\n{comp.ratioIndex}\n";
			}
			return text;
		}

		/// <summary>
		/// Builds a compressor block from the UI properties rather than from a compressor struct.
		/// Tags 1 to 3 are the three compressors and tag 4 is the stereo-widen compressor. Any
		/// other tag returns an empty string.
		/// </summary>
		private string CompressorVer2ToString(int num)
		{
			string text = "";
			switch (num)
			{
			case 1:
				// The release index is multiplied by 5, so an index of 4 writes 20. Makeup gain
				// and threshold are converted from dB to linear. The last value is always 0.
				text += $"{"compressor1"}\n{Attack1Idx}\n{Release1Idx * 5}\n{DpsCoeffTables.DecibelToLinear(MakeupGain1Db)}\n{DpsCoeffTables.DecibelToLinear(Thresh1Db)}\n{Ratio1Val}\n{0}\n";
				break;
			case 2:
				text += $"{"compressor2"}\n{Attack2Idx}\n{Release2Idx * 5}\n{DpsCoeffTables.DecibelToLinear(MakeupGain2Db)}\n{DpsCoeffTables.DecibelToLinear(Thresh2Db)}\n{Ratio2Val}\n{0}\n";
				break;
			case 3:
				text += $"{"compressor3"}\n{Attack3Idx}\n{Release3Idx * 5}\n{DpsCoeffTables.DecibelToLinear(MakeupGain3Db)}\n{DpsCoeffTables.DecibelToLinear(Thresh3Db)}\n{Ratio3Val}\n{0}\n";
				break;
			case 4:
				text += $"{"stereowiden.compressor1"}\n{AttackSwIdx}\n{ReleaseSwIdx * 5}\n{DpsCoeffTables.DecibelToLinear(MakeupGainSwDbVal)}\n{DpsCoeffTables.DecibelToLinear(ThreshSwDbVal)}\n{RatioSwVal}\n{0}\n";
				break;
			}
			return text;
		}

		/// <summary>
		/// The order here differs from CompressorToString: ratio index first, attack and release in
		/// Q23, then inverse threshold and makeup gain in Q19.
		/// </summary>
		private string CompressorToMelvibex(compressor comp)
		{
			string text = "";
			return text + $"{comp.ratioIndex:x8}\n{DPS_Fixed((float)comp.attack, DPS_Q23):x8}\n{DPS_Fixed((float)comp.release, DPS_Q23):x8}\n{DPS_Fixed((float)comp.inverseThreshold, DPS_Q19):x8}\n{DPS_Fixed((float)comp.makeupGain, DPS_Q19):x8}\n";
		}

		/// <summary>
		/// This uses the same tags as CompressorVer2ToString, with threshold in Q23, makeup gain in
		/// Q19, and the ratio truncated to int. Any other tag returns an empty string.
		/// </summary>
		private string CompressorToMelvibex4Pt1(int num)
		{
			string text = "";
			switch (num)
			{
			case 1:
				text += $"{Attack1Idx:x6}\n{Release1Idx * 5:x6}\n{DPS_Fixed(DpsCoeffTables.DecibelToLinear(MakeupGain1Db), DPS_Q19):x6}\n{DPS_Fixed(DpsCoeffTables.DecibelToLinear(Thresh1Db), DPS_Q23):x6}\n{(int)Ratio1Val:x6}\n{0:x6}\n";
				break;
			case 2:
				text += $"{Attack2Idx:x6}\n{Release2Idx * 5:x6}\n{DPS_Fixed(DpsCoeffTables.DecibelToLinear(MakeupGain2Db), DPS_Q19):x6}\n{DPS_Fixed(DpsCoeffTables.DecibelToLinear(Thresh2Db), DPS_Q23):x6}\n{(int)Ratio2Val:x6}\n{0:x6}\n";
				break;
			case 3:
				text += $"{Attack3Idx:x6}\n{Release3Idx * 5:x6}\n{DPS_Fixed(DpsCoeffTables.DecibelToLinear(MakeupGain3Db), DPS_Q19):x6}\n{DPS_Fixed(DpsCoeffTables.DecibelToLinear(Thresh3Db), DPS_Q23):x6}\n{(int)Ratio3Val:x6}\n{0:x6}\n";
				break;
			case 4:
				text += $"{AttackSwIdx:x6}\n{ReleaseSwIdx * 5:x6}\n{DPS_Fixed(DpsCoeffTables.DecibelToLinear(MakeupGainSwDbVal), DPS_Q19):x6}\n{DPS_Fixed(DpsCoeffTables.DecibelToLinear(ThreshSwDbVal), DPS_Q23):x6}\n{(int)RatioSwVal:x6}\n{0:x6}\n";
				break;
			}
			return text;
		}

		private string ShelfToString(shelfFilter shelf, string name, bool isFixed = false)
		{
			string text = "";
			if (isFixed)
			{
				float num = DpsCoeffTables.allpass_coef;
				// Fixed mode writes the shared allpass coefficient DpsCoeffTables.allpass_coef
				// both first and ninth, and g_scale itself second. It also writes the combined
				// terms b1 + b0·coef and gs·gm·a2m1, each scaled to int.
				text += $"{name}\n{(int)(num * g_scale)}\n{(int)g_scale}\n{(int)(g_scale * (shelf.b1 + shelf.b0 * num))}\n{(int)(shelf.b0 * g_scale)}\n{(int)(shelf.gp * g_scale)}\n{(int)(shelf.gm * g_scale)}\n{(int)(shelf.gs * g_scale)}\n{(int)(shelf.gs * shelf.gm * shelf.a2m1 * g_scale)}\n{(int)(num * g_scale)}\n{(shelf.boost ? 1 : 0)}\n{(shelf.isLowShelf ? 1 : 0)}\n";
			}
			else
			{
				// Float mode writes the shelf's own fields, including ap and a1, rather than the
				// combined terms.
				text += $"{name}\n{shelf.gp}\n{shelf.gm}\n{shelf.ap}\n{shelf.gs}\n{shelf.a2m1}\n{shelf.b0}\n{shelf.b1}\n{shelf.a1}\n{(shelf.boost ? 1 : 0)}\n{(shelf.isLowShelf ? 1 : 0)}\n";
			}
			return text;
		}

		/// <summary>
		/// The second value is 1 for tags 1, 3 and 5 and 0 for tags 2, 4 and 6. The third value is
		/// always 0. Any other tag returns an empty string.
		/// </summary>
		private string ShelfVer2ToString(int num)
		{
			string text = "";
			switch (num)
			{
			case 1:
				text += $"{"shelfFilter1"}\n{DpsCoeffTables.DecibelToLinear(Shelf1GainDbVal)}\n{1}\n{0}\n";
				break;
			case 2:
				text += $"{"shelfFilter2"}\n{DpsCoeffTables.DecibelToLinear(Shelf2GainDbVal)}\n{0}\n{0}\n";
				break;
			case 3:
				text += $"{"shelfFilter3"}\n{DpsCoeffTables.DecibelToLinear(Shelf3GainDbVal)}\n{1}\n{0}\n";
				break;
			case 4:
				text += $"{"shelfFilter4"}\n{DpsCoeffTables.DecibelToLinear(Shelf4GainDbVal)}\n{0}\n{0}\n";
				break;
			case 5:
				text += $"{"stereowiden.shelfFilterLO"}\n{DpsCoeffTables.DecibelToLinear(ShelfSwLoGainDbVal)}\n{1}\n{0}\n";
				break;
			case 6:
				text += $"{"stereowiden.shelfFilterHI"}\n{DpsCoeffTables.DecibelToLinear(ShelfSwHiGainDbVal)}\n{0}\n{0}\n";
				break;
			}
			return text;
		}

		private string ShelfToMelvibex(shelfFilter shelf)
		{
			string text = "";
			// The fourth word is built from the field allpass_squared_minus1 rather than from the
			// shelf's own a2m1.
			return text + $"{(shelf.boost ? 1 : 0):x8}\n{(shelf.isLowShelf ? 1 : 0):x8}\n{DPS_Fixed(shelf.gm, DPS_Q19):x8}\n{DPS_Fixed(shelf.gp, DPS_Q19):x8}\n{DPS_Fixed(shelf.gm * shelf.gs * allpass_squared_minus1, DPS_Q19):x8}\n{DPS_Fixed(shelf.gs, DPS_Q19):x8}\n";
		}

		private string ShelfToMelvibex4Pt1(int num)
		{
			string text = "";
			float num2 = (float)Sense1Idx / 100f * 12f;
			switch (num)
			{
			case 1:
				// Each gain is computed from its index as (index − 48) / 2 + 12 dB. For example,
				// index 48 gives 12 dB and index 40 gives 8 dB, and the result is then converted
				// to linear in Q19.
				num2 = (float)(Shelf1GainIdx - 48) / 2f + 12f;
				text += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(num2), DPS_Q19):x6}\n{1:x6}\n{0:x6}\n";
				break;
			case 2:
				num2 = (float)(Shelf2GainIdx - 48) / 2f + 12f;
				text += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(num2), DPS_Q19):x6}\n{0:x6}\n{0:x6}\n";
				break;
			case 3:
				num2 = (float)(Shelf3GainIdx - 48) / 2f + 12f;
				text += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(num2), DPS_Q19):x6}\n{1:x6}\n{0:x6}\n";
				break;
			case 4:
				num2 = (float)(Shelf4GainIdx - 48) / 2f + 12f;
				text += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(num2), DPS_Q19):x6}\n{0:x6}\n{0:x6}\n";
				break;
			case 5:
				num2 = (float)(ShelfSwLoGainIdx - 48) / 2f + 12f;
				text += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(num2), DPS_Q19):x6}\n{1:x6}\n{0:x6}\n";
				break;
			case 6:
				num2 = (float)(ShelfSwHiGainIdx - 48) / 2f + 12f;
				text += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(num2), DPS_Q19):x6}\n{0:x6}\n{0:x6}\n";
				break;
			}
			return text;
		}

		/// <summary>
		/// Fixed mode scales each biquad coefficient by g_scale and truncates it to int. Both modes
		/// end with the bypass as 1 or 0.
		/// </summary>
		private string LinkwitzRileyToString(linkwitzRileyFilter linkR, string name, bool isFixed = false)
		{
			string text = "";
			if (isFixed)
			{
				text += $"{name}\n{(int)(g_scale * linkR.b0)}\n{(int)(g_scale * linkR.b1)}\n{(int)(g_scale * linkR.b2)}\n{(int)(g_scale * linkR.a1)}\n{(int)(g_scale * linkR.a2)}\n{(linkR.bypass ? 1 : 0)}\n";
			}
			else
			{
				text += $"{name}\n{linkR.b0}\n{linkR.b1}\n{linkR.b2}\n{linkR.a1}\n{linkR.a2}\n{(linkR.bypass ? 1 : 0)}\n";
			}
			return text;
		}

		/// <summary>
		/// Tag 0 is the input low-cut filter and is the only one whose last value follows a bypass
		/// property. Tags 1 and 4 share CompLoFcHz, tags 2 and 3 share CompHiFcHz, and tags 5 and 6
		/// share XOverSwHz. Within each pair, one filter has a middle value of 1 and the other 0.
		/// </summary>
		private string LinkwitzRileyVer2ToString(int num)
		{
			string text = "";
			switch (num)
			{
			case 0:
				text += $"{"lowCutFilter"}\n{InputFcHz}\n{0}\n{(InputFcBypass ? 1 : 0)}\n";
				break;
			case 1:
				text += $"{"LRFilter1"}\n{CompLoFcHz}\n{1}\n{0}\n";
				break;
			case 2:
				text += $"{"LRFilter2"}\n{CompHiFcHz}\n{0}\n{0}\n";
				break;
			case 3:
				text += $"{"LRFilter3"}\n{CompHiFcHz}\n{1}\n{0}\n";
				break;
			case 4:
				text += $"{"LRFilter4"}\n{CompLoFcHz}\n{0}\n{0}\n";
				break;
			case 5:
				text += $"{"stereowiden.xover1LO"}\n{XOverSwHz}\n{1}\n{0}\n";
				break;
			case 6:
				text += $"{"stereowiden.xover1HI"}\n{XOverSwHz}\n{0}\n{0}\n";
				break;
			}
			return text;
		}

		private string LinkwitzRileyToMelvibex(linkwitzRileyFilter linkR)
		{
			string text = "";
			// The order here is the reverse of LinkwitzRileyToString: bypass first, then a2, a1,
			// b2, b1 and b0, each in Q19.
			return text + $"{(linkR.bypass ? 1 : 0):x8}\n{DPS_Fixed(linkR.a2, DPS_Q19):x8}\n{DPS_Fixed(linkR.a1, DPS_Q19):x8}\n{DPS_Fixed(linkR.b2, DPS_Q19):x8}\n{DPS_Fixed(linkR.b1, DPS_Q19):x8}\n{DPS_Fixed(linkR.b0, DPS_Q19):x8}\n";
		}

		private string LinkwitzRileyToMelvibex4Pt1(int num)
		{
			string text = "";
			switch (num)
			{
			case 0:
				text += $"{(int)InputFcHz:x6}\n{0:x6}\n{(InputFcBypass ? 1 : 0):x6}\n";
				break;
			case 1:
				text += $"{(int)CompLoFcHz:x6}\n{1:x6}\n{0:x6}\n";
				break;
			case 2:
				text += $"{(int)CompHiFcHz:x6}\n{0:x6}\n{0:x6}\n";
				break;
			case 3:
				text += $"{(int)CompHiFcHz:x6}\n{1:x6}\n{0:x6}\n";
				break;
			case 4:
				text += $"{(int)CompLoFcHz:x6}\n{0:x6}\n{0:x6}\n";
				break;
			case 5:
				text += $"{(int)XOverSwHz:x6}\n{1:x6}\n{0:x6}\n";
				break;
			case 6:
				text += $"{(int)XOverSwHz:x6}\n{0:x6}\n{0:x6}\n";
				break;
			}
			return text;
		}

		/// <summary>
		/// Fixed mode writes five extra coefficients, a0 to a4, before gp, gm, b0 and b1. Float
		/// mode writes only gp, gm, b0, b1 and bypass.
		/// </summary>
		private string BellFilterToString(bellFilter bell, string name, bool isFixed = false)
		{
			string text = "";
			if (isFixed)
			{
				text += $"{name}\n{(int)(g_scale * bell.a0)}\n{(int)(g_scale * bell.a1)}\n{(int)(g_scale * bell.a2)}\n{(int)(g_scale * bell.a3)}\n{(int)(g_scale * bell.a4)}\n{(int)(g_scale * bell.gp)}\n{(int)(g_scale * bell.gm)}\n{(int)(g_scale * bell.b0)}\n{(int)(g_scale * bell.b1)}\n{bell.bypass}\n";
			}
			else
			{
				text += $"{name}\n{bell.gp}\n{bell.gm}\n{bell.b0}\n{bell.b1}\n{bell.bypass}\n";
			}
			return text;
		}

		private string BellFilterVer2ToString(int num)
		{
			string text = "";
			// num is 1-based for the name but the tag is 0-based: num 1 writes "bellFilter1" from
			// tag 0. Gain is converted from dB to linear, and Fc and Q are written as stored.
			return text + $"{"bellFilter" + num}\n{DpsCoeffTables.DecibelToLinear(GetGainDbForTag(num - 1))}\n{GetFcHzForTag(num - 1)}\n{GetQValForTag(num - 1)}\n{(GetBypassForTag(num - 1) ? 1 : 0)}\n";
		}

		private string BellFilterToMelvibex(bellFilter bell)
		{
			string text = "";
			return text + $"{bell.bypass:x8}\n{DPS_Fixed(bell.gp, DPS_Q19):x8}\n{DPS_Fixed(bell.gm, DPS_Q19):x8}\n{DPS_Fixed(bell.b0, DPS_Q19):x8}\n{DPS_Fixed(bell.b1, DPS_Q19):x8}\n";
		}

		/// <summary>
		/// Uses the same 1-based num as BellFilterVer2ToString. Gain and Q are written in Q19, and
		/// the centre frequency is truncated to an int in hex.
		/// </summary>
		private string BellFilterToMelvibex4Pt1(int num)
		{
			string text = "";
			return text + $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(GetGainDbForTag(num - 1)), DPS_Q19):x6}\n{(int)GetFcHzForTag(num - 1):x6}\n{DPS_Fixed(GetQValForTag(num - 1), DPS_Q19):x6}\n{(GetBypassForTag(num - 1) ? 1 : 0):x6}\n";
		}

		private string YLimiterToString()
		{
			string text = "";
			// The soft-clip value is 1 when enabled, but the last value is inverted: an enabled
			// limiter writes 0.
			return text + $"{"ylimiter"}\n{YLimiterGainFloat}\n{YLimiterThreshFloat}\n{YLimiterCeilFloat}\n{YLimiterRelease}\n{(YLimiterSoftClipEnabled ? 1 : 0)}\n{(YLimiterEnabled ? 0 : 1)}\n";
		}

		private string WLimiterToString()
		{
			string text = "";
			// The second value is always 1, the release is doubled (a release of 3 writes 6), and
			// an enabled limiter writes 0 last.
			return text + $"{"w1limiter"}\n{1}\n{WLimiterThreshFloat}\n{WLimiterCeilFloat}\n{WLimiterRelease * 2f}\n{(WLimiterEnabled ? 0 : 1)}\n";
		}

		private string PitchShiftToString()
		{
			string text = "";
			return text + $"{"pitchShifter"}\n{PitchShift}\n{PitchShiftQuality}\n{(PitchShiftBypass ? 1 : 0)}\n{PitchShiftMode}\n";
		}

		private float VirtualBassIndexToScalar(float index)
		{
			// Maps an index to dB as index / 2 − 80 before the dB-to-linear conversion, so index
			// 160 gives 0 dB and index 100 gives −30 dB.
			return DpsCoeffTables.DecibelToLinear(index / 2f - 80f);
		}

		private string VirtualBassToString()
		{
			string text = "";
			return text + $"{"virtualBass"}\n{VirtualBassIndexToScalar(VirtualBassRecLevel)}\n{VirtualBassIndexToScalar(VirtualBassThresh)}\n{VirtualBassIndexToScalar(VirtualBassLevelTarget)}\n{VirtualBassIndexToScalar(VirtualBassMaxBoost)}\n{VirtualBassResponseTime}\n{(VirtualBassEnabled ? 0 : 1)}\n";
		}

		private string VirtualBassToStringFixed()
		{
			string text = "";
			// Unlike VirtualBassToString, the bypass flag comes first here, and the four levels
			// are scaled by g_scale and truncated to int.
			return text + $"{"virtualBass"}\n{(VirtualBassEnabled ? 0 : 1)}\n{(int)(g_scale * VirtualBassIndexToScalar(VirtualBassRecLevel))}\n{(int)(g_scale * VirtualBassIndexToScalar(VirtualBassThresh))}\n{(int)(g_scale * VirtualBassIndexToScalar(VirtualBassLevelTarget))}\n{(int)(g_scale * VirtualBassIndexToScalar(VirtualBassMaxBoost))}\n{VirtualBassResponseTime}\n";
		}

		private string NoiseGateToString()
		{
			string text = "";
			// "N8" uses the current culture, so values can carry group separators and a
			// locale-specific decimal mark. For example, 1234.5 prints as 1,234.50000000 in an
			// English culture.
			return text + $"{"noiseGate"}\n{NoiseGateReleaseScalar:N8}\n{NoiseGateHysteresisScalar:N8}\n{NoiseGateFloorScalar:N8}\n{NoiseGateHoldIdx}\n{NoiseGateThreshScalar:N8}\n{(NoiseGateBypass ? 1 : 0)}\n";
		}

		private string NoiseGateToStringFixed()
		{
			string text = "";
			// The fixed variant moves the bypass flag to the front and scales every scalar except
			// the hold index by g_scale.
			return text + $"{"noiseGate"}\n{(NoiseGateBypass ? 1 : 0)}\n{(int)(g_scale * NoiseGateReleaseScalar)}\n{(int)(g_scale * NoiseGateHysteresisScalar)}\n{(int)(g_scale * NoiseGateFloorScalar)}\n{NoiseGateHoldIdx}\n{(int)(g_scale * NoiseGateThreshScalar)}\n";
		}

		private string HeadphoneToString()
		{
			string text = "";
			// The side gain is converted from dB to linear, and the mode is written as stored.
			return text + $"{"headphoneEffect"}\n{HeadphonesMode}\n{DpsCoeffTables.DecibelToLinear(HeadphonesSideGainDb)}\n{(HeadphonesBypass ? 1 : 0)}\n";
		}

		public string BgkrString()
		{
			// Each gain index is looked up in user_gain_table, so an index outside the table
			// throws, and this method has no catch. The delay lengths are the index times 100, so
			// index 3 writes 300.
			return "Fixed-Point Karaoke Preset\n" + $"{"enabled"}\n{(KaraokeEnabled ? 1 : 0)}\n" + $"{"combLPFEnabled"}\n{(KaraokeCombLPFEnabled ? 1 : 0)}\n" + $"{"allPassLPFEnabled"}\n{(KaraokeAllPassLPFEnabled ? 1 : 0)}\n" + $"{"combGain"}\n{user_gain_table[KaraokeCombGainIndex1]}\n{user_gain_table[KaraokeCombGainIndex2]}\n{user_gain_table[KaraokeCombGainIndex3]}\n{user_gain_table[KaraokeCombGainIndex4]}\n" + $"{"dryGain"}\n{user_gain_table[KaraokeDryGainIndex]}\n" + $"{"reverbGain"}\n{user_gain_table[KaraokeReverbGainIndex]}\n" + $"{"echoGain"}\n{user_gain_table[KaraokeEchoGainIndex]}\n" + $"{"echoDelayLength"}\n{KaraokeEchoDelayLengthIndex * 100}\n" + $"{"reverbDelayLength"}\n{KaraokeReverbDelayLengthIndex * 100}\n" + $"{"feedbackLPF"}\n{KaraokeFeedbackLPF}\n";
		}
	}
}
