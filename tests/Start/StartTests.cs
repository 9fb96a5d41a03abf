using System;
using System.IO;
using System.IniFiles;
using DraneNia.Core;
using DrareLio;
using Xunit;

namespace Tests.Start
{
	public class StartTests
	{
		// As FixConfig's ConfigWriter builds a filter chain file and the player reads settings back.
		[Fact]
		public void IniFileKeepsWhatWasWrittenAndGivesDefaultsForTheRest()
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
			try
			{
				IniFile writer = new IniFile(path);
				writer.WriteString("VideoGraph", "f0", "DeinterlaceFilter(deinterlace)");
				writer.WriteString("VideoGraph", "f1", "SRFilter(superresolution)");
				writer.WriteString("merge_filter", "enabled", "true");
				writer.WriteString("VideoGraph", "f2", "SharpenFilter( sharpen )");
				writer.WriteString("merge_filter", "enabled", "false");

				IniFile reader = new IniFile(path);
				Assert.Equal("DeinterlaceFilter(deinterlace)", reader.GetString("VideoGraph", "f0", ""));
				Assert.Equal("SharpenFilter( sharpen )", reader.GetString("VideoGraph", "f2", ""));
				Assert.Equal("false", reader.GetString("merge_filter", "enabled", ""));
				Assert.Equal("en-US", reader.GetString("General", "installer_culture", "en-US"));
				Assert.Equal("false", new IniFile(path + ".missing").GetString("General", "profiling", "false"));
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void LocalizationGivesTheTableText()
		{
			Assert.Equal("Scanning", Localization.useString("strScanning"));
			Assert.Equal("Are you sure you want to move \"a.avi\" to the Recycle Bin?",
				String.Format(Localization.useString("strSureToDeleteVideoFile"), "a.avi"));
		}

		[Fact]
		public void LicenceCheckRefuses()
		{
			Assert.NotEqual(Protection.Type.MDSP_REGISTERED, Protection.State);
			Protection.BuyNow(IntPtr.Zero);
			Protection.RefreshArmadillo();
			Assert.NotEqual(Protection.Type.MDSP_REGISTERED, Protection.State);
		}
	}
}
