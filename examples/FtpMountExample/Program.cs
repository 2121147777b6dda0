/*
 * Command-line demo that writes a new FTP mount to the mount service at ADDRESS from its
 * arguments, then reads every property back and prints it. A fresh Guid keys the mount, so each
 * run uses a new id. Every property get and set goes through the proxy to the service.
 */
using System;
using QuavaVex.PersistPro.Model.Wcf;
using QuavaVex.PersistPro.WcfProxy;

namespace FtpMountExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 7)
            {
                Console.Error.WriteLine("usage: FtpMountExample.exe ADDRESS NAME SERVER PORT USERNAME PASSWORD FOLDER");
                // Exit code 2 marks wrong usage, and 0 marks success.
                return 2;
            }
            var proxy = new ProxyConnectionManager(args[0]);
            var id = Guid.NewGuid();
            var mount = new WcfFtpMount(id, proxy);
            mount.Name = args[1];
            mount.Server = args[2];
            // int.Parse throws on a non-numeric or out-of-range port, and by then the name has
            // already been written to the service.
            mount.Port = int.Parse(args[3]);
            mount.Username = args[4];
            mount.Password = args[5];
            mount.Folder = args[6];

            Console.WriteLine("Id: " + mount.Id);
            Console.WriteLine("Name: " + mount.Name);
            Console.WriteLine("Server: " + mount.Server);
            Console.WriteLine("Port: " + mount.Port);
            Console.WriteLine("Username: " + mount.Username);
            Console.WriteLine("Password: " + mount.Password);
            Console.WriteLine("Folder: " + mount.Folder);
            Console.WriteLine("TypeDisplayName: " + mount.TypeDisplayName);
            // A second instance with the same id and proxy is compared to show how equality works.
            Console.WriteLine("Equals a second mount with the same id: " + mount.Equals(new WcfFtpMount(id, proxy)));
            return 0;
        }
    }
}
