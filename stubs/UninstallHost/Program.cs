// Windows インストーラーのスタンドイン（スタブ）。
// Mono の installutil /u は Uninstall ではなく Install を呼ぶため、プログラムの削除時に
// Windows インストーラーがするように、指定したアセンブリの [RunInstaller(true)] の Installer を作り、
// 空の保存状態で Uninstall を呼ぶ。使い方: UninstallHost.exe <インストーラーのアセンブリのパス>
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

namespace UninstallHost
{
    static class Program
    {
        static void Main(string[] args)
        {
            Assembly assembly = Assembly.LoadFrom(args[0]);
            foreach (Type type in assembly.GetExportedTypes())
            {
                RunInstallerAttribute attribute = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
                if (typeof(Installer).IsAssignableFrom(type) && !type.IsAbstract && attribute != null && attribute.RunInstaller)
                {
                    Installer installer = (Installer)Activator.CreateInstance(type);
                    installer.Uninstall(new Hashtable());
                }
            }
        }
    }
}
