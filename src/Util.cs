using System;
using System.Windows.Forms;
using System.Web;
using System.Management;

struct sButton
{
	public int x;
	public int y;
	public bool toggle;
}

namespace MinoVia
{
    public class Util
    {
        [System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "PlaySound", SetLastError = true)]
        private static extern bool PlaySound(string pszSound, IntPtr hMod, SoundFlags sf);

        private System.ComponentModel.Container components = null;

        public Util()
        {
        }

        /// <summary>
        /// Returns the ProcessorId of the first processor WMI lists, or an empty string when none
        /// is listed.
        /// </summary>
        public static string GetCPUId()
        {
            string cpu_id = string.Empty;

            // create managementobject collection
            ManagementClass objMC = new ManagementClass("Win32_Processor"); 
            ManagementObjectCollection objMOC = objMC.GetInstances();
            // enumerate all instances in collection
            foreach (ManagementObject item in objMOC)
            {
                if (cpu_id == string.Empty)    //  only return cpu_id from first cpu
                    cpu_id = item.Properties["ProcessorId"].Value.ToString(); 
            }
            return cpu_id;

        }

    public static void HandleError(Exception ex)
	{
		MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK);
	}

    public static bool CheckRegistered(bool bShowMsg, string s1, string s2, string s3, string s4)/*CPU CID TIME O*/
	{
		bool bReg = false;
		// Each of the four parts must be exactly four characters, or the check fails.
		if (s1.Length == 4 && s2 != null && s2.Length == 4 && s3 != null && s3.Length == 4 && s4 != null && s4.Length == 4)
		{
			bReg = true;
			// Joined as "AAAA-BBBB-CCCC-DDDD", 19 characters, lined up with the key's first 19.
			string strCode = s1 + "-" + s2 + "-" + s3 + "-" + s4;
			string strSafeKey = "HSOLPACOBWNSPKAQQIZA";
			// j walks the joined code; the inner loop covers one part and the outer j++ steps over
			// its dash. Only even j are compared, so positions 0, 2, 6, 8, 10, 12, 16 and 18 must
			// match.
			int j=0;
			for (int i = 0; i < 4; i++)
			{
				for (int x = 0; x < 4; x++)
				{
					if (j%2 == 0)
					{
						if (strSafeKey[j] != strCode[j])
							bReg = false;
					}
					j++;
				}
				j++;
			}
		}
		// The settings flag is written either way, so a failed check also clears an earlier
		// registration.
		if (bReg == true)
		{
			GlobalInst.settings.bRegistered = true;
			if (bShowMsg) MessageBox.Show("ValleNix for Windows successfully registered, thankyou.","Registered",MessageBoxButtons.OK);
			return true;
		}
		else
		{
			GlobalInst.settings.bRegistered = false;
			if (bShowMsg) MessageBox.Show("Please check you registration code.","Registration Failed.",MessageBoxButtons.OK);
			return false;
		}
	}

	/// <summary>
	/// Does nothing when sound is off or no embedded sound has that name, given without its
	/// extension.
	/// </summary>
	public static void PlayGameSound(string str)
	{
		if (GlobalInst.bSound)
		{
			Sound s = GlobalInst.resources.Sounds[str];
			if (s != null) s.Play();
		}
	}

	public static void PlayButtonClick()
	{
		PlayGameSound("smooth_button_click27");
	}

    /// <summary>
    /// Win32 PlaySound flag values, combined with bitwise OR.
    /// </summary>
    [Flags]
    public enum SoundFlags
    {
        SND_SYNC = 0x0000,  // play synchronously (default) 
        SND_ASYNC = 0x0001,  // play asynchronously 
        SND_NODEFAULT = 0x0002,  // silence (!default) if sound not found 
        SND_MEMORY = 0x0004,  // pszSound points to a memory file
        SND_LOOP = 0x0008,  // loop the sound until next sndPlaySound 
        SND_NOSTOP = 0x0010,  // don't stop any currently playing sound 
        SND_NOWAIT = 0x00002000, // don't wait if the driver is busy 
        SND_ALIAS = 0x00010000, // name is a registry alias 
        SND_ALIAS_ID = 0x00110000, // alias is a predefined ID
        SND_FILENAME = 0x00020000, // name is file name 
        SND_RESOURCE = 0x00040004  // name is resource name or atom 
    } 


	}
}
