using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.StandIn;

namespace LiH.Tests
{
    // One run of the game from the host example's start, in an application domain of its own, so
    // that the engine's and the scripts' static state starts fresh as in a new process. Commands
    // are the host's typed commands; In runs a check inside the game's domain (a lambda without
    // captures, so that it can cross over).
    public sealed class GameSession : IDisposable
    {
        readonly AppDomain domain;
        readonly Remote remote;
        public readonly string Data;

        // Mono's remoting can fail when domains are made or unloaded at once from parallel tests.
        static readonly object domains = new object();

        public GameSession(string data = null, params string[] args)
        {
            Data = data ?? NewDataFolder();
            lock (domains)
            {
                domain = AppDomain.CreateDomain("game", null, AppDomain.CurrentDomain.SetupInformation);
                remote = (Remote)domain.CreateInstanceAndUnwrap(typeof(Remote).Assembly.FullName, typeof(Remote).FullName);
            }
            // A fixed seed, so that a run's random rolls are the same each time.
            remote.Start(new[] { Data, "--seed", "1" }.Concat(args).ToArray());
        }

        public static string NewDataFolder()
        {
            var d = Path.Combine(Path.GetTempPath(), "lihgame-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        // Runs the commands and returns what the host and the game printed.
        public string Do(params string[] commands) { return remote.Do(commands); }

        public T In<T>(Func<T> check) { return remote.In(check); }
        public T In<A, T>(Func<A, T> check, A arg) { return remote.In(check, arg); }

        public void Dispose() { lock (domains) AppDomain.Unload(domain); }

        public class Remote : MarshalByRefObject
        {
            readonly StringBuilder output = new StringBuilder();

            public void Start(string[] args)
            {
                Player.OnLog = s => output.AppendLine(s);
                LiHHost.Program.Start(args);
            }

            public string Do(string[] commands)
            {
                var w = new StringWriter(output);
                foreach (var c in commands) LiHHost.Program.Execute(c, w);
                var s = output.ToString();
                output.Clear();
                return s;
            }

            public T In<T>(Func<T> check) { return check(); }
            public T In<A, T>(Func<A, T> check, A arg) { return check(arg); }
        }
    }
}
