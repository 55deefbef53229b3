/*
 * Builds the scene named on the command line and runs it headlessly, stepping Engine with the real
 * elapsed time about 60 times a second. A background thread queues standard input lines, and the
 * loop hands at most one to Host per frame, once Time.time has reached the resume time set by the
 * last wait. The program ends on quit, or when input is closed, the queue is empty and no wait is
 * pending.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    /// <summary>
    /// dotnet run --project example -- table|menu|widgets: builds that scene, runs about 60 frames a
    /// second and executes the commands read from standard input, one a line, inside the frame loop.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scene = args.Length > 0 ? args[0] : "table";
            Engine.Reset();
            Scenes.Register();
            GameObject root = Scenes.Build(scene);
            if (root == null)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- table|menu|widgets");
                // An unknown scene name exits with code 2.
                return 2;
            }
            SceneManager.SetCurrentRoot(root);

            var lines = new BlockingCollection<string>();
            // Reading on its own thread keeps a blocking ReadLine from stalling frames; as a
            // background thread it doesn't keep the process alive.
            new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();

            var host = new Host();
            var clock = Stopwatch.StartNew();
            double last = 0, resumeAt = 0;
            while (true)
            {
                double now = clock.Elapsed.TotalSeconds;
                Engine.Step((float)(now - last));
                last = now;
                // At most one command per frame, and none before the resume time.
                if (Time.time >= resumeAt && lines.TryTake(out string command))
                {
                    float wait = host.Execute(command);
                    if (wait < 0) break;
                    // A wait of 0.5 issued at Time.time 2.0 holds commands until 2.5.
                    resumeAt = Time.time + wait;
                }
                else if (Time.time >= resumeAt && lines.IsCompleted) break;
                // Sleeps for what is left of a 1/60 s frame: 5 ms of work leaves about 11.7 ms of
                // sleep, and an overrun gives 0.
                Thread.Sleep(Math.Max(0, (int)(1000 / 60.0 - (clock.Elapsed.TotalSeconds - now) * 1000)));
            }
            Console.Out.Flush();
            return 0;
        }
    }
}
