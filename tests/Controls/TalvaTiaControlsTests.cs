/*
 * Checks the custom Carmel controls one at a time: which events each raises for user and code
 * changes, how values are clamped or refused, and how layout follows text, size and scrolling.
 * Tests that need window handles put the control on a shown form inside a using block, so the form
 * is disposed when the test ends.
 */
using System;
using System.Windows.Forms;
using TalvaTia;
using Xunit;

namespace Tests.Controls
{
	public class TalvaTiaControlsTests
	{
		[Fact]
		public void SpeedButtonTogglesBeforeClickAndReportsEveryChange()
		{
			using(Form form=new Form())
			{
				CarmelRenderedSpeedButton button=new CarmelRenderedSpeedButton();
				form.Controls.Add(button);
				form.Show();
				int changes=0;
				bool checkedInClick=false;
				button.CheckedChanged+=delegate {changes++;};
				// The handler reads Checked while Click is being raised, so the assert shows the
				// toggle has already happened by then.
				button.Click+=delegate {checkedInClick=button.Checked;};

				button.PerformClick();
				Assert.True(checkedInClick);
				button.Checked=false;	// from code, as FixPlayer resets the compare button
				Assert.False(button.Checked);
				// One change comes from the click and one from the assignment in code.
				Assert.Equal(2,changes);
			}
		}

		[Fact]
		public void RenderedButtonResizesToItsText()
		{
			CarmelRenderedButton button=new CarmelRenderedButton();
			// 70 acts as the smallest width: long text widens the button, short text brings it
			// back to 70, and each width change raises one Resize.
			button.ButtonSkinWidth=70u;
			button.RenderButtonOnTextChange=true;
			int resizes=0;
			button.Resize+=delegate {resizes++;};

			button.Text="A much longer caption than seventy pixels";
			Assert.True(button.RenderedButtonWidth>70);
			button.Text="Ok";
			Assert.Equal(70,button.RenderedButtonWidth);
			Assert.Equal(2,resizes);
		}

		[Fact]
		public void ProgressBarRefusesValuesOutsideItsRange()
		{
			CarmelProgressBar bar=new CarmelProgressBar();
			bar.Maximum=100;
			bar.Minimum=0;
			bar.Value=100;
			// Each refused setter throws the plain Exception type, which Assert.Throws matches
			// exactly, and Value stays at 100.
			Assert.Throws<Exception>(() => bar.Value=101);
			Assert.Throws<Exception>(() => bar.Maximum=0);
			Assert.Throws<Exception>(() => bar.Minimum=100);
			Assert.Equal(100,bar.Value);
		}

		[Fact]
		public void ProgressBarGoesThroughAZeroSize()
		{
			using(Form form=new Form())
			{
				CarmelProgressBar bar=new CarmelProgressBar();
				bar.Dock=DockStyle.Fill;
				form.Controls.Add(bar);
				form.Show();
				// Docked to fill, the bar is taken through a zero client area and must come back
				// to the form's full 100-pixel height.
				form.ClientSize=new System.Drawing.Size(0,0);	// as when the form is minimized
				form.ClientSize=new System.Drawing.Size(200,100);
				Assert.Equal(100,bar.Height);
			}
		}

		[Fact]
		public void TrackBarTakesTheDesignersOrderAndScrollsOnCodeChanges()
		{
			CarmelTrackBar trackBar=new CarmelTrackBar();
			trackBar.BackColor=System.Drawing.Color.Transparent;
			trackBar.Maximum=40;
			trackBar.Minimum=10;
			trackBar.Value=20;
			CarmelTextBox textBox=new CarmelTextBox();
			textBox.MasterTrackBar=trackBar;
			int scrolls=0;
			trackBar.Scroll+=delegate {scrolls++;};

			// From 20 to 35 raises Scroll, the repeated 35 raises nothing, and 99 is clamped to 40
			// and raises the second Scroll; the linked text box shows the clamped value.
			trackBar.Value=35;
			trackBar.Value=35;
			trackBar.Value=99;
			Assert.Equal(40,trackBar.Value);
			Assert.Equal("40",textBox.Text);
			Assert.Equal(2,scrolls);
		}

		[Fact]
		public void VolumeBarClampsAndReportsProgrammaticChanges()
		{
			CarmelVolumeBar volume=new CarmelVolumeBar();
			volume.Maximum=100;
			volume.Minimum=0;
			volume.Value=95;
			int volumeChanges=0,muteChanges=0;
			volume.VolumeChanged+=delegate {volumeChanges++;};
			volume.MuteChanged+=delegate {muteChanges++;};

			// 95 plus 10 clamps to 100 and raises one VolumeChanged; the second add leaves 100
			// unchanged and raises none.
			volume.Value+=10;
			volume.Value+=10;
			volume.Mute=!volume.Mute;
			Assert.Equal(100,volume.Value);
			Assert.Equal(1,volumeChanges);
			Assert.Equal(1,muteChanges);
			volume.Value-=200;
			Assert.Equal(0,volume.Value);
		}

		[Fact]
		public void ScrollablePanelMovesItsChildrenWithTheBar()
		{
			CarmelScrollablePanel panel=new CarmelScrollablePanel();
			panel.Size=new System.Drawing.Size(100,100);
			Panel child=new Panel();
			child.Bounds=new System.Drawing.Rectangle(0,0,100,250);
			child.Dock=DockStyle.Top;	// as the FixSettings sections
			panel.Controls.Add(child);
			Panel above=new Panel();
			above.Bounds=new System.Drawing.Rectangle(0,0,100,250);
			above.Dock=DockStyle.Top;
			panel.Controls.Add(above);
			CarmelVScrollBar bar=new CarmelVScrollBar();
			panel.VScrollBar=bar;
			panel.VScrollMode=CarmelPanelVScrollMode.NormalControls;
			int offset=0;
			panel.PanelScrolling+=delegate(object s,PanelScrollingEventArgs e) {offset+=e.offset;};

			// Two 250-pixel sections in a 100-pixel panel give 500 pixels of content and at most
			// 400 of scrolling, so 1000 clamps to 400. The section added last docks at the top and
			// moves from 0 to -400, and the first moves from 250 to -150.
			bar.Value=1000;
			Assert.Equal(400,panel.VerticallyScrolledPosition);
			Assert.Equal(-400,above.Top);
			Assert.Equal(-150,child.Top);
			Assert.Equal(400,offset);
		}
	}
}
