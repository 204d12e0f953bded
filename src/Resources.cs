/*
 * Loads each embedded .wav resource of one assembly into memory and plays it by short name through
 * Winmm's PlaySound. Resources builds the Bitmaps, Icons and Sounds collections from the same
 * assembly and disposes all three together. Sounds owns each Sound and frees their pinned buffers
 * on Dispose, so playing a Sound after that fails.
 */
namespace MinoVia
{
	using System;
	using System.Reflection;
	using System.Collections;
	using System.Runtime.InteropServices;

	public class Resources : IDisposable
	{
		private Bitmaps _bitmaps = null;
		private Icons _icons = null;
		private Sounds _sounds = null;

		public Resources(Assembly target)
		{
			_bitmaps = new Bitmaps(target);
			_icons = new Icons(target);
			_sounds = new Sounds(target);
		}
		public Bitmaps Bitmaps
		{
			get { return _bitmaps; }
		}
		public Icons Icons
		{
			get { return _icons; }
		}
		public Sounds Sounds
		{
			get { return _sounds; }
		}
		public void Dispose()
		{
			_bitmaps.Dispose();
			_icons.Dispose();
			_sounds.Dispose();
			GC.SuppressFinalize(this);
		}
	}

	public class Sounds : IDisposable
	{
		private ArrayList _sounds = new ArrayList();
		internal Sounds(Assembly target)
		{
			string[] names = target.GetManifestResourceNames();
			foreach (string name in names)
				if (System.IO.Path.GetExtension(name).ToLower() == ".wav")
					_sounds.Add(new Sound(name, target.GetManifestResourceStream(name)));
		}
		public Sound this[string name]
		{
			get
			{ 
				foreach (Sound s in _sounds)
					if (s.Name == name.ToLower())
						return s;
				return null;
			}
		}
		public void Dispose()
		{
			foreach (Sound sound in _sounds)
				sound.Dispose();
			GC.SuppressFinalize(this);
		}
	}
	public class Sound : IDisposable
	{
		[System.Runtime.InteropServices.DllImport("Winmm.dll")]
		private static extern bool PlaySound(IntPtr data, IntPtr hMod, uint dwFlags);
		private const uint SND_ASYNC = 0x1;
		private const uint SND_MEMORY = 0x4;
		private string _name = string.Empty;
		private byte[] _data = null;
		// Pinned while the Sound lives: asynchronous playback reads the data after PlaySound returns.
		private GCHandle _handle;
		internal Sound(string name, System.IO.Stream stream)
		{
			int size = (int)stream.Length;
			// Keeps the second-to-last dot-separated part, lowercased: MinoVia.Sounds.Click.WAV
			// becomes click.
			_name = name.Split('.')[name.Split('.').Length-2].ToLower();
			_data = new byte[size];
			stream.Read(_data, 0, size);
			stream.Close();
			_handle = GCHandle.Alloc(_data, GCHandleType.Pinned);
		}
		public string Name { get{return _name;} }
		public void Play()
		{
			PlaySound(_handle.AddrOfPinnedObject(), System.IntPtr.Zero, SND_ASYNC | SND_MEMORY);
		}
		public void Dispose()
		{
			// The IsAllocated check makes a second Dispose harmless.
			if (_handle.IsAllocated)
				_handle.Free();
			GC.SuppressFinalize(this);
		}
	}
}
