/*
 * Holds the desktop application's settings, such as playback, window layout, thumbnails, volume,
 * GPU choice and the one-click fix choices. They are stored as a single XML file, desktop.xml, in
 * the local application data folder. Field initializers and the constructor supply first-run
 * values, and Load replaces them with what was saved.
 */
using System.IO;
using System.Xml.Serialization;
using System.Drawing;

namespace DrareLio{
	public class DesktopConfig{
		public bool useGPU = true;
		public bool loop = false;
		public bool showToolbar = true;
		public bool useOverlay = true;
		public RecentFiles recentFiles;
		public Point location = new Point(0,0);
		public Size size = new Size(1010,590);
		public int organizeWidthPercent = 66;
		public int organizeWidthActualSizeMaximized;
		public int organizeWidthActualSizeNormal;
		public int thumbnailsSize = 60;
		public bool showAds = true;
		public FixConfig oneClickFixConfig;
		public string culture = "";
		public string youTubeUser;
		public bool useQuickTime;
		public InterpolationType interpolation;
		public bool checkUpdates = true;
		public int volumeLevel = 100;
		public bool volumeMute = false;
		public bool calculateBenefit = false;
		public bool showGPUMemoryWarning = true;
		public int CUDADeviceId = 0;
		public bool mediaLooksPriority = false;
		
		public enum InterpolationType{
			Bilinear,
			Bicubic
		}

		/// <summary>
		/// XmlSerializer runs this constructor before reading, so elements missing from an older
		/// desktop.xml keep these values, including the one-click fix choices: stabilization,
		/// contrast, sharpen and automatic color on, cleaning off, and 3 matching frames.
		/// </summary>
		public DesktopConfig(){
			recentFiles = new RecentFiles();
			oneClickFixConfig = new FixConfig();
			oneClickFixConfig.stabilization = true;
			oneClickFixConfig.contrast = true;
			oneClickFixConfig.sharpen = true;
			oneClickFixConfig.color = true;
			oneClickFixConfig.colorAuto = true;
			oneClickFixConfig.clean = false;
			oneClickFixConfig.clean2xSuperRes = false;
			oneClickFixConfig.cleanMatchingFrames = 3;
		}

		public void Save(){
			XmlSerializer s = new XmlSerializer(typeof(DesktopConfig));
			using(TextWriter w = new StreamWriter(CustomConstants.LocalApplicationData + @"\desktop.xml")){
				s.Serialize(w, this);
			}
		}
		
		/// <summary>
		/// There is no catch here, so a missing or malformed desktop.xml throws to the caller, as
		/// Save does on write errors.
		/// </summary>
		public static DesktopConfig Load() {
			XmlSerializer s = new XmlSerializer(typeof(DesktopConfig));
			using(TextReader r = new StreamReader(CustomConstants.LocalApplicationData + @"\desktop.xml")){
				return (DesktopConfig)s.Deserialize(r);
			}
		}
	}
}
