// Tests of the two services, started as stubs/ScmHost starts them, in the environment of
// stubs/winenv.sh (run: stubs/winenv.sh DIR xvfb-run -a dotnet test).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using ATSilentUpdater;
using ATSnapper;
using Microsoft.Win32;
using Xunit;

namespace AssetTracker.Tests
{
    // The services share the environment, the registry and static state: one at a time.
    [CollectionDefinition("Services", DisableParallelization = true)]
    public class ServicesCollection { }

    /// <summary>
    /// Each test gets a fresh temporary install directory with assets and snapshots folders, has
    /// the registry's Install_Dir point at it, writes a config.cfg there and starts a service
    /// through ScmHost.Program.Start. It then checks what the service left behind: asset contents,
    /// snapshot folders, touch files and event-log entries. The constructor must run before any
    /// helper, because Asset, Snapshot and Start all write under dir. Start records every service
    /// in started so Dispose stops it even after a failed assertion. Log counts a source's entries
    /// before a start and skips that many afterwards, so only entries from this start are examined.
    /// </summary>
    [Collection("Services")]
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// Found once, when the class is first used, by climbing from the test binary's folder.
        /// </summary>
        internal static readonly string Collector = FindCollector();
        /// <summary>
        /// A new GUID per test instance keeps one test's files away from another's; the base comes
        /// from the "tmp" variable.
        /// </summary>
        readonly string dir = Path.Combine(Environment.GetEnvironmentVariable("tmp"), "servicetest-" + Guid.NewGuid().ToString("N"));
        readonly string assets;
        readonly string snaps;
        /// <summary>
        /// Matches the yyyy.MM.dd folder names that Snapshot takes, such as "2020.01.01", and is
        /// fixed when the test instance is built.
        /// </summary>
        readonly string today = DateTime.Now.ToString("yyyy.MM.dd");
        readonly List<ServiceBase> started = new List<ServiceBase>();

        public ServiceTests()
        {
            assets = Path.Combine(dir, "assets");
            snaps = Path.Combine(dir, "snapshots");
            Directory.CreateDirectory(assets);
            Directory.CreateDirectory(snaps);
            // Start writes config.cfg into this same folder; UnreadableConfigIsLogged points
            // Install_Dir elsewhere to make that file unreadable.
            SetInstallDir(dir);
        }

        public void Dispose()
        {
            // Stops the services in the order they were started, including ones a test never used
            // afterwards.
            foreach (ServiceBase service in started)
            {
                ScmHost.Program.Stop(service);
            }
        }

        // Out-of-date files are collected again, the touch file and the log tell of it.
        [Fact]
        public void SilentUpdaterUpdatesOutOfDateComputersAtStart()
        {
            // With UPDATEDAYS=5, the two 10-day-old files are out of date and the 1-day-old one is
            // not.
            string reachable = Asset("localhost", "<SYSTEM>old<", -10);
            string unknown = Asset("pc-unknown", "<SYSTEM>old<", -10);
            string recent = Asset("pc-recent", "<SYSTEM>old<", -1);
            int before = Log("ATSilentUpdater").Count;

            StartUpdater("5", "False");

            // The update runs after the start returns, so this polls until both old files have
            // been rewritten.
            WaitFor(() => !Read(reachable).Contains("old") && !Read(unknown).Contains("old"));
            Assert.Contains("<OS>", Read(reachable));
            // pc-unknown cannot be reached, so its file gets an error entry in place of collected
            // data.
            Assert.Contains("<SYSTEM.Error>", Read(unknown));
            Assert.Equal("<SYSTEM>old<", Read(recent));
            Assert.True(File.GetLastWriteTime(Path.Combine(assets, ".ATSilentUpdater")) > DateTime.Now.AddMinutes(-1));
            // Single demands exactly one "Tried to update" entry from this start.
            string entry = Log("ATSilentUpdater").Skip(before).Single(e => e.Contains("Tried to update"));
            Assert.Contains("Tried to update 2 assets", entry);
            Assert.Contains("\nlocalhost\n", entry);
            Assert.Contains("\npc-unknown\n", entry);
        }

        /// <summary>
        /// The expected texts keep the service's exact wording, double space and "--" separators.
        /// With 5, localhost (10 days) counts and pc-recent (3 days) does not; with 0, nothing
        /// counts.
        /// </summary>
        [Theory]
        [InlineData("5", "Tried to update 1 assets  computers, which entries were 5 days old.\n--\nlocalhost\n--")]
        [InlineData("0", "Tried to update 0 assets  computers, which entries were 0 days old.\n--\n--")]
        public void OutOfDateMeansOlderThanUpdateDaysAndZeroTurnsItOff(string updateDays, string logged)
        {
            Asset("localhost", "<SYSTEM>old<", -10);
            Asset("pc-recent", "<SYSTEM>old<", -3);
            int before = Log("ATSilentUpdater").Count;

            StartUpdater(updateDays, "False");

            Assert.Contains(Log("ATSilentUpdater").Skip(before), e => e.Contains(logged));
        }

        // USEDIFFUSER=False starts the script itself, True starts wscript.exe with the script;
        // Mono ignores the UserName, Password and Domain given for that path. The password is
        // read as the options stored it, with the '=' padding of its encryption.
        [Theory]
        [InlineData("False")]
        [InlineData("True")]
        public void CollectorRunsDirectlyOrThroughWscript(string useDiffUser)
        {
            string file = Asset("localhost", "<SYSTEM>old<", -10);

            ATSilentUpdaterService updater = (ATSilentUpdaterService)StartUpdater("5", useDiffUser);

            WaitFor(() => Read(file).Contains("<OS>"));
            // The options hold encryptPass("s3cret"), so the service must decode the stored value,
            // padding included, back to the plain text.
            Assert.Equal("s3cret", updater.DIFFUSERPASSPlain);
        }

        [Fact]
        public void ServiceAccountPathSwallowsStartErrors()
        {
            string file = Asset("localhost", "<SYSTEM>old<", -10);
            string path = Environment.GetEnvironmentVariable("PATH");
            // Narrows PATH so the USEDIFFUSER=True start cannot rely on the wider search path; the
            // previous value is kept for the finally block.
            Environment.SetEnvironmentVariable("PATH", "/usr/bin:/bin");
            try
            {
                // Joining the private static autoupdate_Thread waits for the update run to end, so
                // the check below sees its final result.
                StartUpdater("5", "True");
                ((Thread)typeof(ATSilentUpdaterService).GetField("autoupdate_Thread", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Join();
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            // The start error must not reach the test, and the asset stays unchanged.
            Assert.Equal("<SYSTEM>old<", Read(file));
        }

        // Files changed since their newest snapshot go to today's folder.
        [Fact]
        public void SnapperCopiesChangedFilesToTodaysFolderAtStart()
        {
            // "same" matches its snapshot, "changed" differs in memory, and "new" has no snapshot,
            // so only the last two should be copied.
            Snapshot("2020.01.01", "same", "<OS>Debian<");
            Snapshot("2020.01.01", "changed", "<MEM.Physical>1024<");
            Asset("same", "<OS>Debian<", 0);
            Asset("changed", "<MEM.Physical>2048<", 0);
            Asset("new", "<OS>Debian<", 0);
            int before = Log("ATSnapper").Count;

            // HOUR is set to the current hour so the snapshot is due right at start.
            StartSnapper(DateTime.Now.ToString("HH"));

            Assert.Equal(new[] { "changed.AT", "new.AT" }, Snapped());
            Assert.True(File.GetLastWriteTime(Path.Combine(assets, ".ATSnapper")) > DateTime.Now.AddMinutes(-1));
            Assert.Contains(Log("ATSnapper").Skip(before), e => e.Contains("Snapshot " + today + " created"));
        }

        // Only lines of the newest snapshot that the file lacks count, and not those holding an
        // IGNOREENTRIES text.
        [Fact]
        public void ChangeIsTestedAgainstNewestSnapshotLeavingIgnoredEntriesAside()
        {
            // The 2019 copy of "newest" matches the file, but the 2020 one is newer and says
            // Windows, so "newest" has changed.
            Snapshot("2019.01.01", "newest", "<OS>Debian<");
            Snapshot("2020.01.01", "newest", "<OS>Windows<");
            Snapshot("2020.01.01", "ignored", "<OS>Debian<\n<HD.PartitionSize>100<");
            // "ignored" differs only in an IGNOREENTRIES line, and "added" only gains a line, so
            // neither counts as changed.
            Snapshot("2020.01.01", "added", "<OS>Debian<");
            Asset("newest", "<OS>Debian<", 0);
            Asset("ignored", "<OS>Debian<\n<HD.PartitionSize>200<", 0);
            Asset("added", "<OS>Debian<\n<USER>admin<", 0);

            StartSnapper(DateTime.Now.ToString("HH"));

            Assert.Equal(new[] { "newest.AT" }, Snapped());
        }

        [Fact]
        public void SnapperSnapsOnceInEachListedHour()
        {
            string file = Asset("pc1", "<OS>Debian<", 0);
            StartSnapper(DateTime.Now.AddHours(1).ToString("HH"));
            // A start in another hour makes no folder for today.
            Assert.False(Directory.Exists(Path.Combine(snaps, today)));

            ServiceBase snapper = StartSnapper(DateTime.Now.ToString("HH"));
            File.WriteAllText(file, "<OS>Windows<");
            int before = Log("ATSnapper").Count;
            // the ten-minute timer's call, later in the same hour
            typeof(ATSnapperService).GetMethod("createSnapshot", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(snapper, new object[] { null, EventArgs.Empty });

            // The first snapshot of the hour holds; the later edit is neither copied nor logged.
            Assert.Equal("<OS>Debian<", Read(Path.Combine(snaps, today, "pc1.AT")));
            Assert.Equal(before, Log("ATSnapper").Count);
        }

        // The config error is caught and logged; the service still starts, with nothing to do.
        [Theory]
        [InlineData(typeof(ATSilentUpdaterService), "ATSilentUpdater")]
        [InlineData(typeof(ATSnapperService), "ATSnapper")]
        public void UnreadableConfigIsLogged(Type service, string source)
        {
            // No config.cfg exists under this path.
            SetInstallDir(Path.Combine(dir, "missing"));
            int before = Log(source).Count;

            started.Add(ScmHost.Program.Start(service.Assembly.Location, new string[0]));

            // The single new entry must have entry type 1, the value EventLogEntryType uses for
            // errors, and must name the file.
            string entry = Log(source).Skip(before).Single();
            Assert.Contains("EntryType: 1", entry);
            Assert.Contains("config.cfg", entry);
        }

        ServiceBase StartUpdater(string updateDays, string useDiffUser)
        {
            // The password goes in encrypted, as the options store it.
            return Start<ATSilentUpdaterService>("[Common]\nASSETDIRECTORY=" + assets + "\nUPDATEDAYS=" + updateDays +
                "\nUSEDIFFUSER=" + useDiffUser + "\nDIFFUSERPASS=" + global::AssetTracker.InternalConverters.encryptPass("s3cret") +
                "\nPATHVBSCRIPT=" + Collector + "\n");
        }

        ServiceBase StartSnapper(string hour)
        {
            // Sets both IGNOREENTRIES names; the change tests use HD.PartitionSize.
            return Start<ATSnapperService>("[Common]\nASSETDIRECTORY=" + assets + "\nSNAPSHOTDIRECTORY=" + snaps +
                "\n[Snapper]\nHOUR=" + hour + "\nIGNOREENTRIES=HD.PartitionSize,OS.LastBootUpTime\n");
        }

        ServiceBase Start<T>(string config) where T : ServiceBase
        {
            File.WriteAllText(Path.Combine(dir, "config.cfg"), config);
            // The service starts with no arguments, so its behaviour comes from config.cfg alone.
            ServiceBase service = ScmHost.Program.Start(typeof(T).Assembly.Location, new string[0]);
            started.Add(service);
            return service;
        }

        static void SetInstallDir(string installDir)
        {
            // CreateSubKey opens the key if it exists, so later calls simply overwrite
            // Install_Dir.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\AssetTracker"))
            {
                key.SetValue("Install_Dir", installDir);
            }
        }

        string Asset(string computer, string content, int ageDays)
        {
            string file = Path.Combine(assets, computer + ".AT");
            File.WriteAllText(file, content);
            // Back-dating the write time makes a file look ageDays old without waiting; 0 means
            // now.
            File.SetLastWriteTime(file, DateTime.Now.AddDays(ageDays));
            return file;
        }

        void Snapshot(string folder, string computer, string content)
        {
            Directory.CreateDirectory(Path.Combine(snaps, folder));
            File.WriteAllText(Path.Combine(snaps, folder, computer + ".AT"), content);
        }

        string[] Snapped()
        {
            // Sorted names give a fixed order for the equality checks. This throws if today's
            // folder was never made.
            return Directory.GetFiles(Path.Combine(snaps, today)).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        static string Read(string file)
        {
            return File.ReadAllText(file);
        }

        static void WaitFor(Func<bool> condition)
        {
            // Up to 300 polls of 100 ms, about 30 seconds. The final check asks again so a timeout
            // fails the test.
            for (int i = 0; i < 300 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(condition());
        }

        // The entries of one source, oldest first, as Mono's local event log keeps them.
        static List<string> Log(string source)
        {
            // MONO_EVENTLOG_TYPE holds "local:" followed by the log root. Entries live as numbered
            // files under its Application folder and are sorted as numbers, so 10 comes after 9.
            string log = Path.Combine(Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE").Substring("local:".Length), "Application");
            return Directory.GetFiles(log, "*.log")
                .OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f)))
                .Select(File.ReadAllText)
                .Where(e => e.Contains("\nSource: " + source + "\n"))
                .ToList();
        }

        static string FindCollector()
        {
            DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Climbs toward the root until a folder with stubs/AssetTracker.vbs appears; if none
            // does, d becomes null and the loop throws.
            while (!File.Exists(Path.Combine(d.FullName, "stubs", "AssetTracker.vbs")))
            {
                d = d.Parent;
            }
            return Path.Combine(d.FullName, "stubs", "AssetTracker.vbs");
        }
    }
}
