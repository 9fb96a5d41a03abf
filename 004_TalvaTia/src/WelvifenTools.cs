using System;
using System.Drawing;

namespace TalvaTia
{
	/// <summary>
	/// Drawing helpers shared by the Welvifen controls.
	/// </summary>
	public class WelvifenTools
	{
		/// <summary>
		/// Tiles the image horizontally at the top from 0 to width.
		/// </summary>
		public static void DrawHorizontallyTiledImage(Graphics g,int width,Image img)
		{
			DrawHorizontallyTiledImage(g,0,width,img);
		}
		/// <summary>
		/// Tiles the image horizontally at the top from x0 to x1; the last tile is cut at x1.
		/// </summary>
		public static void DrawHorizontallyTiledImage(Graphics g,int x0,int x1,Image img)
		{
			if(img==null || img.Width<=0)
				return;
			for(int x=x0;x<x1;x+=img.Width)
			{
				int w=Math.Min(img.Width,x1-x);
				g.DrawImage(img,new Rectangle(x,0,w,img.Height),new Rectangle(0,0,w,img.Height),GraphicsUnit.Pixel);
			}
		}
	}
}
