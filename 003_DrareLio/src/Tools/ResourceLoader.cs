// Stand-in for the hidden-resource loader that the screens call after InitializeComponent (three
// spellings of one role). The external store it reads is not part of this source: it loads nothing,
// and the designers' own texts and images stay as they are.
using System;
using System.Windows.Forms;

namespace ldr
{
	public static class g
	{
		public static void load_resources(Control control)
		{
		}
	}

	public static class ResourceLoader
	{
		public static void load_resources(Control control)
		{
			g.load_resources(control);
		}
	}
}

namespace ResourceLoader
{
	public static class Loader
	{
		public static void load_resources(System.Windows.Forms.Control control)
		{
			ldr.g.load_resources(control);
		}
	}
}
