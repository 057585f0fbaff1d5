// Stand-in for the dealer platform's server (the real one can't be had): see Server.cs.
using System;
using System.Threading;

namespace Backend
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = new Server(Server.DefaultPrefix);
            server.Start();
            Console.WriteLine("平台服务器替身已启动：" + Server.DefaultPrefix + "，Ctrl+C 退出");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
