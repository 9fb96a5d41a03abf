namespace DrareLio.Fix
{
	/// <summary>
	/// The values one-click enhance (FixConfig.AutoEnhance) gives a setting: the auto value when
	/// enabled, otherwise the FixConfigDefaults value. The auto values are the starting positions of
	/// the Enhance panel's sliders (FixSettings.Designer.cs) in FixConfig's units, converted as
	/// FixSettings converts them.
	/// </summary>
	public static class FixConsts
	{
		public static int sharpenLevel(bool enabled)
		{
			return enabled ? 9 : FixConfigDefaults.sharpenLevel;
		}

		/// <summary>
		/// No slider shows it and SetupFilters passes it to no filter, so both cases keep the
		/// default.
		/// </summary>
		public static int stabilizationSmoothness(bool enabled)
		{
			return FixConfigDefaults.stabilizationSmoothness;
		}

		/// <summary>
		/// A border crop of 15% gives a zoom of 100 / 85.
		/// </summary>
		public static double stabilizationZoom(bool enabled)
		{
			return enabled ? 100.0 / 85.0 : FixConfigDefaults.stabilizationZoom;
		}

		public static double colorPreservation(bool enabled)
		{
			return enabled ? 1.0 : FixConfigDefaults.colorPreservation;
		}

		public static double noiseIntensity(bool enabled)
		{
			return enabled ? 0.1 : FixConfigDefaults.noiseIntensity;
		}

		public static double glowIntensity(bool enabled)
		{
			return enabled ? 0.1 : FixConfigDefaults.glowIntensity;
		}

		public static double glowSigma(bool enabled)
		{
			return enabled ? 1.0 : FixConfigDefaults.glowSigma;
		}

		public static double glowThresh(bool enabled)
		{
			return enabled ? 0.25 : FixConfigDefaults.glowThresh;
		}
	}
}
