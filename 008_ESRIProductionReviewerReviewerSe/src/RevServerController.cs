using System.Collections.Generic;
using System.Threading;

namespace ESRI.Production.Reviewer.ReviewerService
{
    /// <summary>
    /// The command mailbox between the service's control handlers (OnStart, OnStop,
    /// OnCustomCommand) and the service thread (RunServiceProc or InvalidConfigurationCycle):
    /// handlers post a signal, the thread waits for one and acknowledges it when done.
    /// </summary>
    public static class RevServerController
    {
        /// <summary>
        /// The custom commands the service handles; the numbers are those of RevServiceCustomCmds.
        /// </summary>
        public enum ServerCommand
        {
            DumpConfigSettings = (int)RevServiceCustomCmds.ServerDumpConfig,
            ToggleNoopCheckLogging = (int)RevServiceCustomCmds.ToggleLogServerPulse,
            RunServiceJobNow = (int)RevServiceCustomCmds.RunServiceJobNow,
            ClearJobStatus = (int)RevServiceCustomCmds.ClearServiceJobStatus,
            ReloadSettings
        }

        private static readonly object sync = new object();
        private static readonly Queue<ServerEventSignal> commands = new Queue<ServerEventSignal>();
        private static readonly AutoResetEvent commandPosted = new AutoResetEvent(false);
        // Set while the service thread waits for commands; reset while it handles one.
        private static readonly ManualResetEvent serverReady = new ManualResetEvent(false);
        private static volatile bool shutdown = false;

        /// <summary>True once ServerStop is called, until the next ServerInitialize.</summary>
        public static bool ServerShutdown
        {
            get { return shutdown; }
        }

        /// <summary>Empties the mailbox for a new start.</summary>
        public static void ServerInitialize()
        {
            lock (sync)
            {
                commands.Clear();
                commandPosted.Reset();
                serverReady.Reset();
                shutdown = false;
            }
        }

        /// <summary>Marks the server as shutting down and wakes the service thread.</summary>
        public static void ServerStop()
        {
            shutdown = true;
            Post(ServerEventSignal.Shutdown);
        }

        /// <summary>Asks the service thread to write the configuration to the server log.</summary>
        public static void ServerDumpConfig()
        {
            Post(ServerEventSignal.Control);
        }

        /// <summary>Asks the service thread to run the first service job now.</summary>
        public static void ServerRunServiceJobNow()
        {
            Post(ServerEventSignal.RunServiceJobNow);
        }

        /// <summary>
        /// Waits up to timeoutMs for a posted signal and returns it as an int, or
        /// ServerEventSignal.Timeout when none came. A command other than Shutdown makes the
        /// server busy until the thread acknowledges it with ServerSetSelfReady.
        /// </summary>
        public static int ServerWaitForCommand(int timeoutMs)
        {
            if (!commandPosted.WaitOne(timeoutMs))
            {
                return (int)ServerEventSignal.Timeout;
            }
            lock (sync)
            {
                if (commands.Count == 0)
                {
                    return (int)ServerEventSignal.Timeout;
                }
                ServerEventSignal signal = commands.Dequeue();
                if (commands.Count > 0)
                {
                    commandPosted.Set();
                }
                if (signal != ServerEventSignal.Shutdown)
                {
                    serverReady.Reset();
                }
                return (int)signal;
            }
        }

        /// <summary>The service thread is ready for the next command (signal: the one it handled).</summary>
        public static void ServerSetSelfReady(ServerEventSignal signal)
        {
            serverReady.Set();
        }

        /// <summary>
        /// Waits up to timeoutMs for the service thread to be ready; false when the time passed.
        /// </summary>
        public static bool MsgWaitForServerReady(int timeoutMs)
        {
            return serverReady.WaitOne(timeoutMs);
        }

        /// <summary>Pumps the pending messages of the calling (STA) thread.</summary>
        public static void ServerMessagePump()
        {
            Thread.CurrentThread.Join(0);
        }

        private static void Post(ServerEventSignal signal)
        {
            lock (sync)
            {
                commands.Enqueue(signal);
                commandPosted.Set();
            }
        }
    }
}
