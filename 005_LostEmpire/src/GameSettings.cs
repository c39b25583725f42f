/*
 * Keeps the graphics, audio and network settings in three static fields and moves them between
 * those fields and XML files in the application data folder. LoadSettings fills all three, falling
 * back to each type's Default when a file is missing or fails to deserialize. StoreSettings writes
 * back only the audio and graphics files, so network values are read here but never saved. The
 * settings classes expose public fields, which is what XmlSerializer reads and writes, and the two
 * indexer structs let enum values address arrays.
 */
namespace LostEmpire
{
    using Microsoft.DirectX.Direct3D;
    using System;
    using System.IO;
    using System.Xml.Serialization;

    internal static class GameSettings
    {
        public static GraphicsSetting GFXSetting;
        public static SoundSetting AudioSetting;
        public static NetworkSetting NetSetting;

        public static void LoadSettings()
        {
            // A missing file is not an error; the default is used without touching the disk.
            if (!File.Exists(getGfxSettingsFile()))
            {
                GFXSetting = GraphicsSetting.Default;
            }
            else
            {
                try
                {
                    using (FileStream stream = new FileStream(getGfxSettingsFile(), FileMode.Open))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(GraphicsSetting));
                        GFXSetting = (GraphicsSetting)ser.Deserialize(stream);
                        stream.Close();
                    }
                }
                catch (Exception)
                {
                    // Any read or parse failure, such as a malformed or partly written file, also
                    // yields the default instead of propagating.
                    GFXSetting = GraphicsSetting.Default;
                }
            }

            if (!File.Exists(getAudioSettingsFile()))
            {
                AudioSetting = SoundSetting.Default;
            }
            else
            {
                try
                {
                    using (FileStream stream = new FileStream(getAudioSettingsFile(), FileMode.Open))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(SoundSetting));
                        AudioSetting = (SoundSetting)ser.Deserialize(stream);
                        stream.Close();
                    }
                }
                catch (Exception)
                {
                    AudioSetting = SoundSetting.Default;
                }
            }

            // The lobby (master) server the game browser asks for games and an internet server
            // registers with; without the file, the studio's.
            NetSetting = NetworkSetting.Default;
            // Unlike the other two files, a missing file here is handled by the same catch, since
            // NetSetting already holds the default before the open is tried.
            try
            {
                using (FileStream stream = new FileStream(GameData.getApplicationDataFolder() + "NetworkSettings.ini", FileMode.Open))
                    NetSetting = (NetworkSetting)new XmlSerializer(typeof(NetworkSetting)).Deserialize(stream);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Paths are built by plain concatenation, so the folder string is expected to end in a
        /// separator for these files to land inside it.
        /// </summary>
        private static string getGfxSettingsFile()
        {
            return GameData.getApplicationDataFolder() + "GFXSettings.ini";
        }

        private static string getAudioSettingsFile()
        {
            return GameData.getApplicationDataFolder() + "SoundSettings.ini";
        }

        public static void StoreSettings()
        {
            StoreAudioSettings();
            StoreGraphicsSettings();
        }

        /// <summary>
        /// FileMode.Create truncates an existing file or creates a new one, so each call replaces
        /// the whole file with the current AudioSetting.
        /// </summary>
        public static void StoreAudioSettings()
        {
            FileStream FS = new FileStream(getAudioSettingsFile(), FileMode.Create);
            XmlSerializer ser = new XmlSerializer(typeof(SoundSetting));
            ser.Serialize(FS, AudioSetting);
            FS.Close();
        }

        public static void StoreGraphicsSettings()
        {
            FileStream FS = new FileStream(getGfxSettingsFile(), FileMode.Create);
            XmlSerializer ser = new XmlSerializer(typeof(GraphicsSetting));
            ser.Serialize(FS, GFXSetting);
            FS.Close();
        }
    }

    /// <summary>
    /// Maps enum values to array positions by their integer value, for use as ConfigArray indexers.
    /// </summary>
    internal struct TextureFilterIndexer : IIndexer<TextureFilterQuality>
    {
        public int Index(TextureFilterQuality a) { return (int)a; }
    }

    internal struct QuialityIndexer : IIndexer<Quality>
    {
        public int Index(Quality a) { return (int)a; }
    }

    [Serializable]
    public class GraphicsSetting
    {
        public int Width;
        public int Height;
        public bool FullScreen;
        public MultiSampleType Antialias;
        public TextureFilterQuality TextureFilter;

        public bool Bloom;
        public bool ThrustersOnStarmap;
        public bool ThrustersInBattleview;
        public bool BattleviewEnveiroment;
        public Quality NebuleaDensity;
        public Quality PlanetDistance;
        public Quality LightQuality;
        public Quality TextureQuality;

        /// <summary>
        /// Treats any aspect ratio of at least 3:2 as wide: 1024x768 gives 1.33 and is not wide,
        /// while 1440x900 gives 1.6 and 1920x1080 gives 1.78, both wide. A Height of zero divides
        /// by zero in float, giving infinity or NaN rather than an exception.
        /// </summary>
        public bool IsWideScreen
        {
            get
            {
                return (float)Width / (float)Height >= 3.0f / 2.0f;
            }
        }

        /// <summary>
        /// Builds a new instance on every read, so changing the returned object never alters later
        /// defaults.
        /// </summary>
        public static GraphicsSetting Default
        {
            get
            {
                var result = new GraphicsSetting();
                result.Width = 1024;
                result.Height = 768;
                result.Antialias = MultiSampleType.None;
                result.TextureFilter = TextureFilterQuality.Billinear;
                result.FullScreen = true;
                result.Bloom = false;                
                result.ThrustersOnStarmap = false;
                result.ThrustersInBattleview = true;
                result.BattleviewEnveiroment = true;

                result.LightQuality = Quality.Medium;
                result.NebuleaDensity = Quality.High;
                result.PlanetDistance = Quality.High;
                result.TextureQuality = Quality.Medium;
                return result;
            }
        }
    }

    [Serializable]
    public class SoundSetting
    {
        public bool MusicOn;
        public bool BattleViewEffectsOn;
        public bool BattleViewAmbientOn;
        public bool InterfaceOn;
        public float MusicVolume;
        public float BattleViewEffectsVolume;
        public float BattleViewAmbientVolume;
        public float InterfaceVolume;

        /// <summary>
        /// Each read returns a fresh object with all four channels on at volume 1.0.
        /// </summary>
        public static SoundSetting Default
        {
            get
            {
                var result = new SoundSetting();
                result.MusicOn = true;
                result.BattleViewEffectsOn = true;
                result.BattleViewAmbientOn = true;
                result.InterfaceOn = true;
                result.MusicVolume = 1.0f;
                result.BattleViewEffectsVolume = 1.0f;
                result.BattleViewAmbientVolume = 1.0f;
                result.InterfaceVolume = 1.0f;
                return result;
            }
        }
    }

    [Serializable]
    public class NetworkSetting
    {
        public string LobbyServerAdress;
        public ushort LobbyServerPort;

        /// <summary>
        /// The defaults come from values on NetworkManager, placed into a new object on each read.
        /// </summary>
        public static NetworkSetting Default
        {
            get
            {
                var result = new NetworkSetting();
                result.LobbyServerAdress = Network.NetworkManager.lobbyServerAdress;
                result.LobbyServerPort = Network.NetworkManager.lobbyServerPort;
                return result;
            }
        }
    }
}
