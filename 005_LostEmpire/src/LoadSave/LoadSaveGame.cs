/*
 * Saves and loads games as zip archives holding two XML entries: "Info", a SaveGameInfo summary,
 * and "SaveGame", the full StoredGameData. Saving pulls current game state into static data
 * objects and serializes them. Loading finds an entry by name and deserializes it with reader
 * settings that refuse DTDs and external resolution.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ICSharpCode;

namespace LostEmpire.LoadSave
{
    internal static class LoadSaveGame
    {
        /// <summary>
        /// Save refills this object from the game through readDataFromGame, and Load replaces it
        /// with the deserialized result.
        /// </summary>
        private static StoredGameData gameData = new StoredGameData();
        private static SaveGameInfo savegameInfo = new SaveGameInfo();

        public static void Save(String fileName, Boolean autosave)
        {
            // Save(Stream, ...) is given ownership of the file stream and closes it through
            // the zip stream. A save that fails leaves no truncated file behind, and the error
            // goes on to the caller.
            Stream mainStream = File.Create(fileName);
            try
            {
                Save(mainStream, true, autosave);
            }
            catch (Exception)
            {
                mainStream.Close();
                File.Delete(fileName);
                throw;
            }
        }
        public static void Save(Stream mainStream, Boolean closeStream, Boolean autosave)
        {
            try
            {
                using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream mainZipOut = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(mainStream))
                {
                    // Level 2 on SharpZipLib's 0 to 9 scale trades compression for speed.
                    mainZipOut.SetLevel(2);

                    XmlSerializer gameDataSerializer = new System.Xml.Serialization.XmlSerializer(typeof(StoredGameData));
                    XmlSerializer infoSerializer = new XmlSerializer(typeof(SaveGameInfo));
                    gameData.readDataFromGame();
                    savegameInfo.readDataFromGame();
                    if (autosave) savegameInfo.IsAutoSave();
                    // With the zip stream owning mainStream, disposing it at the end of the using
                    // block also closes the underlying stream.
                    mainZipOut.IsStreamOwner = true;
                    // Info is written before SaveGame; the loaders search for each entry by name,
                    // so their order is not relied on.
                    mainZipOut.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("Info"));
                    infoSerializer.Serialize(mainZipOut, savegameInfo);
                    mainZipOut.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("SaveGame"));
                    gameDataSerializer.Serialize(mainZipOut, gameData);
                    // Finish writes the zip directory that readers need to list the entries.
                    mainZipOut.Finish();
                    if (closeStream) mainZipOut.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static StoredGameData Load(String filename)
        {
            Stream mainStream = File.Open(filename, FileMode.Open);
            StoredGameData returnValue = Load(mainStream);
            mainStream.Close();
            return returnValue;
        }

        public static StoredGameData Load(Stream mainStream)
        {
            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream mainZipIn = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(mainStream))
            {
                // The loop below skips entries until one is named "SaveGame"; it ends only on a
                // match.
                XmlSerializer gameDataSerializer = new System.Xml.Serialization.XmlSerializer(typeof(StoredGameData));
                while (mainZipIn.GetNextEntry().Name != "SaveGame");

                using (XmlReader reader = XmlReader.Create(mainZipIn, CreateReaderSettings()))
                {
                    // The loaded object is also kept in the static gameData.
                    gameData = (StoredGameData)gameDataSerializer.Deserialize(reader);
                }

                return gameData;
            }
        }

        public static SaveGameInfo LoadDescription(String filename)
        {
            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream mainZipIn = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.Open(filename, FileMode.Open)))
            {
                XmlSerializer infoSerializer = new System.Xml.Serialization.XmlSerializer(typeof(SaveGameInfo));
                while (mainZipIn.GetNextEntry().Name != "Info");
                using (XmlReader reader = XmlReader.Create(mainZipIn, CreateReaderSettings()))
                {
                    return (SaveGameInfo)infoSerializer.Deserialize(reader);
                }
            }
        }

        private static XmlReaderSettings CreateReaderSettings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are refused, and with no resolver no external entity or schema is fetched while
            // reading.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            // The saves are written indented; the dictionaries read their elements one after the other.
            settings.IgnoreWhitespace = true;
            return settings;
        }
    }
}
