using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Diagnostics;
using System.Windows.Forms;
using Pollux.MDXEngine;
using LostEmpire.Network;


namespace LostEmpire
{
    public static class Program
    {
        public static Version programVersion;
        public static String programAssemblyName;
        private static Framework framework;
        internal static CursorHandler cursorHandler;


        private static String splash;
        /// <summary>
        /// Stores the splash string and runs Main with an empty argument array, so the device
        /// override in Main's switch never applies on this path.
        /// </summary>
        public static void StartWithSplash(String splashString)
        {
            splash = splashString;
            Main(new string[0] { });
        }


        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.ControlAppDomain)]
        static internal void Main(String[] args)
        {
            // Sets up logging and sends console output to console.log in the documents folder. It
            // then checks a named mutex and reads the language from the first line of
            // Configuration\lang.txt. After that it registers both unhandled-exception handlers,
            // creates the network manager, and configures the Framework window and Direct3D device
            // from the stored graphics settings. Finally it starts the sound system and runs the
            // frame loop, and once the loop returns it puts the original console writer back.
            GameData.InitializeLogSystem();

            // redirect console output
            FileStream logStream = null;
            TextWriter stdConsoleOut = null;
            // Keeps the original writer so that it can be put back after the frame loop ends.
            TextWriter tmp = Console.Out;
            try
            {
                // If the log file cannot be created, the empty catch leaves output on the original
                // console and stdConsoleOut stays null.
                logStream = new FileStream(GameData.getApplicationDocumentFolder() + @"\console.log", FileMode.Create, FileAccess.Write);
                stdConsoleOut = new StreamWriter(logStream);
                // set the output
                Console.SetOut(stdConsoleOut);
            }
            catch
            {
            }
            // protection check
            bool x = false;
            // The out flag is true when this call created the mutex itself; its name comes from
            // ProtectionSystem.testProtection().
            Mutex mutex = new Mutex(false, ProtectionSystem.testProtection(), out x);
            if (x)
            {
                // Stop execution if the named mutex did not exist yet
                return;
            }

            // reading language setting
            try
            {
                StreamReader SR = File.OpenText("Configuration\\lang.txt");
                String StrLine = SR.ReadLine();
                GameData.Language = StrLine;
            }
            catch (Exception)
            {
                // Used for any failure, such as a missing file or a folder that cannot be read.
                GameData.Language = "EN_UK";
            }

            // event fired when unhandled exception occurs
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(
                CurrentDomain_UnhandledException);
            // The two handlers cover exceptions raised on Windows Forms UI threads and exceptions
            // that no code catches elsewhere, and both write to the same log.
            System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            programVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            programAssemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            GameEventsManager.Instance.RaiseEvent(GameEvents.request_writeMainLog, "Program: " + programAssemblyName);
            GameEventsManager.Instance.RaiseEvent(GameEvents.request_writeMainLog, "Version: " + programVersion.ToString());

            // initialize network manager
            GameData.networkManager = new NetworkManager();

            using (Framework frm = new Framework())
            {
                framework = frm;
                cursorHandler = new CursorHandler(frm);
                frm.Icon = new System.Drawing.Icon("Content\\AppIcons\\Icon.ico");
                frm.FormBorderStyle = FormBorderStyle.FixedSingle;
                frm.ShowIcon = true;
                GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "Log System INitialized");
                // Set cultureinfo
                CultureSetting.setCultureInfoOnCurrentThread();

                GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "SetCultureInfo");

                LostEmpire.NewForms.Presentation graphicsGameState = null;
                graphicsGameState = new LostEmpire.NewForms.Presentation(frm, true);

                // Load Settings           
                GameSettings.LoadSettings();
                // Settings are written back right after they are loaded.
                GameSettings.StoreSettings();
                GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "Settings");

                cursorHandler.setCursor(CursorHandler.cursorTypes.standard);
                // Set up our device settings structure to select Device
                DeviceSettings ds = new DeviceSettings();
                // These are the default device flags, and the command-line check below can change
                // the adapter and device type.
                ds.BehaviorFlags = CreateFlags.HardwareVertexProcessing | CreateFlags.MultiThreaded;
                ds.DeviceType = DeviceType.Hardware;


                // check for console command to overwrite rendering device types
                if (args.Length > 0)
                {
                    switch (args[0])
                    {
                        // activate NVIDIA PerfHUD rendering
                        case "nvperfHUD":
                            // Picks the adapter after the default one and switches to the
                            // Reference device type.
                            ds.AdapterOrdinal = (uint)(Manager.Adapters.Default.Adapter + 1);
                            ds.DeviceType = DeviceType.Reference;
                            break;
                    }
                }

                // Define presentation parameters
                PresentParameters p = new PresentParameters();
                p.BackBufferFormat = Format.X8R8G8B8;
                // The back buffer takes the resolution stored in the loaded settings, so
                // LoadSettings has to run before this.
                p.BackBufferWidth = GameSettings.GFXSetting.Width;
                p.BackBufferHeight = GameSettings.GFXSetting.Height;
                p.DeviceWindow = frm;
                p.EnableAutoDepthStencil = false;
                p.PresentFlag = PresentFlag.Video;
                p.PresentationInterval = PresentInterval.One;
                p.SwapEffect = SwapEffect.Discard;
                p.MultiSample = MultiSampleType.None;

                // Sets a window handle only in windowed mode and passes null in full screen,
                // replacing the earlier DeviceWindow assignment.
                p.Windowed = !GameSettings.GFXSetting.FullScreen;
                if (p.Windowed)
                    p.DeviceWindow = frm;
                else
                    p.DeviceWindow = null;

                // Set the Devicesetting structure to use these
                ds.PresentParameters = p;

                // Initialize device with parameters
                SoundSystem.init();

                // The device is created from ds here, and graphicsGameState is handed over as the
                // starting presentation.
                frm.Initialize(ds, "Lost Empire - Immortals", graphicsGameState);
                // Run app
                frm.Run();
               
                // Puts the original writer back before flushing and closing the log writer, so
                // nothing writes to the closed stream afterwards.
                Console.SetOut(tmp);
                if (stdConsoleOut != null)
                {
                    stdConsoleOut.Flush();
                    stdConsoleOut.Close();
                }
            }

        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Exception ex = e.Exception;
            WriteExceptionToLog(ex);
        }

        static void CurrentDomain_UnhandledException(object sender,
            UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;
            WriteExceptionToLog(ex);
        }

        /// <summary>
        /// Logs the current thread's name, then the exception's message and stack trace, then only
        /// the message of the inner exception. A null exception is skipped, and an unnamed thread
        /// gives an empty name.
        /// </summary>
        private static void WriteExceptionToLog(Exception ex)
        {
            if (ex == null)
                return;

            String IE = "";
            if (ex.InnerException != null)
                IE = ex.InnerException.Message;
            String tn = System.Threading.Thread.CurrentThread.Name;
            String seMSG = "";

            seMSG = "!Error! Message:" + ex.Message + " Stack:" + ex.StackTrace;
            GameData.LogSystem.Write("threadName: " + tn);
            GameData.LogSystem.Write(seMSG);
            GameData.LogSystem.Write("InnerException: " + IE);
        }


    }

}
