#region Using


using Microsoft.DirectX;
using Microsoft.DirectX.DirectDraw;

#endregion

namespace OverlaySample
{
	#region OverlayRenderCallback

	/// <summary>
	/// Render callback for overlay data
	/// </summary>
	public delegate void OverlayRenderCallback(Microsoft.DirectX.DirectDraw.Device device, Microsoft.DirectX.DirectDraw.Surface overlaySurface);

	#endregion

	#region BitsPerPixel
	/// <summary>
	/// Bits per pixel in the video surface
	/// </summary>
	public enum BitsPerPixel { Bpp16, Bpp16_1, Bpp32, UYVY, YUV2 };

	#endregion
}
