using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("NordaRel")]
[assembly: AssemblyDescription("Konwersja współrzędnych między układami")]
[assembly: AssemblyProduct("NordaRel")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: log4net.Config.XmlConfigurator(Watch = true)]
