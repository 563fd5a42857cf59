using System.Reflection;

[assembly: AssemblyProduct("garrino Check Tool")]
[assembly: AssemblyVersion("1.3.0.0")]
