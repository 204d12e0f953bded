using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Collections;
namespace MinoVia
{
	public class Icons : IDisposable
	{
		private Hashtable _icons = new Hashtable();

		internal Icons(Assembly target)
		{
			string[] parts;
			foreach (string resource in target.GetManifestResourceNames())
			{
				// Keyed like Bitmaps: "MinoVia.FishRed.ico" is found as "fishred".
				if (Path.GetExtension(resource).ToLower() == ".ico")
				{
					parts = resource.Split('.');
					_icons[parts[parts.Length - 2].ToLower()] = new Icon(target.GetManifestResourceStream(resource));
				}
			}
		}

		public Icon this[string name]
		{
			get { return (Icon)_icons[name.ToLower()]; }
		}

		public void Dispose()
		{
			foreach (Icon icon in _icons.Values)
				icon.Dispose();
			GC.SuppressFinalize(this);
		}
	}
}
