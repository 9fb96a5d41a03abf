// Placeholders for the program's art, which is not part of the source: each image is blank
// (transparent) at a size the screens can lay out, and the hand cursors are blank cursors.
using System;
using System.Drawing;
using System.IO;

namespace DrareLio.Properties
{
	/// <summary>
	/// Every property builds a new object each time it is read: two reads of play_icon give two
	/// distinct Bitmap instances and two reads of openhand two distinct arrays, so a caller owns
	/// what it gets, disposes images it no longer needs and cannot compare results by reference.
	/// </summary>
	internal class Resources
	{
		/// <summary>
		/// All images go through this one builder, so the width and height passed to it are the
		/// only difference between them; both must be positive or the Bitmap constructor throws.
		/// </summary>
		private static Bitmap Blank(int width, int height)
		{
			return new Bitmap(width, height);
		}

		/// <summary>
		/// A 32x32 cursor file (.cur) whose every pixel is transparent, hot spot in the middle.
		/// </summary>
		private static byte[] BlankCursor()
		{
			// The bytes must come in .cur order: a 6-byte header, one 16-byte directory entry,
			// then the image, which is why the entry gives the image offset as 6 + 16 = 22.
			MemoryStream stream = new MemoryStream();
			// BinaryWriter writes little-endian, the byte order the format uses; each short cast
			// writes 2 bytes, each byte cast 1 and each plain int 4.
			BinaryWriter w = new BinaryWriter(stream);
			// header: reserved, type 2 (cursor), one image
			w.Write((short)0); w.Write((short)2); w.Write((short)1);
			// directory entry: 32x32, 2 colours, hot spot (16,16), 40+8+128+128 bytes at offset 22
			w.Write((byte)32); w.Write((byte)32); w.Write((byte)2); w.Write((byte)0);
			// In a cursor entry the two 2-byte fields that an icon uses for planes and bit count
			// hold the hot spot instead, so these are x = 16 and y = 16, the middle of 32x32.
			w.Write((short)16); w.Write((short)16); w.Write(304); w.Write(22);
			// BITMAPINFOHEADER: height counts both masks, 1 bit per pixel
			w.Write(40); w.Write(32); w.Write(64); w.Write((short)1); w.Write((short)1);
			// Compression 0 means none, 256 is the image data size (two masks of 128 bytes), and
			// the last four zeros leave resolution and colour counts unset, so a 1-bit image is
			// read with its 2 palette entries.
			w.Write(0); w.Write(256); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
			// palette: black, white
			w.Write(0); w.Write(0x00FFFFFF);
			// colour mask all 0, then transparency mask all 1
			w.Write(new byte[128]);
			// Each mask holds 32 rows of 32 pixels at 1 bit, 4 bytes per row with no padding since
			// 4 is already a multiple of 4, so 32 × 4 = 128 bytes; an AND mask of all 1s with a
			// colour mask of all 0s leaves every screen pixel unchanged.
			for (int i = 0; i < 128; i++)
				w.Write((byte)0xFF);
			// ToArray returns only the written bytes: 6 + 16 + 40 + 8 + 128 + 128 = 326.
			return stream.ToArray();
		}

		// hand cursors of the player's drag
		internal static byte[] openhand { get { return BlankCursor(); } }
		/// <summary>
		/// Both hand cursors come from the same builder, so the open and the closed hand are
		/// identical, and each read builds the 326 bytes again.
		/// </summary>
		internal static byte[] closedhand { get { return BlankCursor(); } }

		// player buttons
		internal static Bitmap play_icon { get { return Blank(24, 24); } }
		/// <summary>
		/// Every button icon is paired with a _disabled twin of the same 24x24 size, so either
		/// image of a pair fits the space laid out for the other.
		/// </summary>
		internal static Bitmap play_icon_disabled { get { return Blank(24, 24); } }
		internal static Bitmap pause_icon { get { return Blank(24, 24); } }
		internal static Bitmap pause_icon_disabled { get { return Blank(24, 24); } }
		internal static Bitmap split_screen { get { return Blank(24, 24); } }
		internal static Bitmap split_screen_disabled { get { return Blank(24, 24); } }
		internal static Bitmap rotate_icon { get { return Blank(24, 24); } }
		internal static Bitmap rotate_icon_disabled { get { return Blank(24, 24); } }
		internal static Bitmap snapshot_icon { get { return Blank(24, 24); } }
		internal static Bitmap snapshot_icon_disabled { get { return Blank(24, 24); } }
		internal static Bitmap loop_icon { get { return Blank(24, 24); } }
		internal static Bitmap loop_icon_disabled { get { return Blank(24, 24); } }
		internal static Bitmap beginning_video_icon { get { return Blank(24, 24); } }
		internal static Bitmap beginning_video_icon_disabled { get { return Blank(24, 24); } }
		internal static Bitmap fullscreen_icon { get { return Blank(24, 24); } }
		internal static Bitmap fullscreen_icon_disabled { get { return Blank(24, 24); } }

		// volume bar
		internal static Bitmap volume_adj_off { get { return Blank(60, 12); } }
		/// <summary>
		/// Both states of the volume bar share 60x12, so one can replace the other in place.
		/// </summary>
		internal static Bitmap volume_adj_on { get { return Blank(60, 12); } }
		/// <summary>
		/// At 11x11 the knob is one pixel shorter than the 12-pixel bar.
		/// </summary>
		internal static Bitmap volume_knob { get { return Blank(11, 11); } }
		internal static Bitmap volume_speaker_on { get { return Blank(18, 16); } }
		internal static Bitmap volume_speaker_off { get { return Blank(18, 16); } }

		// settings
		internal static Bitmap browse_bar_premium { get { return Blank(60, 16); } }

		// render progress window
		internal static Bitmap background { get { return Blank(420, 160); } }
		/// <summary>
		/// The minimized background is 240x50 and render_minimized_handle below is 12x50, so the
		/// two share a 50-pixel height.
		/// </summary>
		internal static Bitmap background_minimized { get { return Blank(240, 50); } }
		/// <summary>
		/// The four render_anim frames here and the 24 preloader frames below are all 32x32, so any
		/// frame of a sequence fits the place of the one before it.
		/// </summary>
		internal static Bitmap render_anim01 { get { return Blank(32, 32); } }
		internal static Bitmap render_anim02 { get { return Blank(32, 32); } }
		internal static Bitmap render_anim03 { get { return Blank(32, 32); } }
		internal static Bitmap render_anim04 { get { return Blank(32, 32); } }
		internal static Bitmap render_minimized_handle { get { return Blank(12, 50); } }
		internal static Bitmap save_maximize_up { get { return Blank(16, 16); } }
		internal static Bitmap save_maximize_down { get { return Blank(16, 16); } }
		internal static Bitmap save_maximize_over { get { return Blank(16, 16); } }
		internal static Bitmap nvidia_logo { get { return Blank(64, 40); } }
		internal static Bitmap close_btn { get { return Blank(16, 16); } }
		internal static Bitmap close_btn_disabled { get { return Blank(16, 16); } }
		internal static Bitmap close_btn_down { get { return Blank(16, 16); } }
		internal static Bitmap close_btn_over { get { return Blank(16, 16); } }
		/// <summary>
		/// End caps are 4x12 and the middle pieces 1x12, so the six progress pieces share a
		/// 12-pixel height; a bar w pixels wide leaves w − 8 pixels between its two caps, for
		/// example 92 when w is 100.
		/// </summary>
		internal static Bitmap render_progress_blank_left { get { return Blank(4, 12); } }
		internal static Bitmap render_progress_blank_right { get { return Blank(4, 12); } }
		internal static Bitmap render_progress_fill_left { get { return Blank(4, 12); } }
		internal static Bitmap render_progress_fill_right { get { return Blank(4, 12); } }
		internal static Bitmap render_progress_blank_middle { get { return Blank(1, 12); } }
		internal static Bitmap render_progress_fill_middle { get { return Blank(1, 12); } }

		// player overlay
		internal static Bitmap preloader_01 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_02 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_03 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_04 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_05 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_06 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_07 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_08 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_09 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_10 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_11 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_12 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_13 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_14 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_15 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_16 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_17 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_18 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_19 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_20 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_21 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_22 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_23 { get { return Blank(32, 32); } }
		internal static Bitmap preloader_24 { get { return Blank(32, 32); } }

		// gallery
		internal static Bitmap thumb_saved_icon { get { return Blank(16, 16); } }
		/// <summary>
		/// Saved and not-saved marks are both 16x16, so either fits where the other was drawn.
		/// </summary>
		internal static Bitmap thumb_notsaved_icon { get { return Blank(16, 16); } }
		internal static Bitmap arrow_01 { get { return Blank(12, 12); } }
		internal static Bitmap arrow_02 { get { return Blank(12, 12); } }
		internal static Bitmap arrow_03 { get { return Blank(12, 12); } }
		internal static Bitmap arrow_04 { get { return Blank(12, 12); } }
		/// <summary>
		/// The four scan_24 frames are 24x24, not the 32x32 of the other frame sets.
		/// </summary>
		internal static Bitmap scan_24_01 { get { return Blank(24, 24); } }
		internal static Bitmap scan_24_02 { get { return Blank(24, 24); } }
		internal static Bitmap scan_24_03 { get { return Blank(24, 24); } }
		internal static Bitmap scan_24_04 { get { return Blank(24, 24); } }
		internal static Bitmap import_icon { get { return Blank(24, 24); } }
		internal static Bitmap import_icon_disabled { get { return Blank(24, 24); } }
		/// <summary>
		/// Each view and sort button has up, down and over states of one size, 24x22 for the view
		/// buttons and 18x20 for sort, so a change of state never changes the drawn size.
		/// </summary>
		internal static Bitmap list_view_btn_up { get { return Blank(24, 22); } }
		internal static Bitmap list_view_btn_down { get { return Blank(24, 22); } }
		internal static Bitmap list_view_btn_over { get { return Blank(24, 22); } }
		internal static Bitmap thumb_view_btn_up { get { return Blank(24, 22); } }
		internal static Bitmap thumb_view_btn_down { get { return Blank(24, 22); } }
		internal static Bitmap thumb_view_btn_over { get { return Blank(24, 22); } }
		internal static Bitmap sort_btn_up { get { return Blank(18, 20); } }
		internal static Bitmap sort_btn_down { get { return Blank(18, 20); } }
		internal static Bitmap sort_btn_over { get { return Blank(18, 20); } }
		internal static Bitmap search_clear_up { get { return Blank(16, 16); } }
		internal static Bitmap search_clear_down { get { return Blank(16, 16); } }
		internal static Bitmap search_clear_over { get { return Blank(16, 16); } }
		internal static Bitmap search_mag_glass_icon { get { return Blank(16, 16); } }
		internal static Bitmap search_mag_glass_icon_disabled { get { return Blank(16, 16); } }
		internal static Bitmap search_mag_glass_icon_down { get { return Blank(16, 16); } }
		internal static Bitmap search_mag_glass_icon_over { get { return Blank(16, 16); } }
		/// <summary>
		/// The three slider knob states and trackbar_knob all measure 11x18.
		/// </summary>
		internal static Bitmap slider_knob_disabled { get { return Blank(11, 18); } }
		internal static Bitmap slider_knob_down { get { return Blank(11, 18); } }
		internal static Bitmap slider_knob_over { get { return Blank(11, 18); } }
		internal static Bitmap trackbar_knob { get { return Blank(11, 18); } }
		internal static Bitmap zoom_thumb_icon { get { return Blank(16, 16); } }
		internal static Bitmap reminder_bar_bck { get { return Blank(400, 24); } }

		// share
		internal static Bitmap btn_small_save_left_up { get { return Blank(24, 24); } }
		/// <summary>
		/// All four states of the small save button are 24x24.
		/// </summary>
		internal static Bitmap btn_small_save_left_down { get { return Blank(24, 24); } }
		internal static Bitmap btn_small_save_left_over { get { return Blank(24, 24); } }
		internal static Bitmap btn_small_save_left_disabled { get { return Blank(24, 24); } }
		internal static Bitmap expanded_view_gradient { get { return Blank(300, 40); } }
		internal static Bitmap premium_save2 { get { return Blank(280, 60); } }
		internal static Bitmap save_complete_icon { get { return Blank(48, 48); } }
		internal static Bitmap premium_ribbon_invert { get { return Blank(80, 80); } }
		internal static Bitmap window_bck { get { return Blank(420, 260); } }

		// folder manager
		internal static Bitmap chrome_window_down { get { return Blank(200, 20); } }
		/// <summary>
		/// Both folder manager images are 200x20.
		/// </summary>
		internal static Bitmap chrome_window_gradient { get { return Blank(200, 20); } }
	}
}
