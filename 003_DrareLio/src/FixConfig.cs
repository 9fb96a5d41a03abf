/*
 * Describes how a video is enhanced and turns that description into settings for an external
 * filter chain. FixConfig holds the per-video switches and levels, with fallbacks in
 * FixConfigDefaults. It round-trips through XmlSerializer, can be compared and copied, and
 * AutoEnhance rebuilds it from a template. CreatePChain writes the chain as numbered VideoGraph
 * entries through ConfigWriter, naming each filter's section. SetupFilters and DetachFilters then
 * enable and parameterize those same sections on a FilterConfig, so the section names must match
 * across all three. GetOutputSize derives an output size, and the Allow methods gate features by
 * frame height.
 */
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using DrareLio.Fix;
using DraneNia.Core;
using System.Globalization;

namespace DrareLio{
	/// <summary>
	/// Fallback values for FixConfig; some fields start from them, and AutoEnhance copies several
	/// of them back in.
	/// </summary>
	public static class FixConfigDefaults
	{
		public const bool autoEnhance = false;
		
		public const bool clean = false;
		public const int cleanMatchingFrames = 0;
		public const int cleanFusionLevel = 35;
		public const bool clean2xSuperRes = false;
		
		public const bool sharpen = false;
		public const double sharpenFocus = 1.0;
		public const int sharpenLevel = 0;
		
		public const bool contrast = false;
		public const int contrastFillLight = 0;
		public const bool contrastAuto = false;
		public const int contrastHighlights = 255;
		public const int contrastShadows = 0;
		
		public const bool color = false;
		public const bool colorAuto = false;
		public const int colorTemperature = 50;
		public const int colorSaturation = 50;
		
		public const bool stabilization = false;
		public const int stabilizationSmoothness = 0;
		public const double stabilizationZoom = 1.0;
		public const int stabilizationBorderCrop = 0;
		
		public const bool smoothFlow = false;
		public const int smoothFlowFactor = 1;

		public const bool deinterlacing = false;
		
		public const int rotateAngle = 0;

		public const bool colorize = false;
		public const double colorPreservation = 1.0;
		/// <summary>
		/// Color can't be a const, so the default tint is a static field. Each FixConfig reads its
		/// channels when it is built, so a later change here affects only instances created
		/// afterward.
		/// </summary>
		public static Color tintColor = Color.FromArgb(127, 127, 127);
		
		public const bool noise = false;
		public const double noiseIntensity = 0.0;
		public const double noiseGrainSize = 1;
		
		public const bool glow = false;
		public const double glowIntensity = 0.0;
		public const double glowSigma = 1.7;
		public const double glowThresh = 0.5;

		public const bool vintage = false;
	}
	
	/// <summary>
	/// Fields without an initializer start at false or 0, the same as their FixConfigDefaults
	/// constants, so a fresh instance has every effect off.
	/// </summary>
	public class FixConfig{
		
		// auto enhance
		public bool autoEnhance;
		
		// clean
		public bool clean;
		/// <summary>
		/// SetupFilters uses this as the superresolution num_matching when clean is on. It also
		/// picks that pass's quality even with clean off: under 5 gives Low, 5 or more gives
		/// Medium.
		/// </summary>
		public int cleanMatchingFrames;
		public int cleanFusionLevel = FixConfigDefaults.cleanFusionLevel;
		public bool clean2xSuperRes;
		
		// sharpen
		public bool sharpen;
		public double sharpenFocus = FixConfigDefaults.sharpenFocus;
		public int sharpenLevel;
		
		// contrast
		public bool contrast;
		public int contrastFillLight;
		public bool contrastAuto;
		public int contrastHighlights = FixConfigDefaults.contrastHighlights;
		public int contrastShadows;
		
		// color balance
		public bool color;
		public bool colorAuto;
		public int colorTemperature = FixConfigDefaults.colorTemperature;
		public int colorSaturation = FixConfigDefaults.colorSaturation;
		
		// stabilization
		public bool stabilization;
		public int stabilizationSmoothness;
		public double stabilizationZoom = FixConfigDefaults.stabilizationZoom;
		
		// slow motion
		public bool smoothFlow;
		public int smoothFlowFactor = FixConfigDefaults.smoothFlowFactor;
		
		// deinterlacing
		public bool deinterlacing;
		
		// rotate
		public int rotateAngle;

		// duotone
		public bool colorize;
		public double colorPreservation = FixConfigDefaults.colorPreservation;
		/// <summary>
		/// XmlSerializer skips the Color itself. The four byte fields below carry it through the
		/// XML, and this property packs and unpacks them, alpha included.
		/// </summary>
		[XmlIgnore]
		public Color tintColor{
			get {
				return Color.FromArgb(this.tintColor_A, this.tintColor_R, this.tintColor_G, this.tintColor_B);
			}
			set{
				this.tintColor_A = value.A;
				this.tintColor_R = value.R;
				this.tintColor_G = value.G;
				this.tintColor_B = value.B;
			}
		}
		/// <summary>
		/// Start from the default tint, a mid gray with alpha 255, since FromArgb with three
		/// arguments sets full alpha.
		/// </summary>
		public byte tintColor_A = FixConfigDefaults.tintColor.A;
		public byte tintColor_R = FixConfigDefaults.tintColor.R;
		public byte tintColor_G = FixConfigDefaults.tintColor.G;
		public byte tintColor_B = FixConfigDefaults.tintColor.B;
		
		// noise
		public bool noise;
		public double noiseIntensity;
		public double noiseGrainSize = FixConfigDefaults.noiseGrainSize;
		
		// glow
		public bool glow;
		public double glowIntensity;
		public double glowSigma = FixConfigDefaults.glowSigma;
		public double glowThresh = FixConfigDefaults.glowThresh;
		
		// Vintage
		public bool vintage;
		
		// resize
		public Size inputResize = new Size();
		
		// crop
		public Rectangle cropRectangle = new Rectangle();
		
		// tint color
		public static Color tintColorSepia = Color.FromArgb(112, 66, 20);
		public static Color tintColorBlackAndWhite = Color.FromArgb(127, 127, 127);

		// constructor
		public FixConfig(){
		}
		
		public bool HasRegFilters
		{
			get
			{
				return clean || vintage;
			}
		}
		
		/// <summary>
		/// Rotation alone counts here, so a config that only rotates returns true while
		/// HasFiltersExcludingRotate returns false.
		/// </summary>
		public bool HasFilters{
			get{
				return HasFiltersExcludingRotate || rotateAngle != 0;
			}
		}

		/// <summary>
		/// Only the on/off switches are checked. Levels such as contrastFillLight, and autoEnhance,
		/// inputResize and cropRectangle, don't make this true on their own.
		/// </summary>
		public bool HasFiltersExcludingRotate{
			get{
				return clean || sharpen || contrast || color || stabilization || clean2xSuperRes || smoothFlow || deinterlacing || colorize || noise || glow || vintage;
			}
		}
		
		/// <summary>
		/// Overwrites the file; I/O and serialization errors reach the caller.
		/// </summary>
		public void Save(string fileName){
			XmlSerializer s = new XmlSerializer(typeof(FixConfig));
			using(TextWriter w = new StreamWriter(fileName)){
				s.Serialize(w,this);
			}
		}

		/// <summary>
		/// Compares every instance field, and the argument must not be null. Doubles must match
		/// exactly, and the tint goes through the property, so all four channels must agree.
		/// </summary>
		public bool Equal(FixConfig fixConfig){
			return
				autoEnhance == fixConfig.autoEnhance &&
				clean == fixConfig.clean &&
				cleanMatchingFrames == fixConfig.cleanMatchingFrames &&
				cleanFusionLevel == fixConfig.cleanFusionLevel &&
				clean2xSuperRes == fixConfig.clean2xSuperRes &&
				sharpen == fixConfig.sharpen &&
				sharpenFocus == fixConfig.sharpenFocus && 
				sharpenLevel == fixConfig.sharpenLevel &&
				contrast == fixConfig.contrast &&
				contrastFillLight == fixConfig.contrastFillLight &&
				contrastAuto == fixConfig.contrastAuto &&
				contrastHighlights == fixConfig.contrastHighlights &&
				contrastShadows == fixConfig.contrastShadows &&
				color == fixConfig.color &&
				colorAuto == fixConfig.colorAuto &&
				colorTemperature == fixConfig.colorTemperature &&
				colorSaturation == fixConfig.colorSaturation &&
				stabilization == fixConfig.stabilization &&
				stabilizationSmoothness == fixConfig.stabilizationSmoothness &&
				stabilizationZoom == fixConfig.stabilizationZoom &&
				smoothFlow == fixConfig.smoothFlow &&
				smoothFlowFactor == fixConfig.smoothFlowFactor && 
				deinterlacing == fixConfig.deinterlacing &&
				rotateAngle == fixConfig.rotateAngle &&
				inputResize == fixConfig.inputResize &&
				cropRectangle == fixConfig.cropRectangle &&
				colorize == fixConfig.colorize &&
				colorPreservation == fixConfig.colorPreservation &&
				tintColor == fixConfig.tintColor &&
				noise == fixConfig.noise &&
				noiseIntensity == fixConfig.noiseIntensity &&
				noiseGrainSize == fixConfig.noiseGrainSize &&
				glow == fixConfig.glow &&
				glowIntensity == fixConfig.glowIntensity &&
				glowSigma == fixConfig.glowSigma &&
				glowThresh == fixConfig.glowThresh &&
				vintage == fixConfig.vintage;
		}
		
		public static FixConfig Load(string fileName) {
			XmlSerializer s = new XmlSerializer(typeof(FixConfig));
			using(TextReader r = new StreamReader(fileName)){
				return (FixConfig)s.Deserialize(r);
			}
		}
		
		/// <summary>
		/// Every instance field is a value type (bool, int, double, byte, Size, Rectangle), so the
		/// shallow clone shares no state with the original.
		/// </summary>
		public FixConfig Copy(){
			return (FixConfig)this.MemberwiseClone();
		}

		/// <summary>
		/// Switches off every effect section but keeps the output resize and the rotation pass on,
		/// with the current angle. Here null_filter stays enabled even at angle 0, unlike in
		/// SetupFilters. All other parameters are left as they were.
		/// </summary>
		public void DetachFilters(FilterConfig filterConfig)
		{
			filterConfig.Enable("resize_output", true);
			filterConfig.Enable("null_filter", true);
			filterConfig.SetParam("null_filter", "rotate_angle",this.rotateAngle.ToString(CultureInfo.InvariantCulture));
			filterConfig.Enable("deinterlace", false);
			filterConfig.Enable("superresolution", false);
			filterConfig.Enable("clahe_filter",false);
			filterConfig.Enable("light_color", false);
			filterConfig.Enable("sharpen", false);
			filterConfig.Enable("duotone_effect", false);
			filterConfig.Enable("noise_effect", false);
			filterConfig.Enable("glow_effect", false);
			filterConfig.Enable("vintage_effect", false);
		}

		/// <summary>
		/// Writes top, left, bottom, right: X=8, Y=4, Width=16, Height=8 gives "[ 4 8 12 24 ]".
		/// </summary>
		private string RectangleToString( Rectangle rect)
		{
			return string.Format( "[ {0} {1} {2} {3} ]", rect.Top, rect.Left, rect.Bottom, rect.Right);
		}
		
		/// <summary>
		/// Sets each section's enabled flag from this config and writes its parameters, even for
		/// sections it disables. Doubles are formatted with the invariant culture, so decimals use
		/// a dot whatever the user's locale.
		/// </summary>
		public void SetupFilters(FilterConfig filterConfig, bool inUseGPU, bool preview)
		{
			bool use_gpu = inUseGPU;

			filterConfig.Enable("resize_output", true);
			filterConfig.SetParam("resize_output", "use_gpu", use_gpu ? "true" : "false");

			filterConfig.Enable("deinterlace", deinterlacing);
			filterConfig.SetParam("deinterlace", "use_gpu", use_gpu ? "true" : "false");

			// srFactor is 2 only with clean2xSuperRes, and it also scales the sharpen sigma below.
			int srFactor = 1;
			if (clean2xSuperRes) {
				srFactor = 2;
			}
			// One superresolution pass serves cleaning, stabilization and 2x upscaling, so any of
			// the three turns it on.
			filterConfig.Enable("superresolution", this.clean || this.stabilization || this.clean2xSuperRes);
			filterConfig.SetParam("superresolution", "use_gpu", use_gpu ? "true" : "false");
			filterConfig.SetParam("superresolution", "sr_factor", srFactor.ToString(CultureInfo.InvariantCulture));
			// Frames to match: the user's count when cleaning, 3 for 2x upscaling alone, and
			// otherwise 1, as when only stabilizing.
			if(this.clean){
				filterConfig.SetParam("superresolution", "num_matching", this.cleanMatchingFrames.ToString(CultureInfo.InvariantCulture));
			}else if(this.clean2xSuperRes){
				filterConfig.SetParam("superresolution", "num_matching", "3");
			}else{
				filterConfig.SetParam("superresolution", "num_matching", "1");
			}
			filterConfig.SetParam("superresolution", "alpha", 35.ToString());
			if (this.cleanMatchingFrames < 5){
				filterConfig.SetParam("superresolution", "quality", "Low");
			}else{
				filterConfig.SetParam("superresolution", "quality", "Medium");
			}
			filterConfig.SetParam("superresolution", "model", "TRZ");
			
			// The rotation pass runs only for a nonzero angle.
			filterConfig.Enable("null_filter", !(this.rotateAngle == 0));
			filterConfig.SetParam("null_filter", "use_gpu", use_gpu ? "true" : "false");
			filterConfig.SetParam("null_filter", "rotate_angle", this.rotateAngle.ToString(CultureInfo.InvariantCulture));
			
			filterConfig.Enable("sharpen", sharpen);
			filterConfig.SetParam("sharpen", "use_gpu", use_gpu ? "true" : "false");
			// Alpha is 12% of the level, e.g. level 50 gives 6 and level 100 gives 12. Sigma is
			// half the focus times srFactor, so focus 1.0 gives 0.5, or 1.0 with 2x upscaling.
			filterConfig.SetParam("sharpen", "alpha", (12.0 * this.sharpenLevel / 100.0).ToString(CultureInfo.InvariantCulture));
			double sharpenSigma = srFactor * this.sharpenFocus / 2.0;
			filterConfig.SetParam("sharpen", "gauss_sigma", sharpenSigma.ToString(CultureInfo.InvariantCulture));

			// One histogram pass handles both color balance and contrast, so either switch enables
			// it.
			filterConfig.Enable("light_color", this.color || this.contrast);
			filterConfig.SetParam("light_color", "use_gpu", use_gpu ? "true" : "false");
			filterConfig.SetParam("light_color", "gamma", "1.0");
			filterConfig.SetParam("light_color", "auto_color", colorAuto ? "true" : "false");

			// With color on, temperature 50 gives 0.05 + 0.097, about 0.147. That is the value
			// sent with color off, so the default 50 is neutral.
			double colorTemperatureInFilter = this.color ? ( (this.colorTemperature / 1000.0) + 0.097) : 0.147;
			filterConfig.SetParam("light_color", "color_temp", colorTemperatureInFilter.ToString(CultureInfo.InvariantCulture));

			// Saturation 50 maps to 1.0, the same as with color off, and 75 gives 1.5.
			double colorSaturationInFilter = this.color ?  (this.colorSaturation / 50.0) : 1.0;
			filterConfig.SetParam("light_color", "saturation", colorSaturationInFilter.ToString(CultureInfo.InvariantCulture));

			filterConfig.Enable("duotone_effect", colorize);
			filterConfig.SetParam("duotone_effect", "use_gpu", use_gpu ? "true" : "false");
			// Only RGB is sent, e.g. "(127, 127, 127)" for the default tint; alpha is dropped.
			string colorString = "(" + tintColor.R + ", " + tintColor.G + ", " + tintColor.B + ")";
			filterConfig.SetParam("duotone_effect", "color", colorString);
			filterConfig.SetParam("duotone_effect", "blend_factor", this.colorPreservation.ToString(CultureInfo.InvariantCulture));
			
			filterConfig.Enable("noise_effect", noise);
			filterConfig.SetParam("noise_effect", "use_gpu", use_gpu ? "true" : "false");
			filterConfig.SetParam("noise_effect", "intensity", this.noiseIntensity.ToString(CultureInfo.InvariantCulture));
			filterConfig.SetParam("noise_effect", "grain_size", this.noiseGrainSize.ToString(CultureInfo.InvariantCulture));

			filterConfig.Enable("glow_effect", glow);
			filterConfig.SetParam("glow_effect", "use_gpu", use_gpu ? "true" : "false");
			filterConfig.SetParam("glow_effect", "thresh", this.glowThresh.ToString(CultureInfo.InvariantCulture));
			filterConfig.SetParam("glow_effect", "sigma", this.glowSigma.ToString(CultureInfo.InvariantCulture));
			filterConfig.SetParam("glow_effect", "intensity", this.glowIntensity.ToString(CultureInfo.InvariantCulture));

			filterConfig.Enable("vintage_effect", vintage);
			filterConfig.SetParam("vintage_effect", "use_gpu", use_gpu ? "true" : "false");
			filterConfig.SetParam("vintage_effect", "folder", Application.StartupPath + @"\Resources\vintage");

			// Contrast settings go to the same light_color section as color. Shadows and
			// highlights become the histogram bins, 0 and 255 by default.
			filterConfig.SetParam("light_color", "auto_contrast", contrastAuto ? "true" : "false");
			filterConfig.SetParam("light_color", "minbin", this.contrastShadows.ToString(CultureInfo.InvariantCulture));
			filterConfig.SetParam("light_color", "maxbin", this.contrastHighlights.ToString(CultureInfo.InvariantCulture));
			
			// Fill light enables CLAHE by itself, whether or not contrast is on. The limit is fill
			// light over 300, so 150 gives 0.5.
			filterConfig.Enable("clahe_filter", this.contrastFillLight > 0);
			filterConfig.SetParam("clahe_filter", "use_gpu", use_gpu ? "true" : "false");
			double histEquLimit = this.contrastFillLight/300.0;
			filterConfig.SetParam("clahe_filter", "hist_equ_limit", histEquLimit.ToString(CultureInfo.InvariantCulture));
			filterConfig.SetParam("clahe_filter", "num_of_blocks", "3");
			
			// Stabilization runs inside the superresolution pass. Zoom is inverted, so
			// stabilizationZoom 1.25 sends 0.8 and the default 1.0 sends 1.
			filterConfig.SetParam("superresolution", "do_stabilization", this.stabilization ? "true" : "false");
			double zoomFactor = 1.0 / this.stabilizationZoom;
			filterConfig.SetParam("superresolution", "zoom_factor", zoomFactor.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Returns a copy aligned down to multiples of 4 by clearing the two low bits, e.g. X 13
		/// becomes 12 and Width 102 becomes 100, while -3 becomes -4. An empty size also resets the
		/// origin to 0,0.
		/// </summary>
		private Rectangle NormalizeDims(Rectangle borderRect)
		{
			Rectangle rect = new Rectangle(borderRect.Location, borderRect.Size);
			if (rect.Width == 0 && rect.Height == 0)
			{
				rect.X = 0;
				rect.Y = 0;
			}

			rect.X &= -4;  // align to (x-4)
			rect.Y &= -4;  // align to (y-4)
			rect.Width &= -4;  // align to (x-4)
			rect.Height &= -4; // align to (y-4)


			return rect;
		}

		/// <summary>
		/// Only a rotation change counts; any other difference gives false.
		/// </summary>
		internal bool NeedResize(FixConfig fixConfig)
		{
			return this.rotateAngle != fixConfig.rotateAngle;
		}

		/// <summary>
		/// Each effect ends up on only when enabled is true and the template has it. Levels then
		/// come from FixConsts, keyed on the effect's new state, or from FixConfigDefaults.
		/// rotateAngle, inputResize, cropRectangle, cleanFusionLevel and smoothFlowFactor are left
		/// untouched.
		/// </summary>
		public void AutoEnhance(bool enabled, FixConfig template, bool clean2xOK) {
			this.autoEnhance = enabled;

			this.clean = enabled && template.clean;
			this.cleanMatchingFrames = enabled && template.clean ? template.cleanMatchingFrames : FixConfigDefaults.cleanMatchingFrames;
			// 2x upscaling also needs clean2xOK. For example, enabled with the template's 2x on
			// but clean2xOK false gives false.
			this.clean2xSuperRes = (!enabled) || (!template.clean2xSuperRes) ? false : clean2xOK;
			
			this.sharpen = enabled && template.sharpen;
			this.sharpenFocus = FixConfigDefaults.sharpenFocus;
			// Keyed on enabled rather than on the new sharpen switch, so it gets FixConsts'
			// enabled level even when the template leaves sharpen off.
			this.sharpenLevel = FixConsts.sharpenLevel(enabled);
			
			this.contrast = enabled && template.contrast;
			this.contrastShadows = FixConfigDefaults.contrastShadows;
			this.contrastHighlights = FixConfigDefaults.contrastHighlights;
			// Auto contrast follows the contrast switch, with shadows and highlights reset to 0
			// and 255.
			this.contrastAuto = enabled && template.contrast;
			this.contrastFillLight = FixConfigDefaults.contrastFillLight;
			
			this.stabilization = enabled && template.stabilization;
			this.stabilizationSmoothness = FixConsts.stabilizationSmoothness(this.stabilization);
			this.stabilizationZoom = FixConsts.stabilizationZoom(this.stabilization);
			
			this.colorize = enabled && template.colorize;
			this.colorPreservation = FixConsts.colorPreservation(this.colorize);
			// Copies the template's tint only when colorize ends up on; otherwise the default gray
			// is used.
			this.tintColor = enabled && template.colorize ? template.tintColor : FixConfigDefaults.tintColor;
			
			this.deinterlacing = enabled && template.deinterlacing;
			
			this.noise = enabled && template.noise;
			this.noiseIntensity = FixConsts.noiseIntensity(this.noise);
			this.noiseGrainSize = FixConfigDefaults.noiseGrainSize;
			
			this.glow = enabled && template.glow;
			this.glowIntensity = FixConsts.glowIntensity(this.glow);
			this.glowSigma = FixConsts.glowSigma(this.glow);
			this.glowThresh = FixConsts.glowThresh(this.glow);

			this.vintage = enabled && template.vintage;
			
			// Color balance is taken from the template only when the template is in auto mode, and
			// colorAuto then matches it.
			this.color = enabled && template.color && template.colorAuto;
			this.colorAuto = this.color;
			// Only this exact template pair is copied. Any other template values leave the current
			// saturation and temperature as they were.
			if(enabled && template.colorSaturation == 75 && template.colorTemperature == 50){
				colorSaturation = 75;
				colorTemperature = 50;
			}
			// Slow motion is always cleared, whatever the template says.
			this.smoothFlow = false;
		}

		/// <summary>
		/// Starts a fresh file and lists the chain under VideoGraph as f0 to f10, in this order.
		/// The merge and frame-rate filters take the next keys, so with only correctFps set,
		/// CFFilter becomes f11. The names in parentheses are the sections SetupFilters fills.
		/// </summary>
		public static void CreatePChain(string path, bool compareMode, bool correctFps)
		{
			ConfigWriter configWriter = new ConfigWriter(path);
			
			configWriter.AddFilter("DeinterlaceFilter(deinterlace)");
			configWriter.AddFilter("SRFilter(superresolution)");
			configWriter.AddFilter("SharpenFilter( sharpen )");
			configWriter.AddFilter("ClaheFilter( clahe_filter )");
			configWriter.AddFilter("HistAdjFilter( light_color )");
			configWriter.AddFilter("DuotoneEffect( duotone_effect )");
			configWriter.AddFilter("NoiseEffect( noise_effect )");
			configWriter.AddFilter("GlowEffect( glow_effect )");
			configWriter.AddFilter("VintageEffect( vintage_effect )");
			configWriter.AddFilter("NullFilter( null_filter )");
			configWriter.AddFilter("ResizeFilter( resize_output )");
			if (compareMode) {
				configWriter.AddFilter("MergeFilter( merge_filter )");
				configWriter.WriteString("merge_filter", "enabled", "true");
			}

			if (correctFps)
			{
				configWriter.AddFilter("CFFilter( cf_filter )");
				configWriter.WriteString("cf_filter", "enabled", "true");
			}
		}

		/// <summary>
		/// Width follows the input aspect ratio, is truncated, then rounded up to a multiple of 8:
		/// 1920x1080 at height 480 gives 853.33, then 853, then 856.
		/// </summary>
		public static Size GetOutputSize(Size inputSize, int outputHeight)
		{
			double inputAspectRatio = (double)inputSize.Width / inputSize.Height;
			Size outputSize = new Size((int)(outputHeight * inputAspectRatio), outputHeight);
			outputSize.Width = (outputSize.Width + 7) & ~7;
			return outputSize;
		}
		
		/// <summary>
		/// Accepts any height, as AllowEnhance below does.
		/// </summary>
		internal static bool AllowImport(int height) {
			return true;
		}

		internal static bool AllowEnhance(int height) {
			return true;
		}

		/// <summary>
		/// 2x super-resolution is allowed up to height 576, so 576 passes and 720 fails.
		/// </summary>
		internal static bool Allow2xSR(int height) {
			return height <= 576;
		}
	}
	
	/// <summary>
	/// An INI writer for the chain file. Each instance numbers its filters from f0 in the order
	/// AddFilter is called.
	/// </summary>
	public class ConfigWriter : System.IniFiles.IniFile
	{
		private int _filterCount;
		
		public ConfigWriter(string path)
			: base(path)
		{
			// Deletes any existing file so entries from an earlier chain don't remain; File.Delete
			// doesn't throw when the file is absent.
			File.Delete(path);
		}
			
		public void AddFilter(string filterdef)
		{
			WriteString("VideoGraph", string.Format("f{0}", _filterCount), filterdef);
			_filterCount++;
		}
	}
}
