using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using TradosStudio;
using Xunit;

// Each session serves the one pipe address, and the plug-ins' statics are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RennoDex.Xbench.Agent.Tests
{
    /// <summary>
    /// The Studio stand-in with one plug-in loaded and started, as README starts it, on a thread of
    /// its own. Each dialog that comes up is answered with the next answer given, or OK. Xbench is
    /// recorded as a script that notes the project it is started on.
    /// </summary>
    public sealed class StudioSession : IDisposable
    {
        public static readonly TheoryData<string> Plugins = new TheoryData<string> { "001", "002" };
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string Sample = Path.GetFullPath(Path.Combine(Bin, "../../../../sample")) + "/";

        static readonly string XbenchStarted = Path.Combine(Path.GetTempPath(), "xbench-test-started");
        readonly RegistryKey mXbenchKey = Registry.CurrentUser.CreateSubKey(@"Software\Xbench");
        readonly object[] mSavedSettings;
        readonly Queue<string> mAnswers = new Queue<string>();
        readonly System.Windows.Forms.Timer mDialogWatch = new System.Windows.Forms.Timer { Interval = 50 };
        readonly Studio mStudio;
        string mShown;

        public StudioSession(string aPlugin, params string[] aProjectFiles)
        {
            mSavedSettings = new[] { mXbenchKey.GetValue("ExecutablePath"), mXbenchKey.GetValue("ProjectTemplate") };
            string lXbench = XbenchStarted + ".sh";
            File.WriteAllText(lXbench, "#!/bin/sh\necho \"$1\" > " + XbenchStarted + "\n");
            Process.Start("chmod", "+x " + lXbench).WaitForExit();
            mXbenchKey.SetValue("ExecutablePath", lXbench);
            mXbenchKey.DeleteValue("ProjectTemplate", false);

            // The plug-in as its build leaves it: <part>_RennoDexXbenchAgent/bin/<configuration>/net48.
            string lPlugin = Bin.Replace(Path.Combine("tests", "bin"), Path.Combine(aPlugin + "_RennoDexXbenchAgent", "bin")) + "/" + aPlugin + "_RennoDexXbenchAgent.dll";
            mStudio = new Studio(lPlugin, aProjectFiles.Length > 0 ? aProjectFiles : new[] { Sample + "Sample.project" });
            // As on a fresh start of Studio, no action has captured the UI scheduler yet.
            Assembly.LoadFrom(lPlugin).GetType("RennoDex.Xbench.Agent.SegmentPositioner").GetField("_uiContext").SetValue(null, null);
            mDialogWatch.Tick += (s, e) =>
            {
                string lDialogs = mStudio.DescribeNewDialogs();
                mShown += lDialogs;
                if (lDialogs != "")
                    foreach (string lAnswer in (mAnswers.Count > 0 ? mAnswers.Dequeue() : "click OK").Split(';'))
                        mStudio.Command(lAnswer);
            };
            mDialogWatch.Start();
            mStudio.Start();
        }

        /// <summary>
        /// Runs aBody on the tests' UI thread. There is one, as in Studio: under Mono, Windows
        /// Forms' synchronization context posts to the thread that first made one.
        /// </summary>
        public static void OnUiThread(Action aBody)
        {
            Exception lError = null;
            using (var lDone = new ManualResetEventSlim())
            {
                UiWork.Add(() =>
                {
                    try { aBody(); }
                    catch (Exception e) { lError = e; }
                    lDone.Set();
                });
                lDone.Wait();
            }
            if (lError != null)
                ExceptionDispatchInfo.Capture(lError).Throw();
        }

        static readonly BlockingCollection<Action> UiWork = StartUiThread();

        static BlockingCollection<Action> StartUiThread()
        {
            var lWork = new BlockingCollection<Action>();
            var lThread = new Thread(() =>
            {
                foreach (Action lBody in lWork.GetConsumingEnumerable())
                    lBody();
            }) { IsBackground = true };
            lThread.SetApartmentState(ApartmentState.STA);
            lThread.Start();
            return lWork;
        }

        /// <summary>
        /// Types aCommand; returns the dialogs that came up, then what the command printed.
        /// </summary>
        public string Run(string aCommand, params string[] aAnswers)
        {
            File.Delete(XbenchStarted);
            foreach (string lAnswer in aAnswers)
                mAnswers.Enqueue(lAnswer);
            mShown = "";
            string lResult = mStudio.Command(aCommand);
            return mShown + lResult;
        }

        /// <summary>
        /// Sends aRequest as Xbench's Edit Source does, with the Xbench stand-in; returns the dialogs
        /// that came up, then the reply.
        /// </summary>
        public string Send(string aRequest, params string[] aAnswers)
        {
            foreach (string lAnswer in aAnswers)
                mAnswers.Enqueue(lAnswer);
            mShown = "";
            var lXbench = Process.Start(new ProcessStartInfo(Path.Combine(Bin, "Xbench.exe"), "--send \"" + aRequest + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            Task<string> lReply = lXbench.StandardOutput.ReadToEndAsync();
            // The editor's work is queued to this thread's scheduler: it runs while the loop is pumped.
            for (int i = 0; !lReply.IsCompleted || i < 10; i += lReply.IsCompleted ? 1 : 0)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return mShown + lReply.Result.Trim();
        }

        /// <summary>
        /// The files of the Xbench project that Xbench was started on, as LANGUAGE/NAME, or null
        /// when Xbench was not started.
        /// </summary>
        public string[] XbenchProjectFiles(out XDocument aXbenchProject)
        {
            aXbenchProject = null;
            for (int i = 0; i < 40 && !(File.Exists(XbenchStarted) && File.ReadAllText(XbenchStarted).EndsWith("\n")); i++)
                Thread.Sleep(50);
            if (!File.Exists(XbenchStarted))
                return null;
            aXbenchProject = XDocument.Load(File.ReadAllText(XbenchStarted).Trim());
            return aXbenchProject.Root.Element("Files").Elements("File").Select(f => (string)f.Attribute("Path"))
                .Select(p => Path.GetFileName(Path.GetDirectoryName(p)) + "/" + Path.GetFileName(p)).ToArray();
        }

        public string[] XbenchProjectFiles() => XbenchProjectFiles(out XDocument lXbenchProject);

        public void SetXbenchSetting(string aName, string aValue)
        {
            if (aValue == null)
                mXbenchKey.DeleteValue(aName, false);
            else
                mXbenchKey.SetValue(aName, aValue);
        }

        /// <summary>
        /// A project file of the stand-in's, in the temporary folder, with these lines.
        /// </summary>
        public static string WriteProject(string aName, params string[] aLines)
        {
            string lPath = Path.Combine(Path.GetTempPath(), aName + ".project");
            File.WriteAllLines(lPath, new[] { "name " + aName, "source en-US" }.Concat(aLines));
            return lPath;
        }

        public void Dispose()
        {
            mStudio.Command("quit");
            mDialogWatch.Dispose();
            SetXbenchSetting("ExecutablePath", (string)mSavedSettings[0]);
            SetXbenchSetting("ProjectTemplate", (string)mSavedSettings[1]);
        }
    }
}
