/*
 * Provides the xUnit collection fixture that backs every database test. The constructor starts a
 * stub SQL Server through dotnet run with a fresh data file, plus two Python stubs, each on its
 * own free port. It treats the first line each process writes to standard output as its readiness
 * signal. It then rewrites the test assembly's config file so the site's settings point at those
 * ports. Request builds an HttpContext with a session for code that reads HttpContext.Current, and
 * restores the configuration system around it. Dispose stops the processes and deletes the data
 * file.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Xml.Linq;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a free port with a fresh database from db/, the SMS gateway
    /// stand-in (stubs/SmsGateway) and the task-service engine stand-in (stubs/TaskServiceEngine) on others, and points the settings of site/Web.config at them
    /// (written into this test assembly's config file before the code first reads its settings).
    /// </summary>
    public class Database : IDisposable
    {
        /// <summary>
        /// Static, so it is resolved once, before any fixture is built. FindRoot walks up from the
        /// base directory, and its loop has no other exit than finding stubs/SqlServer.
        /// </summary>
        public static readonly string Root = FindRoot();
        public string ConnectionString { get; private set; }
        /// <summary>The SMS gateway stand-in's base address (its /test/ paths: what it was sent, replies and errors to queue)</summary>
        public string SmsGateway { get; private set; }
        /// <summary>The task-service engine stand-in's base address (GET test/forms: the forms posted to it)</summary>
        public string TaskServiceEngine { get; private set; }
        /// <summary>
        /// Kept so Dispose can stop each process.
        /// </summary>
        private readonly Process server, gateway, engine;
        /// <summary>
        /// A GUID in "N" format (32 hex digits, no hyphens) makes the data file unique per fixture
        /// in the temp directory.
        /// </summary>
        private readonly string dataFile;

        public Database()
        {
            // Each port comes from briefly binding port 0, so the three processes get separate
            // ports.
            int port = FreePort(), gatewayPort = FreePort();
            SmsGateway = "http://127.0.0.1:" + gatewayPort + "/";
            gateway = Python(Path.Combine("SmsGateway", "gateway.py"), gatewayPort);
            TaskServiceEngine = "http://127.0.0.1:" + FreePort() + "/";
            // The engine's port is read back from the address string, so the process and the
            // recorded address agree.
            engine = Python(Path.Combine("TaskServiceEngine", "engine.py"), new Uri(TaskServiceEngine).Port);
            dataFile = Path.Combine(Path.GetTempPath(), "enterprise-test-" + Guid.NewGuid().ToString("N") + ".db");

            // Arguments after "--" go to the stub program, not to dotnet run.
            ProcessStartInfo psi = new ProcessStartInfo("dotnet",
                "run --project \"" + Path.Combine(Root, "stubs", "SqlServer") + "\" -- --port " + port +
                " --data \"" + dataFile + "\" --schema \"" + Path.Combine(Root, "db") + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            // These MSBuild variables are inherited from the test host; removing them makes the
            // child dotnet run resolve its own MSBuild.
            foreach (string key in new[] { "MSBUILD_EXE_PATH", "MSBuildExtensionsPath", "MSBuildSDKsPath", "MSBuildLoadMicrosoftTargetsReadOnly" })
            {
                psi.EnvironmentVariables.Remove(key);
            }
            server = Process.Start(psi);
            // A null first line means the process closed its output, usually by exiting, before it
            // announced it was ready.
            if (server.StandardOutput.ReadLine() == null)
            {
                throw new InvalidOperationException("the SQL Server stand-in did not start");
            }
            // The rest of the server's output is drained in the background so a full pipe can
            // never block it.
            server.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            // The Python stubs were started before the server, so they have been starting up
            // meanwhile; only their first line is awaited here.
            if (gateway.StandardOutput.ReadLine() == null)
            {
                throw new InvalidOperationException("the SMS gateway stand-in did not start");
            }
            if (engine.StandardOutput.ReadLine() == null)
            {
                throw new InvalidOperationException("the task-service engine stand-in did not start");
            }

            // Runs last because WriteSettings needs the SmsGateway and TaskServiceEngine addresses
            // set above, and it returns the rewritten connection string.
            ConnectionString = WriteSettings(port);
        }

        /// <summary>
        /// 一个请求及其会话, 设为 HttpContext.Current. Mono 的 System.Web 建立请求时把配置系统换成站点的
        /// (测试进程没有站点, 设置就读不到了): 建好后放回测试进程的
        /// </summary>
        internal static HttpContext Request(string url = "", TextWriter output = null)
        {
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object settings = configSystem.GetValue(null);
            // Appending "?" guarantees at least two parts. "a/b?x=1" becomes ["a/b", "x=1", ""],
            // and "" becomes ["", ""], so parts[1] is the query string or empty.
            string[] parts = (url + "?").Split('?');
            // Without a writer, the response output goes to a throwaway StringWriter.
            HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/" + parts[0], parts[1]), new HttpResponse(output ?? new StringWriter()));
            // The session has id "s", a 20-minute timeout, is new, uses cookies, is in-process and
            // is not read-only, so code under test can both read and write Session.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // Callers own this context and must clear HttpContext.Current afterwards, as
            // ExamineTests.Instantiate does.
            HttpContext.Current = context;
            configSystem.SetValue(null, settings);
            return context;
        }

        // stubs/ 下的一个 Python 替身, 在给定端口上
        private static Process Python(string script, int port)
        {
            // The script path is quoted so a Root containing spaces still reaches python3 as one
            // argument.
            Process p = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Root, "stubs", script) + "\" --port " + port)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Standard error is discarded in the background; standard output is left alone so the
            // constructor can read the readiness line.
            p.StandardError.BaseStream.CopyToAsync(Stream.Null);
            return p;
        }

        private static int FreePort()
        {
            // Binding port 0 on loopback lets the OS pick an unused port, which is released on
            // Stop so a stub can bind it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        // 站点设置里的连接串, 短信网关和任务服务引擎改指本机的替身端口, 写进测试进程的配置文件 (保留其中原有的内容)
        private string WriteSettings(int port)
        {
            XDocument web = XDocument.Load(Path.Combine(Root, "site", "Web.config"));
            // This AppDomain's configuration file, which is the test assembly's .config that
            // ConfigurationManager reads.
            string path = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            // If the test assembly has no config file yet, an empty <configuration> root is used
            // instead.
            XDocument config = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("configuration"));
            // 自定义的配置节: 声明须在最前
            config.Root.Elements("configSections").Remove();
            // The old configSections element is removed first so only the site's declarations
            // remain.
            config.Root.AddFirst(web.Root.Element("configSections"));
            // Each named section is replaced by the site's copy: the three fixed ones plus every
            // section declared directly in the site's configSections. If the site lacks one,
            // Element returns null and XContainer.Add ignores it.
            foreach (string name in new[] { "appSettings", "connectionStrings", "system.data" }.Concat(web.Root.Elements("configSections").Elements("section").Select(e => (string)e.Attribute("name"))))
            {
                config.Root.Elements(name).Remove();
                config.Root.Add(web.Root.Element(name));
            }
            // Every loopback SQL Server "Data Source" with any port is pointed at the stub's port.
            string text = Regex.Replace(config.ToString(), @"Data Source=127\.0\.0\.1,\d+", "Data Source=127.0.0.1," + port);
            // The SMS gateway's sdkproxy base is replaced by the gateway stub's address, keeping
            // the sdkproxy/ path.
            text = Regex.Replace(text, @"http://127\.0\.0\.1:\d+/sdkproxy/", SmsGateway + "sdkproxy/");
            // "${1}" keeps the captured key/value prefix. Plain "$1" followed by the port's digits
            // would be read as a different group number.
            text = Regex.Replace(text, @"(key=""TaskServiceEnginePort"" value="")\d+", "${1}" + new Uri(TaskServiceEngine).Port);
            // FileSavePath (站点的物理路径) 改为测试目录; 其下的 AppMaker 配置取自 site/AppMaker, 连接一样改指替身
            string site = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            // The captured prefix is kept and the old path, up to the closing quote, is replaced
            // by the test directory with no trailing separator.
            text = Regex.Replace(text, "(key=\"FileSavePath\" value=\")[^\"]*", "${1}" + site);
            // Each file under site/AppMaker is copied to the same relative path under the test
            // directory, with its SQL Server port rewritten.
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "site", "AppMaker"), "*", SearchOption.AllDirectories))
            {
                // Removing the site root's length leaves a path starting with the separator and
                // "AppMaker", which is appended to the test directory.
                string copy = site + file.Substring(Path.Combine(Root, "site").Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.WriteAllText(copy, Regex.Replace(File.ReadAllText(file), @"Data Source=127\.0\.0\.1,\d+", "Data Source=127.0.0.1," + port));
            }
            // The file is written before the configuration system is rebuilt below, so the new
            // instance reads these settings.
            File.WriteAllText(path, text);
            // Mono 的 System.Web 初始化时 (首次用到 HttpRuntime) 把配置系统换成站点的, 测试进程没有站点, 设置就读不到了: 先让它初始化,
            // 再换上进程的一个新配置系统 (它重新读入刚写好的配置文件)
            RuntimeHelpers.RunClassConstructor(typeof(HttpRuntime).TypeHandle);
            // The true argument allows the non-public constructor; the fresh
            // ClientConfigurationSystem re-reads the file just written.
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null,
                Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            // The result runs from the first rewritten "Data Source=" up to the next double quote,
            // which is the first such attribute value in the file.
            return Regex.Match(text, @"Data Source=127\.0\.0\.1,\d+;[^""]*").Value;
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "SqlServer")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }

        public void Dispose()
        {
            // dotnet run 启动的替身是它的子进程, 一并结束
            Process.Start("pkill", "-P " + server.Id).WaitForExit();
            // pkill only ends the children of dotnet run, so the dotnet process itself is killed
            // here if it is still alive.
            if (!server.HasExited) server.Kill();
            server.WaitForExit(5000);
            // The data file is deleted after waiting up to five seconds for the server to exit.
            File.Delete(dataFile);
            gateway.Kill();
            gateway.WaitForExit(5000);
            engine.Kill();
            engine.WaitForExit(5000);
        }
    }

    /// <summary>
    /// One Database instance is shared by every class marked [Collection("Database")]. It is
    /// created before the first of their tests and disposed after the last, and constructors such
    /// as ExamineTests(Database) receive it.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<Database>
    {
    }
}
