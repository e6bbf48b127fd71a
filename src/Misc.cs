/*
 * Static helpers for formatting byte counts, round-tripping UTF-8 text through Base64, producing
 * lowercase hex MD5 and HMAC-MD5 digests, listing local IPv4 addresses, and checking user names
 * and e-mail addresses. The methods share no state, so they can be called in any order.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Collections.Generic;

namespace quickSMTP
{
    class Misc
    {
        [DllImport("Shlwapi.dll", EntryPoint = "StrFormatByteSize", SetLastError = false, CharSet = CharSet.Auto)]
        public static extern long StrFormatByteSize(
        long fileSize,
        [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer,
        int bufferSize);

        /// <summary>
        /// Units switch only when size is strictly above a threshold, and integer division
        /// truncates. So 1536 becomes 1 with "KB", while exactly 1024 stays 1024 with "b".
        /// </summary>
        public void formatSize(ref long size, ref string suffix)
        {
            suffix = "b";
            if (size > 1073741824)
            {
                suffix = "GB";
                size = size / 1024 / 1024 / 1024;
            }
            else if (size > 1048576)
            {
                suffix = "MB";
                size = size / 1024 / 1024;
            }
            else if (size > 1024)
            {
                suffix = "KB";
                size = size / 1024;
            }
        }

        public static string formatSize(long size)
        {
            StringBuilder sb = new StringBuilder(1000);
            // The native call writes into the builder, bounded by its capacity of 1000.
            StrFormatByteSize(size, sb, sb.Capacity);
            // Any "bytes" in the formatted text is shortened to "b".
            return sb.ToString().Replace("bytes", "b");
        }

        public static string base64encode(string s)
        {
            byte[] ba = Encoding.UTF8.GetBytes(s);
            return Convert.ToBase64String(ba);
        }

        public static string base64decode(string s)
        {
            byte[] ba;
            try
            {
                ba = Convert.FromBase64String(s);
            }
            catch
            {
                return null;
            }
            return Encoding.UTF8.GetString(ba);
        }

        public static string getHMAC(string message, string secret)
        {
            // ASCII encoding turns non-ASCII characters into '?', so secrets or messages that
            // differ only in such characters give the same digest.
            HMACMD5 hmac = new HMACMD5(System.Text.Encoding.ASCII.GetBytes(secret));
            byte[] message_bytes = System.Text.Encoding.ASCII.GetBytes(message);
            byte[] signature = hmac.ComputeHash(message_bytes);
            string output = "";
            // Each of the 16 digest bytes becomes two hex digits, giving 32 lowercase characters
            // after ToLower.
            for (int i = 0; i < signature.Length; i++)
                output += signature[i].ToString("X2");
            return output.ToLower();
        }

        public static string getMD5(string t)
        {
            MD5 md5 = MD5.Create();
            byte[] message_bytes = System.Text.Encoding.ASCII.GetBytes(t);
            byte[] hash = md5.ComputeHash(message_bytes);
            string output = "";
            for (int i = 0; i < hash.Length; i++)
                output += hash[i].ToString("X2");
            return output.ToLower();
        }

        public static string[] getNetworkInterfaces()
        {
            List<string> ret = new List<string>();
            NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            IPInterfaceProperties properties;
            foreach (NetworkInterface n in networkInterfaces)
            {
                properties = n.GetIPProperties();
                foreach (UnicastIPAddressInformation uipi in properties.UnicastAddresses)
                {
                    // "InterNetwork" is the IPv4 family, so IPv6 addresses are skipped. Interfaces
                    // are not filtered by status or type, so loopback and down interfaces still
                    // contribute.
                    if (uipi.Address.AddressFamily.ToString() == "InterNetwork")
                    {
                        ret.Add(uipi.Address.ToString());
                    }
                }
            }
            return ret.ToArray();
        }


        public static bool isValidUser(string s)
        {
            // Uppercase letters fail the check, and an empty string passes because the loop never
            // runs.
            string valid = "abcdefghijklmnopqrstuvwxyz1234567890._-";
            for (int p = 0; p < s.Length; p++)
                if (valid.IndexOf(s.Substring(p, 1)) < 0)
                    return false;
            return true;
        }

        public static string extractDomain(string addr)
        {
            string[] sep = addr.Split('@');
            // Exactly one '@' is required, so "a@b@c" gives null, while "user@" gives an empty
            // domain.
            if (sep.Length != 2)
                return null;
            return sep[1];
        }
    }
}
