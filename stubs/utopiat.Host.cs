// Stand-in for the Produire runtime assembly utopiat.Host: empty.
[assembly: System.Reflection.AssemblyVersion("0.1.0.0")]
