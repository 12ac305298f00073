/*
 * Runs the library once from the command line. It opens the store, reports whether an account was
 * already saved, then saves the given user and reads it back. It stores one interface name and
 * looks it up, prints the login request as JSON, and opens the given folder. SysData.Init must run
 * before any User or SysData call.
 */
using System;
using CloudDataTool;
using MyTool;
using Newtonsoft.Json;

namespace Example
{
    /// <summary>
    /// 示例：保存账号、接口名称，生成登录请求，打开目录
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // Fewer than the three arguments (user, password, folder) prints usage and exits with
            // code 1.
            if (args.Length < 3)
            {
                Console.WriteLine("usage: dotnet run --project examples/Example -- <user> <password> <folder>");
                return 1;
            }
            // The store is opened, or created, under config/ of the current folder.
            SysData.Init();
            var stored = User.Query();
            Console.WriteLine(stored == null ? "no account stored yet" : "account already stored: " + stored.Name);

            new User(args[0], args[1]).Save();
            var user = User.Query();
            Console.WriteLine("account: id=" + user.Id + " name=" + user.Name);

            SysData.SaveInterfaceName("RG1", "AI1", "Temperature");
            // The key is the device ID and interface flag joined by an underscore, the form
            // InterfaceKeyValue builds.
            var entry = SysData.interfaceKeyValues["RG1_AI1"];
            Console.WriteLine("interface: " + entry.Key + " = " + entry.Value);

            Console.WriteLine("login request: " + JsonConvert.SerializeObject(new RequestLogin(args[0], args[1])));

            MyFile.openFolder(args[2]);
            return 0;
        }
    }
}
