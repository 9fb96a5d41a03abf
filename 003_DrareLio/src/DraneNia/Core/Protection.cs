// Stand-in for the licence system (the protection wrapper and its store), which is outside code
// that can't be had. It always answers "not registered": no key, setting, date or start changes
// that, and buying does nothing, so every registered-only feature stays refused as the callers
// decide.
using System;

namespace DraneNia.Core
{
	public static class Protection
	{
		public enum Type
		{
			MDSP_UNREGISTERED,
			MDSP_REGISTERED,
			MDSP_BASIC_SKU
		}

		public static Type State
		{
			get { return Type.MDSP_UNREGISTERED; }
		}

		/// <summary>
		/// Re-reads the licence after the main window closes; nothing here can register it.
		/// </summary>
		public static void RefreshArmadillo()
		{
		}

		public static void BuyNow(IntPtr owner)
		{
		}

		public static void BuyInternational()
		{
		}
	}
}
