// Stand-in for System.Hardware, a handheld's scheduler (a device): it only prints the request.
namespace System
{
    public class Hardware
    {
        public static void RunAppAtTime(string program, long ticks)
        {
            Console.WriteLine("RunAppAtTime: " + program + " at " + new DateTime(ticks).ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
}
