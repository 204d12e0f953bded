/*
 * Looks up a key in a file of fixed-width, sorted ASCII records by binary search. The constructor
 * opens the file and keeps the stream open until CloseFile. FindRecord converts the lookup to
 * bytes, then steps an index with CalculateBinaryIndex, reading and comparing one record per step
 * through Compare, whose result sits in the shared comp1 field.
 */
using System.IO;
using System.Text;

namespace MinoVia
{
    public class DBTextClass
    {
        private const int GT = 0;
        private const int LT = 1;
        private const int EQ = 2;
        private const int NE = 3;
        FileInfo fp;
        FileStream fs;
        private int numrecords;
        private int keysize;
        private int max, min, dx;
        bool lastindex = false;
        private bool binarykey = false;
        private int comp1;

        public DBTextClass(string fstr, int sze)
        {
            fp = new FileInfo(fstr);
            fs = fp.OpenRead();
            keysize = sze;
            // Integer division: a trailing partial record is never searched.
            numrecords = ((int)fp.Length / sze);
        }

        /// <summary>
        /// Narrows min or max to i according to the previous comparison and moves i halfway toward
        /// the other bound; with comp1 NE, as on the first pass, i stays at the midpoint. When the
        /// gap is one or less it takes one last step and sets lastindex so the loop stops after
        /// that read. Example, five records: i=2, GT makes min=2 and i=3; GT again gives dx=1, i=4
        /// and lastindex.
        /// </summary>
        private void CalculateBinaryIndex(ref int i)
        {
            if (comp1 == GT)
            {
                min = i;
                dx = max - i;
                if (dx <= 1 && !lastindex)
                {
                    if (dx == 1) i++;
                    lastindex = true;
                }
                else i += (dx / 2);
            }
            else if (comp1 == LT)
            {
                max = i;
                dx = i - min;
                if (dx <= 1 && !lastindex)
                {
                    if (dx == 1) i--;
                    lastindex = true;
                }
                else i -= (dx / 2);
            }
        }

        public static byte[] StrToByteArray(string str)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        /// <summary>
        /// Returns 0 on a match and -1 otherwise, not the record's position.
        /// </summary>
        public int FindRecord(string sLookup)
        {
            byte[] Lookup = StrToByteArray(sLookup);

            int i=(numrecords-1) / 2;
            byte[] buf;

            if (numrecords == 0) return -1;
            else if (numrecords == 1)
            {
                fs.Seek(0L, SeekOrigin.Begin);
                buf = new byte[keysize + 1];
                fs.Read(buf, 0, keysize);
                buf[keysize] = 0;
                comp1 = Compare(Lookup, buf);
                if (comp1 == EQ) return 0;
                else if (comp1 == GT || comp1 == LT) return -1;
            }
            else
            {
                lastindex = false;
                max = numrecords - 1;
                min = 0;
                comp1 = NE;
                buf = new byte[keysize + 1];
                do
                {
                    CalculateBinaryIndex(ref i);
                    fs.Seek(i * keysize, SeekOrigin.Begin);
                    fs.Read(buf, 0, keysize);
                    buf[keysize] = 0;
                    comp1 = Compare(Lookup, buf);
                } while (comp1 != EQ && !lastindex);
                if (comp1 == EQ) return 0;
                else if (comp1 == GT || comp1 == LT) return -1;
			}
            return -1;
        }

        public void CloseFile()
        {
            fs.Close();
        }

        private int Compare(byte[] str1, byte[] str2)
        {
            int i = 0;
            do
            {
                if (str1[i] > str2[i])
                    return GT;
                else if (str1[i] < str2[i])
                    return LT;
                i++;
            }
            while (i < keysize);

            return EQ;
        }

    }

}//namespace
