/*
 * Loads each image resource embedded in an assembly once, at construction, and hands the bitmaps
 * out by a short lowercase name. The constructor wraps each decoded Bitmap and its derived name in
 * a private BitmapEx, the indexer searches that list, and Dispose releases every held bitmap, so
 * bitmaps already returned become unusable.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Collections;
namespace MinoVia
{
	public class Bitmaps : IDisposable
	{
        #region Private Members

		private ArrayList _bitmaps = new ArrayList();

        #endregion

		#region Constructor

		internal Bitmaps(Assembly target)
		{                      
            string extension;
            foreach (string resource in target.GetManifestResourceNames())
			{
                extension = Path.GetExtension(resource).ToLower();
                // Extension matching ignores case because of the ToLower above; other resources
                // are skipped.
                if ((extension == ".bmp") || (extension == ".gif") || (extension == ".jpg") || (extension == ".png") || (extension == ".jpeg"))
                    _bitmaps.Add(new BitmapEx(resource, (Bitmap)Bitmap.FromStream(target.GetManifestResourceStream(resource))));           
			}                                                                      
		}

		#endregion

		#region Indexed Properties

		public Bitmap this[string name]
		{
			get
			{
				// Linear scan where the lookup is lowercased to match the stored names. With
				// duplicate names the first loaded resource wins, and a miss returns null.
				foreach (BitmapEx curBitmap in this._bitmaps)
				    if (curBitmap.Name == name.ToLower())
						return curBitmap.Bitmap;

			    return null;
			}		
		
		}

		#endregion
                
        #region IDisposable Members

        public void Dispose()
        {
            foreach (BitmapEx curBitmap in this._bitmaps)
                curBitmap.Dispose();

            GC.SuppressFinalize(this);
        }

        #endregion

        // Private disposable class holding a named bitmap
        private class BitmapEx : IDisposable
        {


            #region Private Members

			private string _name = string.Empty;       
			private Bitmap _bitmap = null;       
            #endregion
          

            #region Constructor

			public BitmapEx(string name, Bitmap bitmap)
			{     
				// Keeps the segment before the extension, lowercased: "App.Images.Logo.png" gives
				// "logo".
				_name = name.Split(new char[] {'.'})[name.Split(new char[] {'.'}).Length - 2].ToLower();       
				_bitmap = bitmap;
			}
            #endregion

            #region Public Properties

			public string Name
			{
				get { return this._name; }
			}

			public Bitmap Bitmap
			{
				get { return this._bitmap; }
			}
            #endregion

            #region IDisposable Members

            public void Dispose()
            {
				// Nulls the field so the wrapper no longer hands out the disposed bitmap.
				_bitmap.Dispose();
				_bitmap = null;
            }

            #endregion           
        }   
	}
}
