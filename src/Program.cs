/*
 * Asks for confirmation, then deletes each directory under the working directory whose name ends
 * in Logs, wwwroot, tmp or a fixed suffix, printing each removed path. Every search runs before
 * any deletion, and the .\ searches also cover .\Service\.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ClearServiceData
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("程序将删除平台及服务的日志文件、wwwroot中上传的临时文件,按Y继续");
            var input = Console.ReadLine();
            // Any answer other than y, ignoring case and surrounding spaces, exits without
            // deleting anything.
            if (input.Trim().ToLower() != "y")
                return;

            //删除所有日志文件夹及文件,删除所有文件管理的临时文件
            // If .\Service\ does not exist, these searches find nothing and the .\ searches still run.
            var hasService = Directory.Exists(@".\Service\");
            var serviceLogs = hasService ? Directory.GetDirectories(@".\Service\", "*Logs", SearchOption.AllDirectories) : new string[0];
            var serviceWwwroots = hasService ? Directory.GetDirectories(@".\Service\", "*wwwroot", SearchOption.AllDirectories) : new string[0];
            var serviceTmps = hasService ? Directory.GetDirectories(@".\Service\", "*tmp", SearchOption.AllDirectories) : new string[0];

            var rootTmps = Directory.GetDirectories(@".\", "*tmp", SearchOption.AllDirectories);
            var rootLogs = Directory.GetDirectories(@".\", "*Logs", SearchOption.AllDirectories);
            var rootWwwroots = Directory.GetDirectories(@".\", "*wwwroot", SearchOption.AllDirectories);

            var rootSignalSimulations = Directory.GetDirectories(@".\", "*信号仿真", SearchOption.AllDirectories);

            // One path can appear twice, or sit inside a directory deleted earlier; for example,
            // .\Service\A\Logs is found by both Logs searches, so its second delete throws.
            IEnumerable<string> dirs = serviceLogs
                .Concat(serviceWwwroots).Concat(serviceTmps).Concat(rootTmps).Concat(rootLogs).Concat(rootWwwroots).Concat(rootSignalSimulations);

            foreach (var d in dirs)
            {
                // Failures are swallowed so that the loop moves on to the next path.
                try
                {
                    Directory.Delete(d, true);
                    // This prints only after the delete returns without an exception.
                    Console.WriteLine(d);
                }
                catch { }
            }

            Console.WriteLine("清理完成,回车结束!");
            // Keeps the console open until Enter is pressed.
            Console.ReadLine();
        }
    }
}
