using System.Reflection;
using System.Runtime.CompilerServices;

[assembly:AssemblyTitle("RalvaTo")]
[assembly:AssemblyProduct("RalvaTo")]
[assembly:AssemblyVersion("2.3.0.0")]
