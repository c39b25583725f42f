/*
 * Gates the game on a serial key bound to the machine. keytest loads the accepted encoded keys
 * from an embedded resource, then checks the key file in the application data folder. If that
 * fails, it shows the SerialCode form up to three times, stores the entered code interleaved with
 * a system ID and shifted per character, and checks again. A check reverses the shift, splits the
 * interleaved characters, requires the current system ID inside the stored one, and looks up the
 * twice-shifted key in the list. encryptedStrings must be loaded by keytest before any check runs.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
namespace LostEmpire
{
    static class ProtectionSystem
    {

        [DllImport
        ("Kernel32.dll", CharSet=CharSet.Auto,SetLastError=true)]
        static extern bool GetVolumeInformation
        (string RootPathName, StringBuilder VolumeNameBuffer,int VolumeNameSize,
             out UInt64 VolumeSerialNumber,out UInt32 MaximumComponentLength,
             out UInt32 FileSystemFlags, 
            StringBuilder FileSystemNameBuffer,int nFileSystemNameSize);
        

        private const string regfile = "file.raf";

        public static string testProtection()
        {
            UInt64 serial = 0;
            UInt32 temp, temp1;
            // Only the serial is wanted, so the name buffers are null with size 0; the return
            // value is ignored, which leaves serial at 0 if the call fails.
            GetVolumeInformation("c:\\", null, 0, out serial, out temp,out temp1,null,0);
            UInt64 intTemp = serial;
            // The XOR result is returned as a decimal string.
            intTemp = intTemp^(0xFEDEABE);
            string volumeSerial2 = intTemp.ToString();
            return volumeSerial2;
        }

        /// <summary>
        /// Returns the systemid in order to protect against hacks.
        /// Should ''never'' return the same string's if on different computer.
        /// </summary>
        private static string getSystemID()
        {
            // The length sum picks one of four formats. For example, 4 processors, major version
            // 10, "Win32NT" (7), a machine name of 5, a user of 4, a directory of 10 and a domain
            // of 5 sum to 45; 45 % 4 = 1 gives domain\4/machine. Because the current directory and
            // user feed in, changing either can change the ID.
            int totalLengthOfString = (Environment.ProcessorCount + Environment.OSVersion.Version.Major
                + Environment.OSVersion.Platform.ToString().Length + Environment.MachineName.Length + Environment.UserName.Length + Environment.CurrentDirectory.Length + Environment.UserDomainName.Length);
            int mod =totalLengthOfString%4;
            string retval=""; 
            switch (mod)
            {
                case 0:
                    retval = Environment.ProcessorCount + "/" +
                             Environment.MachineName + "/" + Environment.OSVersion.Version.Major;
                    break;
                case 1:
                    retval = Environment.UserDomainName + "\\" + Environment.ProcessorCount + "/" +
                             Environment.MachineName;
                    break;
                case 2:
                    retval = Environment.CurrentDirectory + "/" + Environment.OSVersion.Platform + "-" +
                             Environment.UserDomainName;
                    break;
                case 3:
                    retval = Environment.MachineName + "^" + Environment.UserName + "_" + Environment.UserDomainName;
                    break;
            }
            return retval;
        }

        public static bool keytest()
        {
            encryptedStrings = readerEncryptedKeys();
            // A stored key that already passes skips the prompt entirely.
            if (testRegisteredKey() == true)
            {
                return true;
            }

            for (int i = 0; i < 3; i++)
            {
                // Closing the form without a code ends the check at once with false.
                if (askKey() == false)
                {
                    return false;
                }
                if (testRegisteredKey() == true)
                {
                    return true;
                }
            }
            return false;
        }

        private static bool testRegisteredKey()
        {
            string encrystall = Read("reg");
            if (encrystall != null)
            {
                string cleartext = decrypt(encrystall);
                string systemIDFromKey;
                // The even characters carry the key and the odd ones carry the system ID stored
                // with it.
                string removedSystemInfoKey = removeSystemInfoFromKey(cleartext, out systemIDFromKey);
                if (verifyKey(removedSystemInfoKey, systemIDFromKey) == true)
                {
                    return true;
                }
            }
            return false;
        }

        private static string addSystemInfoToKey(string key)
        {

            string systemid = getSystemID();

            char[] systemidchars = systemid.ToCharArray();
            char[] keychars = key.ToCharArray();

            StringBuilder bld = new StringBuilder();

            int longestlength;
            if (systemidchars.Length > keychars.Length)
            {
                longestlength = systemidchars.Length;
            }
            else
            {
                longestlength = keychars.Length;
            }

            // Interleaves key and system ID one character at a time, key first, padding the
            // shorter with characters from modInitiate.Random.Next(50) + 50. Key "AB" and ID "xyz"
            // give A, x, B, y, a padding character, z, so the length is twice the longer input.
            for (int i = 0; i < longestlength; i++)
            {
                char tempkey;
                if (i < keychars.Length)
                {
                    tempkey = keychars[i];
                }
                else
                {
                    tempkey = ((char)(((modInitiate.Random.Next(50)) + 50)));
                }
                bld.Append(tempkey);
                char tempsystem;
                if (i < systemidchars.Length)
                {
                    tempsystem = systemidchars[i];
                }
                else
                {
                    tempsystem = ((char)(((modInitiate.Random.Next(50)) + 50)));
                }
                bld.Append(tempsystem);
            }
            return bld.ToString();
        }

        private static string removeSystemInfoFromKey(string key, out string systemIDFromKey)
        {
            StringBuilder bld = new StringBuilder();
            StringBuilder systemIDBuilder = new StringBuilder();
            string tryChars = key;
            char[] keychars = tryChars.ToCharArray();
            // Under 58 characters, both results are empty strings.
            if (keychars.Length < 58)
            {
                systemIDFromKey = "";
                return "";
            }
            // Even indexes 0 through 56 give the 29 key characters, and every odd index goes to
            // the ID part, random padding included, which is why verifyKey tests with Contains.
            for (int i = 0; i < 58; i += 2)
            {
                bld.Append(keychars[i]);
            }
            for (int i = 1; i < keychars.Length; i += 2)
            {
                systemIDBuilder.Append(keychars[i]);
            }
            systemIDFromKey = systemIDBuilder.ToString();
            return bld.ToString();
        }



        private static bool askKey()
        {
            SerialCode serialCodeFOrm = new SerialCode();
        serialCodeFOrm.returnerdata+=new SerialCode.returner(serialCodeFOrm_returnerdata);
        // Application.Run blocks until the form closes, and the returnerdata handler stores the
        // entered code meanwhile.
        Application.Run(serialCodeFOrm);
        if (enteredSerialCode == null)
        {
            return false;
        }
        string keywithsystem = addSystemInfoToKey(enteredSerialCode);
        string crypted = encrypt(keywithsystem);
        // The code is saved before it is verified; keytest checks it on its next testRegisteredKey
        // call.
        write("reg", crypted);
        return true;
    }

        private static string enteredSerialCode;
        private static void serialCodeFOrm_returnerdata(string data)
        {
            enteredSerialCode = data;
        }

        private static bool verifyKey(string key, string systemIDFromKey)
        {
        if (systemIDFromKey == null)
        {
            return false;
        }
        if (systemIDFromKey.Contains(getSystemID()) == false)
        {
            return false;
        }
        // Trim removes dashes only at the ends, not inside the key.
        key = key.Trim('-');
        // Stored list entries are keys shifted twice, so the cleartext key is shifted twice and
        // must match a line exactly.
        string temp = encrypt(encrypt(key));
        if (encryptedStrings.Contains(temp))
        {
            return true;
        }
        return false;

    }

        private static List<String> encryptedStrings;

        private static List<string> readerEncryptedKeys()
        {
        Assembly currentAssembly = Assembly.GetExecutingAssembly();

        Stream debugstream;
        debugstream = currentAssembly.GetManifestResourceStream("LostEmpire.encryptstrings.reg");
        // Each line of the resource becomes one accepted entry.
        StreamReader traceReader = new StreamReader(debugstream);
        string str;
        List<String> encryptedStrings = new List<string>();
        while ((str = traceReader.ReadLine()) != null)
        {
            encryptedStrings.Add(str);
        }
        traceReader.Close();
        return encryptedStrings;
    }

        private static string encrypt(string code)
        {
        char[] chars = code.ToCharArray();

        for (int i = 0; i < chars.Length; i++)
        {
            // The byte cast keeps the low 8 bits, then the left shift by 2 multiplies by 4: 'A'
            // (65) becomes 260, and decrypt's right shift gives 65 back.
            int temp = ((byte)chars[i]) << 2;
            chars[i] = ((char)(temp));
        }
        return new string(chars);
    }

        private static string decrypt(string code)
        {
        char[] chars = code.ToCharArray();

        for (int i = 0; i < chars.Length; i++)
        {
            int temp = chars[i];
            chars[i] = ((char)(temp >> 2));
        }
        return new string(chars);
    }


        /// <summary>
        /// Writing a key
        /// </summary>
        public static void write(string keyName, string code)
        {
        string fullpath = GameData.getApplicationDataFolder()+regfile;
        // File.OpenWrite does not truncate an existing file, but WriteLine ends the code with a
        // newline, so Read's first line is the code just written.
        FileStream file = File.OpenWrite(
            fullpath);
        StreamWriter stream = new StreamWriter(file);
        stream.WriteLine(code);
        stream.Flush();
        file.Close();

    }

        /// <summary>
        /// Reads a key
        /// </summary>
        public static string Read(string KeyName)
        {
        string fullpath = GameData.getApplicationDataFolder()+regfile;
        // A missing file or any read error yields null, which testRegisteredKey treats as no key.
        if (File.Exists(fullpath) == true)
        {
            try
            {
                FileStream file = File.OpenRead(fullpath);
                StreamReader stream = new StreamReader(file);
                string temp = stream.ReadLine();
                stream.Close();
                return temp;
            }
            catch { }
        }
        return null;
    }


    }
}
