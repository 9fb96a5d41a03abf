/*
 * Drives the DrareLio controls as a user would, by calling their protected mouse handlers through
 * reflection, and checks which changes raise events. Timeline values set in code stay silent,
 * while user clicks and marker drags report. A resize handle dragged too far stops at a minimum
 * size, an action keeps its menu item and button in agreement, and an animation copes with a null
 * frame list. Child controls are found by name in Controls and an internal type by its full name
 * in the assembly, so renaming them breaks these tests.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DrareLio.Controls;
using TalvaTia;
using Xunit;

namespace Tests.DrareLioControls
{
    public class DrareLioControlsTests
    {
        // the user's mouse, as Windows Forms hands it to the control
        private static void Mouse(Control control, string what, int x, int y = 10)
        {
            // The method is looked up on Control by name, so what must be Down, Move, Up or
            // another OnMouse suffix. Invoke dispatches to the tested control's override and
            // passes the left button, one click and no wheel delta.
            MethodInfo on = typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance);
            on.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void Timeline_ValueFromCodeRaisesNoPositionChanged_SelectionFromCodeRaisesChanged()
        {
            CarmelTimeline timeline = new CarmelTimeline();
            timeline.Maximum = 10000;
            int positions = 0, starts = 0, ends = 0;
            timeline.PositionChanged += delegate { positions++; };
            timeline.SelectionStartChanged += delegate { starts++; };
            timeline.SelectionEndChanged += delegate { ends++; };

            timeline.Value = 5000;
            timeline.SelectionStart = 2000;
            timeline.SelectionEnd = 8000;

            Assert.Equal(5000, timeline.Value);
            // A Value set in code raises no PositionChanged, while each selection setter raises
            // its own event once.
            Assert.Equal(0, positions);
            Assert.Equal(1, starts);
            Assert.Equal(1, ends);
        }

        [Fact]
        public void Timeline_UserClickOnTrackRaisesPositionChanged_MarkerDragKeepsMinimumSelection()
        {
            CarmelTimeline timeline = new CarmelTimeline();
            timeline.Size = new Size(1011, 28);
            timeline.Maximum = 10000;
            timeline.SelectionEnd = 6000;
            timeline.MinimumSelection = 1000;
            int positions = 0, starts = 0;
            timeline.PositionChanged += delegate { positions++; };
            timeline.SelectionStartChanged += delegate { starts++; };

            // track at x=5: a press 300 pixels in is 3000 ms
            Control track = timeline.Controls["panelTrack"];
            Mouse(track, "Down", 300);
            Mouse(track, "Up", 300);
            Assert.Equal(1, positions);
            Assert.Equal(3000, timeline.Value);

            // the left marker dragged past the right one stops a MinimumSelection before it
            Control marker = timeline.Controls["pictMarkerLeft"];
            // Down at x=2 grabs the marker. The move to 900 would take it past SelectionEnd 6000,
            // so it stops at 6000 minus the 1000 minimum, which is 5000.
            Mouse(marker, "Down", 2);
            Mouse(marker, "Move", 900);
            // While the drag lasts only MarkerLeftPosition moves; SelectionStartChanged waits for
            // the mouse to be released.
            Assert.Equal(0, starts);
            Assert.Equal(5000, timeline.MarkerLeftPosition);
            Mouse(marker, "Up", 900);
            Assert.Equal(1, starts);
            Assert.Equal(5000, timeline.SelectionStart);
        }

        [Fact]
        public void SelectTool_CornerDraggedPastTheOppositeEdgeKeepsTheMinimumSize()
        {
            // as FixPlayer joins it to the player, here with handles and no aspect
            Control target = new Control();
            // The internal tool type is reached through the assembly that holds ActionItem and is
            // built with the target control as its only constructor argument.
            Type type = typeof(ActionItem).Assembly.GetType("DrareLio.Controls.SelectTool");
            object tool = Activator.CreateInstance(type, target);
            type.GetField("ResizeHandles").SetValue(tool, true);
            type.GetField("MaxSize").SetValue(tool, new Size(320, 240));
            PropertyInfo selection = type.GetProperty("Selection");
            selection.SetValue(tool, new Rectangle(10, 10, 100, 100), null);

            // the bottom-right handle dragged up past the top edge
            Mouse(target, "Down", 110, 110);
            Mouse(target, "Move", 110, 0);
            Mouse(target, "Up", 110, 0);

            // Dragging the bottom edge from 110 to 0 would invert the 100-pixel height. It stops
            // at 64 instead, with the top-left corner and the width unchanged.
            Assert.Equal(new Rectangle(10, 10, 100, 64), selection.GetValue(tool, null));
        }

        [Fact]
        public void ActionItem_KeepsMenuItemAndButtonInStep()
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            CarmelRenderedSpeedButton button = new CarmelRenderedSpeedButton();
            ActionItem action = new ActionItem(menuItem, button);
            // as FixPlayer does: the button's change goes back through the action
            int changes = 0;
            button.CheckedChanged += delegate { changes++; action.Checked = button.Checked; };

            action.Checked = true;
            Assert.True(menuItem.Checked);
            Assert.True(button.Checked);
            // Only one change: the button's handler sets action.Checked to the same true, and that
            // must not change the button again and start a loop.
            Assert.Equal(1, changes);

            action.Enabled = false;
            Assert.False(menuItem.Enabled);
            Assert.False(button.Enabled);
        }

        [Fact]
        public void Animation_ImagesNeverNull_StartShowsFirstFrame()
        {
            Animation animation = new Animation();
            // the designer assigns a frame list the resources may not hold
            animation.Images = null;
            Bitmap frame = new Bitmap(4, 4);
            // Setting Images to null must leave an empty list in its place, so Add works at once.
            animation.Images.Add(frame);
            animation.Start();
            // Start shows the first frame immediately, before any message is pumped.
            Assert.Same(frame, animation.Image);
            animation.Stop();
        }
    }
}
