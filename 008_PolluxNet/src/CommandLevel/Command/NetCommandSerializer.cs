using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace PolluxNet.CommandLevel.Command
{
    /// <summary>
    /// Turns a NetCommand into a password-protected zip holding one entry named COMMAND, and back.
    /// Both ends must use the same formatter and password.
    /// </summary>
    class NetCommandSerializer
    {

         #region  fields

        const String zip_COMMANDSTRING = "COMMAND";
        const String zip_PASSWORD = "ZIP_PASSWORD_PLACEHOLDER";

        private IFormatter serializationFormatter;

#endregion

        #region constructors

        /// <summary>
        /// Defaults to BinaryFormatter, so every command and everything it references must be
        /// marked Serializable.
        /// </summary>
        public NetCommandSerializer()
        {
            serializationFormatter = new BinaryFormatter();
        }

        /// <summary>
        /// Lets the caller supply another formatter; the peer must decode with the same one.
        /// </summary>
        public NetCommandSerializer(IFormatter formatter)
        {
            serializationFormatter = formatter;
        }
        

        #endregion

        #region methods

        public NetCommand deserialize(byte[] data)
        {
            NetCommand resultCommand = null;

            using (MemoryStream stmDeCompr = new MemoryStream(data))
            {
                using (ZipInputStream inStream = new ZipInputStream(stmDeCompr))
                {
                    inStream.Password = zip_PASSWORD;
                    while (inStream.GetNextEntry().Name != zip_COMMANDSTRING) ;
                    resultCommand = (NetCommand)serializationFormatter.Deserialize(inStream);
                }
            }
            return resultCommand;
        }

        public byte[] serialize(NetCommand command)
        {
            byte[] resultData;
            using (MemoryStream stmCompr = new MemoryStream())
            {
                using (ZipOutputStream zipOutputStream = new ZipOutputStream(stmCompr))
                {
                    zipOutputStream.Password = zip_PASSWORD;
                    zipOutputStream.PutNextEntry(new ZipEntry(zip_COMMANDSTRING));
                    serializationFormatter.Serialize(zipOutputStream, command);
                    // Finish writes the zip trailer before the buffer is copied; without it the
                    // bytes are an incomplete archive.
                    zipOutputStream.Finish();
                    resultData = stmCompr.ToArray();
	        }
            }
            return resultData;
        }
        #endregion
    }
}
