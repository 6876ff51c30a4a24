/*
 * Provides shared application state as static fields, plus helpers for an MD5 hex digest of a
 * salted string and for copying blittable structures to and from byte arrays through unmanaged
 * memory. The two RawDeserialize overloads share one path: the three-argument form calls the
 * four-argument form with matchsize false.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
using System.Runtime.InteropServices;


namespace Tiger
{
    public class Global
    {
        public static string AppName = "Tiger";
        public static TEvent _TEvent = new TEvent();
        public static Instrument MyInstrument = new Instrument();
        public static string FeatureManageLogin = "";
        public static string FeatureManagePassword = "";

        public static ILockableForm FormMain;
        public static IWin32Window Main;
        public static Form MainWindow;

        public static SoftwareLicence SoftwareLicence;

        /// <summary>
        /// The salt is appended to the input and the result is encoded as ASCII, so any non-ASCII
        /// character becomes the encoder's replacement byte before hashing. The 16-byte MD5 digest
        /// is returned as 32 lowercase hex digits with the dashes from BitConverter removed.
        /// </summary>
        public static string Hash(string s, string salt)
        {
            System.Text.Encoder enc = System.Text.Encoding.ASCII.GetEncoder();
            s += salt;
            byte[] buf = new byte[s.Length];
            enc.GetBytes(s.ToCharArray(), 0, s.Length, buf, 0, true);


            MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
            return BitConverter.ToString(x.ComputeHash(buf)).Replace("-", "").ToLower();
        }

        /// <summary>
        /// Copies the marshalled layout of anything into an unmanaged buffer of Marshal.SizeOf
        /// bytes, then copies that buffer into a managed array of the same size.
        /// </summary>
        public static byte[] RawSerialize(object anything)
        {
            int rawsize = Marshal.SizeOf(anything);
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.StructureToPtr(anything, buffer, false);
            byte[] rawdatas = new byte[rawsize];
            Marshal.Copy(buffer, rawdatas, 0, rawsize);
            Marshal.FreeHGlobal(buffer);
            return rawdatas;
        }
        public static object RawDeserialize(byte[] rawData, int position, Type anyType, bool matchsize)
        {
            int rawsize = Marshal.SizeOf(anyType);
            // Returns null instead of throwing when the buffer from position on is shorter than the
            // structure.
            if (rawsize > rawData.Length - position)
                return null;
            // matchsize compares against the whole array, not the bytes after position. For an
            // 8-byte structure read from a 12-byte array at position 4, the first check passes,
            // but with matchsize set this returns null because 8 != 12.
            if (matchsize && rawsize != rawData.Length)
            {
                return null;
            }
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            try
            {
                Marshal.Copy(rawData, position, buffer, rawsize);
                return Marshal.PtrToStructure(buffer, anyType);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        public static object RawDeserialize(byte[] rawData, int position, Type anyType)
        {
            return RawDeserialize(rawData, position, anyType, false);
        }

    }
}
