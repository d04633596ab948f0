// Does the setup program's part for RALVAVO's custom action, UpdatePaths, which Mono's installutil
// cannot: loads RALVAVO.exe from this program's folder, creates its [RunInstaller(true)]
// installer, gives it an InstallContext with the parameters of the command line (Path=<folder>/
// Username=<name> Companyname=<company>) and calls Install.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;

class Install
{
	static void Main(string[] args)
	{
		Assembly program = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RALVAVO.exe"));
		foreach (Type type in program.GetTypes())
		{
			RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
			if (run != null && run.RunInstaller)
			{
				Installer installer = (Installer)Activator.CreateInstance(type);
				// Set one by one: Mono's InstallContext(logFile, args) lower-cases the values.
				installer.Context = new InstallContext();
				foreach (string arg in args)
					installer.Context.Parameters[arg.Substring(0, arg.IndexOf('='))] = arg.Substring(arg.IndexOf('=') + 1);
				installer.Install(new Hashtable());
			}
		}
	}
}
