using System.Drawing;
using System.Reflection;

namespace MinoVia
{
	public class GlobalInst
	{
		public static Settings settings = new Settings();
		// Sent as sCode on every call to the game server.
		public const string sKey = "MINOVIA-CLIENT-3";
		public static Resources resources = new Resources(Assembly.GetExecutingAssembly());
		public static bool bSound = true;
		// A cell's plain, chosen, last-chosen and highlighted colours.
		public static Color colGray = Color.LightGray;
		public static Color colSelected = Color.LightSkyBlue;
		public static Color colTail = Color.Orange;
		public static Color colMissed = Color.LightGreen;
		public static Font fLarge = new Font("Tahoma", 16F, FontStyle.Bold);
		public static Font fSmall = new Font("Tahoma", 10F, FontStyle.Bold);
		public static MultiPlayer vfMultiPlayer;
	}
}
